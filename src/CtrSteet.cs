/*
 * Runs the street map scene. It shows the current money, moves the background camera between a
 * lower and an upper limit while up or down is active, and replays plain_ani every 15 seconds.
 * Escape or back returns to LifeScene. SetBox shows or hides scenery from GameVar flags, and each
 * building button opens GrimPop or GrimPop01 with a SetSort key chosen from mission and ownership
 * flags. road, ok and the ing coroutine run a paid hunting attempt that unlocks three girls in
 * order, sharing the price field between them.
 */
using UnityEngine;
using System.Collections;

public class CtrSteet : MonoBehaviour
{
    public TextMesh money_txt;
	public GameObject Bangtongwii, PD, Dancer, Load, Guchung;
	public GameObject SelectPop, RoadCasting_img;
    public GameObject MomentMessagePop;
	public GameObject GrimPop, GrimPop01;

	public GameObject girl01, girl02, girl03, admin3, admin5, admin_buzi;
	public GameObject part;
	public GameObject budongsan_touch;
	public GameObject landmark;

	public GameObject Back;

	/// <summary>
	/// Set by road to the cost of the next attempt and charged by ok; it keeps the default 0 until
	/// road has set a price.
	/// </summary>
	long price;

	public Animation plain_ani;

	public tk2dCamera bg_camera;
	public GameObject SpaceObj;
	
	/// <summary>
	/// Cached camera transform moved in LateUpdate. UP and DOWN hold the last direction pressed and
	/// stay set, so the camera keeps moving until it reaches its limit.
	/// </summary>
	private Transform c_t;
	private Vector3 temp_pos;
	private bool UP, DOWN;

    public GameObject HealthBox;

	/// <summary>
	/// Plays plain_ani once at start; Autofly then replays it every 15 seconds for as long as the
	/// coroutine runs.
	/// </summary>
	void Start ()
	{
        c_t = bg_camera.transform;
        plain_ani.Play ();
		StartCoroutine ("Autofly");

		SetBox ();
	}

	public void SetBox ()
	{
		girl01.SetActive (GameVar.GIRL_1);
		girl02.SetActive (GameVar.GIRL_2);
		girl03.SetActive (GameVar.GIRL_3);
		admin3.SetActive (GameVar.FLOOR3_ADMIN);
		admin5.SetActive (GameVar.FLOOR5_ADMIN);
		admin_buzi.SetActive (GameVar.BUZI_ADMIN);
		part.SetActive (GameVar.LANDMARK_BUZI);
		landmark.SetActive (GameVar.FLOOR1_LANDMARK);
		// The landmark sprite changes to "land02" only once GameVar.LANDMARK is set. The budongsan
		// touch area hides once LANDMARK_BUZI is set.
		if (GameVar.LANDMARK) {
			landmark.GetComponent<tk2dSprite> ().SetSprite ("land02");
		}
		budongsan_touch.SetActive (!GameVar.LANDMARK_BUZI);
		SpaceObj.SetActive (GameVar.EXTRA_MISSION);
	}

	IEnumerator Autofly ()
	{
		while (true) {
			yield return new WaitForSeconds (15f);
			plain_ani.Play ();
		}
	}

	void LateUpdate ()
	{
        // Redrawn every frame with thousands separators, so money changes from any source show
        // without extra calls.
        money_txt.text = string.Empty + GameVar.Money.ToString ("n0");
		
		// Moves at 1000 units per second using smoothDeltaTime. The limit is tested before the
		// step, so the camera can pass 677 or 0 by up to one frame's step. For example, at y = 670
		// with a step of 16.7 it ends near 686.7 and then stops.
		if (UP) {
			if ((c_t.position).y < 677f) {
				temp_pos.x = (c_t).position.x;
				temp_pos.y = (c_t).position.y + (1000f * Time.smoothDeltaTime);
				temp_pos.z = (c_t).position.z;
				(c_t).position = temp_pos;
			}
		} else if (DOWN) {
			if ((c_t.position).y > 0) {
				temp_pos.x = (c_t).position.x;
				temp_pos.y = (c_t).position.y - (1000f * Time.smoothDeltaTime);
				temp_pos.z = (c_t).position.z;
				(c_t).position = temp_pos;
			}
		}
			
		// GetKey is true on every frame the key is held, so LoadLevel can be called on several
		// frames in a row.
		if (Input.GetKey (KeyCode.Escape)) {
			AutoFade.LoadLevel ("LifeScene", 0.5f, 0f, Color.black);
		}
	}
	
