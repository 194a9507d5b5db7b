/*
 * On Start, brings the scene in line with saved GameVar state. It sets which floor background
 * shows, which bought furniture and residents appear, which leased floors are full, and which clip
 * the player character plays. Each Set method only copies flags into SetActive calls or a sprite
 * change, so any of them can be called again after the state changes.
 */
using UnityEngine;

public class PlaceManager : MonoBehaviour {
	public GameObject JihaObj;
	public GameObject Window;

	//구매
	public GameObject DESK;
	public GameObject CHAIR;
	public GameObject BED;
	public GameObject BOOK;
	public GameObject NOTEBOOK;
	public GameObject SHOWFAR;
	public GameObject DARLING;
	public GameObject MET;
	public GameObject REFRI;
	public GameObject BABY; // 애기 소파
	public tk2dSprite img;

	public GameObject FULL_2TH; // 전세 들어오면 
	public GameObject FULL_3TH;
	public GameObject FULL_4TH;
	public GameObject FULL_5TH;

	public GameObject FLOOR2_MAN; //사람
	public GameObject FLOOR3_GIRL;
	public GameObject FLOOR4_MAN;
	public GameObject FLOOR5_MAN;

	public GameObject ACJA;
	public GameObject FLOOR2_TV;

	public tk2dSpriteAnimator me_animator;

	Color color = new Color32(219,216,171, 255);

	void Start () {
		SetPlace();
		SetMyRoom();
		SetLeaseRoom();
		SetMan();
		SetMe();
	}

	public void SetPlace(){
		// Floor 0 shows JihaObj and any floor above it shows Window, so exactly one of them is
		// visible when FLOOR is not negative.
		JihaObj.SetActive(GameVar.FLOOR == 0);
		Window.SetActive(GameVar.FLOOR > 0);
	}


	public void SetMyRoom(){
		DESK.SetActive(GameVar.DESK);
		CHAIR.SetActive(GameVar.CHAIR);
		BED.SetActive(GameVar.BED);
		BOOK.SetActive(GameVar.BOOK);
		NOTEBOOK.SetActive(GameVar.NOTEBOOK);
		SHOWFAR.SetActive(GameVar.SHOWFAR);
		MET.SetActive(GameVar.MET);
		ACJA.SetActive(GameVar.MYGIRL_3FLOOR);
		// The color is applied only when PAINT is true. With PAINT false the sprite keeps whatever
		// color it already has.
		if(GameVar.PAINT){
			img.color = color;
		}
		DARLING.SetActive(GameVar.WEDDING);
		REFRI.SetActive(GameVar.REFRI);
		BABY.SetActive(GameVar.BABY);
	}

	public void SetLeaseRoom(){
		FULL_2TH.SetActive(GameVar.FLOOR2_FULL);
		FULL_3TH.SetActive(GameVar.FLOOR3_FULL);
		FLOOR2_TV.SetActive(GameVar.FLOOR2_TV);
		FULL_4TH.SetActive(GameVar.FLOOR4_FULL);
		FULL_5TH.SetActive(GameVar.FLOOR5_FULL);
	}

	public void SetMan(){
		FLOOR2_MAN.SetActive(GameVar.FLOOR2_MAN);
		FLOOR4_MAN.SetActive(GameVar.FLOOR4_MAN);
		FLOOR5_MAN.SetActive(GameVar.FLOOR5_MAN);
		// Marriage hides the third-floor girl whatever FLOOR3_GIRL says, and SetMyRoom shows
		// DARLING for the same flag.
		if(GameVar.WEDDING){
			FLOOR3_GIRL.SetActive(false);
		}else {
			FLOOR3_GIRL.SetActive(GameVar.FLOOR3_GIRL);
		}
	}


	public void SetMe(){
		// The clip follows the two flags: GABAL alone plays 01_g, JUNGJANG alone plays 01_j, both
		// play 01_gj, and neither plays 01.
		if(GameVar.GABAL && !GameVar.JUNGJANG){
			me_animator.Play("01_g");
		}else if(!GameVar.GABAL && GameVar.JUNGJANG){
			me_animator.Play("01_j");
		}else if(GameVar.GABAL && GameVar.JUNGJANG){
			me_animator.Play("01_gj");
		}else{
			me_animator.Play("01");
		}
	}
}
