/*
 * Plays sounds by cloning prefabs found by exact name in two inspector lists, and keeps one
 * looping background track. One persistent instance is reached through GetInstance. Pitch-list
 * sounds step their pitch on quick repeats; this is tracked per name and forgotten after
 * PitchKeepTime idle seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	private string BGM_Name;
	
	private GameObject BGM;
	
	private static SoundManager instance;
	
	
	public float PitchKeepTime = 5.0f;
	public float PitchAdd = 0.1f;
	public float IgnorePitchSoundInterval = 0.05f;
	
	private bool OnOffValue = true;
	
	[SerializeField]
	public List<GameObject> NormalSoundList = new List<GameObject>();
	
	[SerializeField]
	public List<GameObject> PitchSoundList = new List<GameObject>();
	
	
	public struct PitchSoundInfo
	{
		public float time;
		public float pitch;
		public bool increase;
	}
	
	/// <summary>
	/// Per pitch-sound name: last play time, pitch used, and direction of the next step.
	/// </summary>
	private Dictionary<string, PitchSoundInfo> useInfoContainer = new Dictionary<string, PitchSoundInfo>();

	static SoundManager()
	{
		
	}

	public static bool OnSound {

		get {
			return GetInstance.OnOffValue;
		}
		set {
			GetInstance.OnOffValue = value;
			
			// Off stops the background track but keeps it, so turning sound on restarts it
			// looping.
			if ( GetInstance.OnOffValue == false )
			{
				if ( GetInstance.BGM != null ) 
					GetInstance.BGM.audio.Stop();
			}
			else
			{
				if ( GetInstance != null && GetInstance.BGM != null ) {
					GetInstance.BGM.audio.loop = true;
					GetInstance.BGM.audio.Play();
				}
			}
		}
	}
	
	public static SoundManager GetInstance 
	{
		get {
			
			// Tries the cached instance, then a scene search, then a clone of the resource prefab;
			// logs an error and returns null if all fail.
			if( instance == null ) { 
				instance = FindObjectOfType( typeof( SoundManager ) ) as SoundManager;
			}
			
			if( instance == null ) { 
				GameObject Obj = Instantiate( Resources.Load("Prefabs/SoundManager") ) as GameObject;
				
				if( null != Obj ) { 
					
					instance = Obj.GetComponent<SoundManager>();
				}
			}
			
			if( instance == null ) { 
				Debug.LogError( "SoundManager Instance Failed" );
			}
			return instance;
		}
	}


	
	void Awake()
	{ 
		DontDestroyOnLoad( gameObject );
	}
	
	void Update()
	{
		// Expired names are removed after the loop, since a Dictionary cannot change during
		// enumeration.
		List<string> deleteContainer = new List<string>();
		
		foreach ( var item in useInfoContainer )
		{
			// caculate different time
			if ( Time.time - item.Value.time > PitchKeepTime )
				deleteContainer.Add( item.Key );
		}
		
		foreach ( var item in deleteContainer )
			useInfoContainer.Remove( item );
	}
	
	public void PlayBGM ( string s )
	{
		BGM_Name = s;
		 
		// An existing BGM is stopped before the requested track starts.
		if ( BGM != null ) {
			StopBGM();
		}
		
		GameObject bgm = null;

		GameObject sound = NormalSoundList.Find( (GameObject d) => { return d.name == s; } );
		
		if ( null != sound )
		{
			bgm = Instantiate( sound ) as GameObject;
			
			if ( null != bgm.audio ) {
				bgm.audio.loop = true;
				bgm.audio.Play();
			}
		}
		

		BGM = bgm; 
		
		// A name in neither list leaves no track to play.
		if ( null == BGM )
			return;
		
		// Starts silent; FadeInBGM raises it to full volume one frame later.
		BGM.audio.volume = 0;
		
		StartCoroutine( FadeInBGM() );
	}
	
	IEnumerator FadeInBGM ()
	{
		yield return null;
		
		// The track may have been stopped in that frame.
		if ( BGM != null )
			BGM.audio.volume = 1;

	}
	IEnumerator FadeOutBGM ()
	{
		yield return null;
	}
	
	public void StopBGM ()
	{
		if( BGM != null )
		{
			BGM.audio.Stop();
			Destroy( BGM );
			BGM = null;
		}
	}
	
	
	public GameObject PlaySound ( string s, bool loop = false )
	{
		if ( string.IsNullOrEmpty( s ) )
			return null;
		
		GameObject sound = null;
		
		{
			GameObject o = NormalSoundList.Find( (GameObject d) => { return d.name == s; } );
			
			if ( null != o ) {
				sound = Instantiate( o ) as GameObject;
				
				AudioSource audio = sound.GetComponent<AudioSource>();
				if ( null != audio ) {
					audio.loop = loop;
					audio.Play(); 
				}
			}
		}
		
		{
			GameObject o = PitchSoundList.Find( (GameObject d) => { return d.name == s; } );
			
			if ( null != o )
			{
				sound = Instantiate( o ) as GameObject;
				
				if ( null != sound.audio )
				{
					bool increase = true;
					float t;
					
					if ( useInfoContainer.ContainsKey( s ) ) // Duplicate Register
					{
						// A repeat within IgnorePitchSoundInterval seconds is dropped and its
						// clone destroyed.
						if ( Time.time < useInfoContainer[s].time + IgnorePitchSoundInterval ) {
							Destroy( sound );
							return null;
						}
						

						PitchSoundInfo previousInfo = useInfoContainer[s];
						increase = previousInfo.increase;
						
						// Pitch takes one PitchAdd step in the stored direction, bouncing between
						// 1 and 3: with PitchAdd 0.1, 2.95 rising gives 3.05, which becomes 2.9
						// falling.
						t = useInfoContainer[s].pitch + ( increase == false ? -PitchAdd : PitchAdd );
						
						if ( t > 3f )
						{
							increase = false;
							t = 3f - PitchAdd;
						}
						else if ( t < 1f )
						{
							increase = true;
							t = 1f + PitchAdd;
						}
						
						sound.audio.pitch = t;
						
						// Removed because Add below throws on an existing key.
						useInfoContainer.Remove( s );
					}
		
		
					// A first or expired play stores the prefab's own pitch and rises next time.
					PitchSoundInfo info = new PitchSoundInfo();
					info.time = Time.time;
					info.pitch = sound.audio.pitch;
					info.increase = increase;
					
					useInfoContainer.Add ( s, info );
					
					sound.audio.loop = loop;
					sound.audio.Play();
				}
			}
		}
		
		// Non-looping clones destroy themselves after playback ends; looping ones stay until the
		// caller destroys them.
		if ( !loop && null != sound ) {
			sound.AddComponent<SoundAutoDestruct>();
		}
		return sound;
	}
}