	public void map ()
	{
        Bangtongwii.SetActive(true);
		PD.SetActive (true);
		Dancer.SetActive (true);
        Load.SetActive(true);
        Guchung.SetActive(true);
    }

	public void back ()
	{
		AutoFade.LoadLevel ("LifeScene", 0.5f, 0f, Color.black);
	}

	/// <summary>
	/// The QUESTION_GUCHUNG stage, set by guchung, takes priority and returns early; it shows the
	/// landmark popup until LANDMARK_BUZI is set.
	/// </summary>
	public void budongsan ()
	{
		SoundManager.GetInstance.PlaySound ("door_home", false);
		if (GameVar.QUESTION_GUCHUNG) {
			if (!GameVar.LANDMARK_BUZI) {
				GrimPop01.SetActive (true);
				GrimPop01.SendMessage ("SetSort", "budongsan_landmark");
				GameVar.Save ();
			}
			return;
		}
		// These are separate if statements, not else-if, so each open mission flag sends its own
		// SetSort in turn. Most branches send GrimPop a _not key when a required purchase is
		// missing and send GrimPop01 the plain key otherwise.
		if (GameVar.MISSION01_OPEN) {
			if (!GameVar.BED || !GameVar.DESK || !GameVar.CHAIR) {
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "budongsan_01_not");
			} else {
				GrimPop01.SetActive (true);
				GrimPop01.SendMessage ("SetSort", "budongsan_01");
			}
		} if (GameVar.MISSION03_OPEN) {
			GrimPop01.SetActive (true);
			GrimPop01.SendMessage ("SetSort", "budongsan_02");
		} if (GameVar.MISSION05_OPEN) {
			if (!GameVar.FLOOR2_FULL) {
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "budongsan_03_not");
			} else {
				GrimPop01.SetActive (true);
				GrimPop01.SendMessage ("SetSort", "budongsan_03");
			}
		} if (GameVar.MISSION07_OPEN) {
			if (!GameVar.FLOOR3_FULL) {
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "budongsan_04_not");
			} else {
				GrimPop01.SetActive (true);
				GrimPop01.SendMessage ("SetSort", "budongsan_04");
			}
		} if (GameVar.MISSION11_OPEN) {
			// Once FLOOR4_MAN is set, this mission's check moves from the floor 4 furnishings to
			// the floor 5 ones.
			if (!GameVar.FLOOR4_MAN) {
				if (!GameVar.FLOOR4_FULL) {
					GrimPop.SetActive (true);
					GrimPop.SendMessage ("SetSort", "budongsan_05_not");
				} else {
					GrimPop01.SetActive (true);
					GrimPop01.SendMessage ("SetSort", "budongsan_05");
				}
			} else if (!GameVar.FLOOR5_FULL) {
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "budongsan_06_not");
			} else {
				GrimPop01.SetActive (true);
				GrimPop01.SendMessage ("SetSort", "budongsan_06");
			}
		} if (!GameVar.MISSION01_OPEN && !GameVar.MISSION03_OPEN && !GameVar.MISSION05_OPEN && !GameVar.MISSION07_OPEN && !GameVar.MISSION11_OPEN) {
			GrimPop.SetActive (true);
			GrimPop.SendMessage ("SetSort", "budongsan_ex");
		}
	}

	public void archi ()
	{
		SoundManager.GetInstance.PlaySound ("door_home", false);
		if (GameVar.MISSION04_OPEN) {
			if (!GameVar.PAINT || !GameVar.MET || !GameVar.SHOWFAR) {
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "archi_01_not");
			} else { 
				GrimPop01.SetActive (true);
				GrimPop01.SendMessage ("SetSort", "archi_01");
			}
		} if (GameVar.MISSION06_OPEN) {
			if (!GameVar.FLOOR3_ADMIN) {
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "archi_02_not");
			} else { 
				GrimPop01.SetActive (true);
				GrimPop01.SendMessage ("SetSort", "archi_02");
			}
		} if (GameVar.MISSION09_OPEN) {
			// Only floors 3 and 4 produce a popup for this mission; any other FLOOR value skips
			// it.
			if (GameVar.FLOOR == 3) {
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "archi_floor4");
			} else if (GameVar.FLOOR == 4 && !GameVar.FLOOR5_ADMIN) { 
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "archi_floor5_not");
			} else if (GameVar.FLOOR == 4 && GameVar.FLOOR5_ADMIN) { 
				GrimPop01.SetActive (true);
				GrimPop01.SendMessage ("SetSort", "archi_floor5");
			}
		} if (GameVar.MISSION12_OPEN) {
			if (GameVar.BUZI_ADMIN) {
				if (!GameVar.FLOOR1_LANDMARK) { 
					GrimPop01.SetActive (true);
					GrimPop01.SendMessage ("SetSort", "archi_buzi");
				} else if (GameVar.FLOOR1_LANDMARK) { 
					GrimPop01.SetActive (true);
					GrimPop01.SendMessage ("SetSort", "archi_buzi01");
				}
			} else {
				// Without BUZI_ADMIN this sets QUESTION_ARCHI and saves, which moves guchung onto
				// its landmark branch.
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "archi_buzi_not");
				GameVar.QUESTION_ARCHI = true;
				GameVar.Save ();
			}
		} if (!GameVar.MISSION04_OPEN && !GameVar.MISSION06_OPEN && !GameVar.MISSION09_OPEN && !GameVar.MISSION12_OPEN) {
			GrimPop.SetActive (true);
			GrimPop.SendMessage ("SetSort", "archi_ex");
		}
	}

	public void road ()
	{
		// Once all three girls are unlocked, no further attempts are offered.
		if (GameVar.GIRL_1 && GameVar.GIRL_2 && GameVar.GIRL_3) {
			Alert ("여신 사귀는 미션 완료했습니다.");
			return;
		}

		// Hunting is offered only after MISSION01 and before MISSION02.
		if(GameVar.MISSION01 && !GameVar.MISSION02) {
			SoundManager.GetInstance.PlaySound ("door_home", false);
			SelectPop.SetActive (true);
			Back.SetActive (true);

			// The price follows the first girl not yet unlocked, which is the same order ing
			// unlocks them in.
			if(!GameVar.GIRL_1) {
				price = GameVar.hunting_price01;
			}else if(!GameVar.GIRL_2) {
				price = GameVar.hunting_price02;
			}else if(!GameVar.GIRL_3) {
				price = GameVar.hunting_price03;
			} 
			SelectPop.SendMessage ("SetText", "길거리 헌팅을 시도하겠습니까?\n비용:" + Literal (price) + "원");
		}else {
			Alert ("아직은 헌팅할 시기가 아닙니다.");
		}
	}

	public void health ()
	{
		SoundManager.GetInstance.PlaySound ("door_home", false);
        if (HealthBox.activeSelf)
        {
            Alert("현재 헬스중입니다.");
            return;
        }
		GrimPop01.SetActive (true);
		GrimPop01.SendMessage ("SetSort", "health");
	}

	public void guchung ()
	{
		SoundManager.GetInstance.PlaySound ("door_home", false);
		// The landmark chain runs archi, then guchung, then budongsan. With QUESTION_ARCHI set and
		// no LANDMARK_BUZI, this sets QUESTION_GUCHUNG and saves; once LANDMARK_BUZI is set, it
		// clears QUESTION_ARCHI instead.
		if (GameVar.QUESTION_ARCHI) {
			if (!GameVar.LANDMARK_BUZI) {
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "guchung_landmark_not");
				GameVar.QUESTION_GUCHUNG = true;
				GameVar.Save ();
			} else {
				GrimPop01.SetActive (true);
				GrimPop01.SendMessage ("SetSort", "guchung_landmark");
				GameVar.QUESTION_ARCHI = false;
			}
			return;
		}
		// Both checks can fire when missions 6 and 9 are open together; guchung_ex shows only when
		// neither is open.
		if (GameVar.MISSION06_OPEN && !GameVar.FLOOR3_ADMIN) {
			GrimPop01.SetActive (true);
			GrimPop01.SendMessage ("SetSort", "guchung_01");
		} if (GameVar.MISSION09_OPEN && !GameVar.FLOOR5_ADMIN) {
			GrimPop01.SetActive (true);
			GrimPop01.SendMessage ("SetSort", "guchung_02");
		} if (!GameVar.MISSION06_OPEN && !GameVar.MISSION09_OPEN) {
			GrimPop.SetActive (true);
			GrimPop.SendMessage ("SetSort", "guchung_ex");
		}
	}

	/// <summary>
	/// The cost is taken as soon as the attempt starts, before ing decides the outcome, so a failed
	/// attempt still spends it.
	/// </summary>
	public void ok ()
	{
		SoundManager.GetInstance.PlaySound ("button", false);
		if (GameVar.Money >= price) {
			GameVar.Money -= price;
			SelectPop.SetActive (false);
			RoadCasting_img.SetActive (true);
			StartCoroutine ("ing");
		} else {
			Alert ("돈 다 떨어짐..참 인생 만만치 않네..");
		}
	}

	public void no ()
	{
		SoundManager.GetInstance.PlaySound ("button", false);
		SelectPop.SetActive (false);
		Back.SetActive (false);
	}

	public void bye01 ()
	{
		SoundManager.GetInstance.PlaySound ("button", false);
		GrimPop01.SetActive (true);
		GrimPop01.SendMessage ("SetSort", "girl1");
	}
	 public void bye02 (){
		SoundManager.GetInstance.PlaySound ("button", false);
		GrimPop01.SetActive (true);
		GrimPop01.SendMessage ("SetSort", "girl2");
	}
	public void bye03 ()
	{
		SoundManager.GetInstance.PlaySound ("button", false);
		GrimPop01.SetActive (true);
		GrimPop01.SendMessage ("SetSort", "girl3");
	}

	/// <summary>
	/// up and down exclude each other: setting one clears the other.
	/// </summary>
	public void up ()
	{
		SoundManager.GetInstance.PlaySound ("button", false);
		UP = true;
		DOWN = false;
	}

	public void down ()
	{
		SoundManager.GetInstance.PlaySound ("button", false);
		UP = false;
		DOWN = true;
	}

	/// <summary>
	/// Uses the same Korean unit formatting as the shop panel. For example, 2500000 has 7 digits
	/// and becomes "250" plus 만. Amounts under 10000 give an empty string, which leaves the cost
	/// blank in the road prompt.
	/// </summary>
	string Literal (long m)
	{
		string s = string.Empty;
		if (m.ToString ("##").Length >= 5) {
			s = m.ToString ("##").Substring (0, m.ToString ("##").Length - 4) + "만";
		}
		if (m.ToString ("##").Length >= 9) {
			s = m.ToString ("##").Substring (0, m.ToString ("##").Length - 8) + "억";
		}
		if (m.ToString ("##").Length >= 13) {
			s = m.ToString ("##").Substring (0, m.ToString ("##").Length - 12) + "조";
		}
		if (m.ToString ("##").Length >= 17) {
			s = m.ToString ("##").Substring (0, m.ToString ("##").Length - 16) + "경";
		}
		return s;
	}
    
	/// <summary>
	/// While the popup is already visible, the message and its sound are dropped.
	/// </summary>
	void Alert (string s)
	{
		if (!MomentMessagePop.activeSelf) {
			SoundManager.GetInstance.PlaySound ("not_money", false);
			MomentMessagePop.SetActive (true);
			MomentMessagePop.SendMessage ("SetText", s);
		}
	}

	/// <summary>
	/// Waits a random 3 to 8 seconds. Random.Range(0, 100) then gives an integer from 0 to 99:
	/// values 23 to 99 succeed, a 77 in 100 chance, and 0 to 22 fail.
	/// </summary>
	IEnumerator ing ()
	{
		yield return new WaitForSeconds (Random.Range (3f, 8f));
		int a = Random.Range (0, 100);
		if (a > 22) {
			SoundManager.GetInstance.PlaySound ("clear", false);
			// Each success unlocks only the first missing girl, in the same order road used for
			// pricing.
			if (!GameVar.GIRL_1) {
				GameVar.GIRL_1 = true;
				RoadCasting_img.SetActive (false);
				Back.SetActive (false);
                GrimPop.SetActive(true);
				GrimPop.SendMessage ("SetSort", "hunting1");
			} else if(!GameVar.GIRL_2) {
				GameVar.GIRL_2 = true;
				RoadCasting_img.SetActive (false);
                Back.SetActive(false);
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "hunting2");
			}else if(!GameVar.GIRL_3) {
				GameVar.GIRL_3 = true;
				RoadCasting_img.SetActive (false);
                Back.SetActive(false);
				GrimPop.SetActive (true);
				GrimPop.SendMessage ("SetSort", "hunting3");
			}
		} else {
			SoundManager.GetInstance.PlaySound ("not_money", false);
			RoadCasting_img.SetActive (false);
            Back.SetActive(false);
			MomentMessagePop.SetActive (true);
			MomentMessagePop.SendMessage ("SetText", "상대방에게 퇴짜맞음");
		}
	}


}
