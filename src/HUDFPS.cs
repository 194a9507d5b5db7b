using UnityEngine;
/// Attach this script in scene to show HUD FPS
public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5F;
 
	private float accum   = 0; // FPS accumulated over the interval
	private int   frames  = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
    private float minframe = 60;
    private string tframe;
    public GUIStyle style;

	void  Start()
	{
		timeleft = updateInterval;  
	}

	void  Update()
	{
		timeleft -= Time.deltaTime;
		// Adds the instantaneous fps, scaled by timeScale, so the interval value is their mean.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
 
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 ) 
		{
            // display two fractional digits (f2 format)
            float fps = accum/frames;
            // minframe starts at 60, so the shown minimum never goes above 60.
            minframe = Mathf.Min(minframe, fps);
            tframe = string.Format("{0:F2} FPS",fps);
   
            if (fps < 30) style.normal.textColor = Color.red;
            else if (fps < 50) style.normal.textColor = Color.yellow;
            else style.normal.textColor = Color.blue;

			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}

    void OnGUI()
    {
            // tframe stays null until the first interval ends.
            GUI.Label(new Rect(10,  Screen.height-50,300, 80), tframe + " min("+string.Format("{0:F2} FPS",minframe)+")", style);
    }
}
