/*
 * Runs a scripted dialogue in the VoicePop bubble, plus random tenant and wife chatter. Start
 * caches the place and touch managers and shows the intro line on the first launch. Each Next call
 * then moves the script forward by index. TalkGirl, wife and floor2 open the bubble and set index
 * or box_sort, which decides what the following Next does. Some script steps set GameVar flags,
 * refresh the room through PlaceManager and save, and the wedding step also plays a timed
 * cutscene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StoryManager : MonoBehaviour {

	/// <summary>
	/// Found by tag in Start; Next, wife and TalkGirl use it to redraw the room after a GameVar
	/// flag changes.
	/// </summary>
	private PlaceManager aPlaceManager;

	/// <summary>
	/// Found by tag in Start; wife, floor2 and TalkGirl do nothing while its EarnCheck returns
	/// true.
	/// </summary>
	private TouchManager aTouchManager;

	public GameObject VoicePop;
	public GameObject feel;

	/// <summary>
	/// Current step of the scripted dialogue that Next reads. Steps 7, 13, 17, 25 and 27 close the
	/// bubble without moving on. A new thread starts only when TalkGirl sets index to 8, 14, 18, 21
	/// or 26.
	/// </summary>
	int index = 0;

	public GameObject MomentMessagePopObj;

	public GameObject WeddingCut;

	/// <summary>
	/// Sets what Next does. At 0 Next follows the script; at 1, 10, 11, 12 or 100 it only closes
	/// the bubble. Only wife and TalkGirl set it back to 0, so after floor2 every Next just closes
	/// until one of them runs.
	/// </summary>
	int box_sort = 0;

	/// <summary>
	/// Runs as a coroutine so the one-second wait can pass before the intro. PlayerPrefs.GetInt
	/// returns 0 for a missing key, so on a first run the intro shows, index becomes 1 and the flag
	/// is saved.
	/// </summary>
	IEnumerator Start () {

		aPlaceManager = GameObject.FindGameObjectWithTag ("place_manager").GetComponent<PlaceManager> ();
		aTouchManager = GameObject.FindGameObjectWithTag ("touch_manager").GetComponent<TouchManager> ();

		yield return new WaitForSeconds (1f);

		if(PlayerPrefs.GetInt("first_game") == 0)
		{
			VoicePop.SetActive(true);
			VoicePop.SendMessage("SetText", "난, 조선에서 태어난 28세 대한건아 김덕봉이라고 한다..");
			index ++;
			PlayerPrefs.SetInt("first_game", 1);
		}
	}

	public void Next()
	{
		SoundManager.GetInstance.PlaySound ("button", false);

		// The box_sort checks come before the script switch, so a chatter or status line never
		// moves the story on.
		if(box_sort == 1)
		{
			VoicePop.SetActive(false);
		}else if(box_sort == 10)
		{
			VoicePop.SetActive(false);
			// The wife's pregnancy line set box_sort to 10, so closing it also shows the birth
			// message.
			AlertSuccess ("아기가 태어났어요!");
		}else if(box_sort == 11)
		{
			VoicePop.SetActive(false);
		}else if(box_sort == 12)
		{
			VoicePop.SetActive(false);
		}else if(box_sort == 100)
		{
			VoicePop.SetActive(false);
		}else{
			switch(index)
			{
			case 1:
				VoicePop.SendMessage("SetText", "지방대학을 졸업하고 난후 난갑자기 갈곳 잃은 오리가 된것 같다..");
				index++;
				break;
			case 2:
				VoicePop.SendMessage("SetText", "배운 전공은 철학과.... 밥 벌어먹고 살기가 쉽지 않다..");
				index++;
				break;
			case 3:
				VoicePop.SendMessage("SetText", "지금 이렇게 썩은내나는 반지하에서 살고 있다. 돈도없이..");
				index++;
				break;
			case 4:
				VoicePop.SendMessage("SetText", "그래!! 결심했어! 좌절만 하고 앉아있지 말고, 노오력을 해보자!");
				index++;
				break;
			case 5:
				VoicePop.SendMessage("SetText", "탓만 해봤자 변하는게 없는걸! 열심히 일해서 건물주가 되어보는거야!!");
				index++;
				break;
			case 6:
				VoicePop.SendMessage("SetText", "나의 꿈은 이제 갓!물!주!다!");
				index++;
				break;
			// Closes the bubble and shows the feel object. index stays at 7, so another Next would
			// run this case again.
			case 7:
				VoicePop.SetActive(false);
				feel.SetActive(true);
				break;
			case 8:
				VoicePop.SendMessage("SetText", "잘 부탁드립니다. 건물주님~~");
				index++;
				break;
			case 9:
				VoicePop.SendMessage("SetText", "네? 제나이가 몇이냐구여? 26인데여... 그건 왜여??");
				index++;
				break;
			case 10:
				VoicePop.SendMessage("SetText", "헐... 사겨달라구여??? 음...너무 갑작스러워서...");
				index++;
				break;
			case 11:
				VoicePop.SendMessage("SetText", "근데..전 대머리는..별로에여ㅜㅜ. 죄송합니다..꾸벅...");
				index++;
				break;
			case 12:
				VoicePop.SendMessage("SetText", "잠깐만여!! 기회는 드릴게여.. 대신 머리는 좀 심고 와주세여...");
				index++;
				break;
			case 13:
				VoicePop.SetActive(false);
				break;
			case 14:
				VoicePop.SendMessage("SetText", "저 사람 외모 보는사람아니에여.. 근데 대머리만은 못참아서 그랬어요.");
				index++;
				break;
			case 15:
				VoicePop.SendMessage("SetText", "가발까지 사오시고.. 절 정말 좋아하시나봐여...");
				index++;
				break;
			case 16:
				VoicePop.SendMessage("SetText", "그런데 여자친구가 있다는 소문이있어여!! 그것도 세명이나!! 다 정리하고 오세요!! 빼액!");
				index++;
				break;
			case 17:
				VoicePop.SetActive(false);
				break;
			case 18:
				VoicePop.SendMessage("SetText", "앞을로 다른여자 쳐다보지말고 나만 바라 봐야되여~~~~♥♥");
				index++;
				break;
			case 19:
				VoicePop.SendMessage("SetText", "이제부터 난 당신의 여자친구 입니다~~~");
				index++;
				break;
			// Completes the dating mission. It clears MISSION08_OPEN so TalkGirl stops starting
			// that thread, redraws the room and saves.
			case 20:
				VoicePop.SetActive(false);
				AlertSuccess ("3층 세입자 사귀는 미션 클리어!");
				GameVar.MISSION08_OPEN = false;
				GameVar.MYGIRL_3FLOOR = true;
				aPlaceManager.SetMyRoom();
				GameVar.Save();
				break;
			case 21:
				VoicePop.SendMessage("SetText", "응 나도 너무 좋아. 그런데 오빠....");
				index++;
				break;
			case 22:
				VoicePop.SendMessage("SetText", "고작 3층짜리 건물가지고 결혼하자는거야?? 이해가 좀 안되네..");
				index++;
				break;
			case 23:
				VoicePop.SendMessage("SetText", "나 평생 먹여살릴려면 5층짜리 건물정도는 가지고 있어야지...");
				index++;
				break;
			case 24:
				VoicePop.SendMessage("SetText", "오층까지 증축한다음에 다시 청혼해줄래???");
				index++;
				break;
			case 25:
				VoicePop.SetActive(false);
				break;
			// Moves index to 27 so the next Next only closes the bubble. It sets the wedding flag,
			// redraws room and man, starts the cutscene coroutine by name and saves.
			case 26:
				VoicePop.SendMessage("SetText", "응 오빠 결혼 승낙해줄게♥♥♥ 나 평생 행복하게 해줘야해~~");
				index++;
				GameVar.WEDDING = true;
				aPlaceManager.SetMyRoom();
				aPlaceManager.SetMan();
				StartCoroutine("show");
				GameVar.Save();
				break;
			case 27:
				VoicePop.SetActive(false);
				break;
			}
		}
	}

	/// <summary>
	/// Waits 1.5 s, plays the clear sound and shows WeddingCut for 4 s before hiding it.
	/// </summary>
	IEnumerator show()
	{
		yield return new WaitForSeconds(1.5f);
		SoundManager.GetInstance.PlaySound ("clear", false);
		WeddingCut.SetActive (true);
		yield return new WaitForSeconds (4f);
		WeddingCut.SetActive (false);
	}

	/// <summary>
	/// Two branches set the dialogue. Without BABY, owning a notebook, book and fridge sets BABY
	/// and saves; otherwise a hint lists the three items. With BABY, a random chatter line is
	/// shown.
	/// </summary>
	public void wife()
	{
		if(aTouchManager.EarnCheck())
		{
			return;
		}
		
		box_sort = 0;
		SoundManager.GetInstance.PlaySound ("hi", false);
		if(GameVar.BABY == false)
		{
			if(GameVar.NOTEBOOK && GameVar.BOOK && GameVar.REFRI)
			{
				box_sort = 10;
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "모든걸 다 갖췄넹~~ 그래 우리 이쁜아기 갖자~~♥♥♥♥");
				GameVar.BABY = true;
				aPlaceManager.SetMyRoom();
				GameVar.Save();
			}else{
				box_sort = 12;
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "이제 애를 가지자고? 음. 아직 우리 살림살이가 모자른거같아.노트북,책,냉장고를 들여놔줘.");
			}
		}else{
			box_sort = 11;
			// Random.Range with ints excludes the upper bound, so a is 1 to 7 and every value
			// matches a case.
			int a = Random.Range(1,8);
			switch(a)
			{
			case 1:
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "ㅠㅜ 육아 너무 힘들다. 오빠도 좀 도와줘...");
				break;
			case 2:
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "그래도 오빠를 만난것 후회하지않아.. 난 한낱 세입자 였을뿐인데..");
				break;
			case 3:
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "갓물주랑 결혼해서 너무 행복해~~");
				break;
			case 4:
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "취업도 못하는 백조였는데ㅜㅜ 이렇게 남자하나는 잘 만났엉~~");
				break;
			case 5:
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "오빠 난 왜이렇게 2층 세입자가 불쌍하지? 이거 연민이겠지?");
				break;
			case 6:
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "3층엔 세입자 들여놓지마.. 내가 살았던 곳이라 간직하고 싶어.");
				break;
			case 7:
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "ㅋㅋㅋ 우리 애기 너무 귀여워.");
				break;
			}
		}
		
	}

    /// <summary>
    /// Shows one of seven random tenant lines. box_sort 1 makes the next Next just close the
    /// bubble.
    /// </summary>
    public void floor2()
	{
		if(aTouchManager.EarnCheck())
		{
			return;
		}
		
		box_sort = 1;
		
		SoundManager.GetInstance.PlaySound ("button", false);
		int a = Random.Range(1,8);
		switch(a)
		{
		case 1:
			VoicePop.SetActive(true);
			VoicePop.SendMessage("SetText", "주인이라고 이렇게 아무때나 말시켜도 돼나요?");
			break;
		case 2:
			VoicePop.SetActive(true);
			VoicePop.SendMessage("SetText", "혹시 제가 그쪽 여자를 넘보고 잇다고 오해하는건 아니죠??");
			break;
		case 3:
			VoicePop.SetActive(true);
			VoicePop.SendMessage("SetText", "근데 그쪽 여자 너무 이뻐....");
			break;
		case 4:
			VoicePop.SetActive(true);
			VoicePop.SendMessage("SetText", "제가 미성년자 갔다구요? 전 이래뵈도 21살입니다. 하지만 아직 엄마젖이 맛있다는...");
			break;
		case 5:
			VoicePop.SetActive(true);
			VoicePop.SendMessage("SetText", "고만좀 연락하세요.저도 프라이버시가 잇다구욧!!");
			break;
		case 6:
			VoicePop.SetActive(true);
			VoicePop.SendMessage("SetText", "근데 뭐 해먹고살지.. 월세도 버거운데...");
			break;
		case 7:
			VoicePop.SetActive(true);
			VoicePop.SendMessage("SetText", "난 이시대 초식남..결혼은 해서 뭐해~");
			break;
		}
	}

	/// <summary>
	/// Picks the dialogue thread from GameVar flags, tested in this order: mission 8, then mission
	/// 9 on another floor, then mission 9 on floor 5. Within mission 8, no wig gives 8, a wig with
	/// no GIRL flag set gives 18, and otherwise 14. If no branch matches, nothing opens.
	/// </summary>
	public void TalkGirl()
	{
		if(aTouchManager.EarnCheck())
		{
			return;
		}
		
		box_sort = 0;
		if(GameVar.MISSION08_OPEN)
		{
			if(!GameVar.GABAL)
			{
				SoundManager.GetInstance.PlaySound ("hi", false);
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "안녕하세요? 새로이사온 김아량이라고 합니다.");
				index = 8;
			}else if(!GameVar.GIRL_1 && !GameVar.GIRL_2 && !GameVar.GIRL_3)
			{
				SoundManager.GetInstance.PlaySound ("hi", false);
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "다 정리 하고 왔어여? 우쭈쭈~~");
				index = 18;
			}else{
				SoundManager.GetInstance.PlaySound ("hi", false);
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "우와~~ 가발이에여? 머리 있으니까 훨씬 훈남이세여!");
				index = 14;
			}
		}else if(GameVar.MISSION09_OPEN && GameVar.FLOOR != 5)
		{
			SoundManager.GetInstance.PlaySound ("hi", false);
			VoicePop.SetActive(true);
			VoicePop.SendMessage("SetText", "어맛~ 프로포즈 하는거야 오빠?? 우와~ 행복해♥");
			index = 21;
		}else if(GameVar.MISSION09_OPEN && GameVar.FLOOR == 5)
		{
			if(!GameVar.JUNGJANG)
			{
				// The suit is still missing, so box_sort 100 makes Next close the bubble instead
				// of moving to the wedding step 26.
				box_sort = 100;
				SoundManager.GetInstance.PlaySound ("hi", false);
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "5층건물의 주인이 되었네~~ 결혼 승낙할게. 근데 오빠 정장은 한벌 사와야 결혼식을하지..정장입고와");
			}else{
				SoundManager.GetInstance.PlaySound ("hi", false);
				VoicePop.SetActive(true);
				VoicePop.SendMessage("SetText", "우와~~ 우리오빠 5층짜리 건물 갓물주다~~");
				index = 26;
			}
		}
	}

	/// <summary>
	/// Shows s with the clear sound, but only while the message popup is hidden. A second alert
	/// sent while one is visible is dropped.
	/// </summary>
	void AlertSuccess(string s){
		if(!MomentMessagePopObj.activeSelf){
			SoundManager.GetInstance.PlaySound ("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", s);
		}
	}
	/// <summary>
	/// Works the same as AlertSuccess but plays the not_money sound.
	/// </summary>
	void Alert(string s){
		if(!MomentMessagePopObj.activeSelf){
			SoundManager.GetInstance.PlaySound ("not_money", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", s);
		}
	}
}
