/// <summary>
/// 
/// 전역변수 모음 파일
/// 
/// </summary>
public class GameVar {
	
	/// <summary>
	/// Neither Save nor Load touches this, so each launch starts it at true.
	/// </summary>
	public static bool debug = true;

	/// <summary>
	/// Player's balance. It is a long because prices in price01 reach 50000000000000, past int
	/// range. Save stores it as a decimal string, and Load parses it back with long.Parse. A fresh
	/// save begins at 100000.
	/// </summary>
	public static long Money = 100000;
	/// <summary>
	/// Persisted as an int. CtrFloorBtn shows floor_obj only when this exceeds 0, and other floor
	/// buttons only when it exceeds 1.
	/// </summary>
	public static int FLOOR = 0;

	// 집
	public static bool MYHOME = false;

	// 입주
	public static bool MYGIRL_3FLOOR = false;

	// 티비
	public static bool FLOOR2_TV = false;

	// 냉장고
	public static bool REFRI = false;
	
	// 웨딩
	public static bool WEDDING = false;
	
	// 아기
	public static bool BABY = false;

	// 랜드마크
	public static bool LANDMARK = false;

	// 1층 랜드마크
	public static bool FLOOR1_LANDMARK = false;

	// 2층 랜드마크
	public static bool FLOOR2_LANDMARK = false;
	
	// 부동산
	public static bool LANDMARK_BUZI = false;

	// 질문완료
	public static bool QUESTION_ARCHI = false;
	public static bool QUESTION_GUCHUNG = false;

	// 여자애들
	public static bool GIRL_1 = false;
	public static bool GIRL_2 = false;
	public static bool GIRL_3 = false;

	/// <summary>
	/// Persisted as an int. Load keeps the in-memory value when the key is missing.
	/// </summary>
	public static int WALSE_DELAY_NUM = 0;
	public static int HEALTH = 5;	// 갓물주가 되려면 건강해야한다.

	// 입주건물에 관련된 bool
	public static bool BED = false;	// 침대
	/// <summary>
	/// Together with BED, REFRI and the four flags below, these record the nine items sold through
	/// CtrBomulScroll, at indexes 0 to 8 of price01. btn only ever sets them to true.
	/// </summary>
	public static bool DESK = false;	// 책상
	public static bool CHAIR = false;	// 의자
	public static bool BOOK = false;	// 책

	public static bool NOTEBOOK = false;	// 노트북
	public static bool SHOWFAR = false;	// 쇼파
	public static bool MET = false;		// 장판
	public static bool PAINT = false;	// 도배

	// 정장
	public static bool JUNGJANG = false;

	// 가발
	public static bool GABAL = false;

	// each floor
	public static bool FLOOR2_FULL = false;
	public static bool FLOOR3_FULL = false;
	public static bool FLOOR4_FULL = false;
	public static bool FLOOR5_FULL = false;

	public static bool FLOOR2_MAN = false;
	public static bool FLOOR3_GIRL = false;
	public static bool FLOOR4_MAN = false;
	public static bool FLOOR5_MAN = false;

	public static bool FLOOR3_ADMIN = false;
	public static bool FLOOR5_ADMIN = false;
	public static bool BUZI_ADMIN = false;
	
	// 통로
	public static bool TONGRO_01 = true;
	/// <summary>
	/// TONGRO_01 starts true and Load defaults its key to 1, so the first passage is open when
	/// nothing is stored. These four start false and default to 0.
	/// </summary>
	public static bool TONGRO_02 = false;
	public static bool TONGRO_03 = false;
	public static bool TONGRO_04 = false;
	public static bool TONGRO_05 = false;

	// 아이템
	public static int ITEM = 3;

	// 프리미엄 아이템
	public static int GOLD_ITEM = 2;

	// 부스터 타임
	public static bool BOOSTER_TIME = false;

	// 프리미엄 부스터 타임
	public static bool GOLD_BOOSTER_TIME = false;

	// 오토업그레이드
	public static int AUTO_LEVEL = 1;

	// 각 층별 레벨업
	public static int PVC01_LEVEL = 1;
	/// <summary>
	/// Each level starts at 1 and is persisted as an int. Load keeps the current value when a key
	/// is absent.
	/// </summary>
	public static int PVC02_LEVEL = 1;
	public static int PVC03_LEVEL = 1;
	public static int PVC04_LEVEL = 1;
	public static int PVC05_LEVEL = 1;

	// 메인미션
	public static bool MISSION01 = false;
	/// <summary>
	/// Each mission flag is saved as 1 or 0 and loads as false when its key is absent.
	/// </summary>
	public static bool MISSION02 = false;
	public static bool MISSION03 = false;
	public static bool MISSION04 = false;
	public static bool MISSION05 = false;
	public static bool MISSION06 = false;
	public static bool MISSION07 = false;
	public static bool MISSION08 = false;
	public static bool MISSION09 = false;
	public static bool MISSION10 = false;
	public static bool MISSION11 = false;
	public static bool MISSION12 = false;
	public static bool MISSION13 = false;
	public static bool MISSION_ENDING01 = false;

	// 추가미션
	public static bool EXTRA_MISSION = false;

	// 미션 가능여부
	public static bool MISSION01_OPEN = true;
	/// <summary>
	/// Unlike MISSION01_OPEN, which starts true and loads with default 1, these start false and
	/// default to 0, so only the first mission is open on a fresh save.
	/// </summary>
	public static bool MISSION02_OPEN = false;
	public static bool MISSION03_OPEN = false;
	public static bool MISSION04_OPEN = false;
	public static bool MISSION05_OPEN = false;
	public static bool MISSION06_OPEN = false;
	public static bool MISSION07_OPEN = false;
	public static bool MISSION08_OPEN = false;
	public static bool MISSION09_OPEN = false;
	public static bool MISSION10_OPEN = false;
	public static bool MISSION11_OPEN = false;
	public static bool MISSION12_OPEN = false;

	// 광고제거
	public static bool NO_ADS = false;

	// 건물 진입 정보
	public static int CURRENT_FLOOR = 0;
	/// <summary>
	/// Save and Load skip CURRENT_FLOOR and the fields below it down to Save, so these reset to
	/// their initializers on each launch.
	/// </summary>
	public static bool ING_PRE = false;	// 현재 pre건물인식인지
	public static bool SANGIN_ACTIVITY = false;	// 각 상인들의 소식 등
	public static bool SANGIN_COUNTER = false;	// 각 상인들의 계산대로 진입했는지 
	
	// 보물창고 정보
	public static string BOMUL_NAME = string.Empty;

	// 마지막 적선파워 초당 금액
	public static long get_swing_money_pvc01 = 70;
	/// <summary>
	/// Not persisted, so each launch starts from 70, 500, 5000, 30000 and 300000.
	/// </summary>
	public static long get_swing_money_pvc02 = 500;
	public static long get_swing_money_pvc03 = 5000;
	public static long get_swing_money_pvc04 = 30000;
	public static long get_swing_money_pvc05 = 300000;
	
	// 땅 매입 가격
	public static long hunting_price01 = 2000000;
	/// <summary>
	/// Not persisted; these prices come only from the initializers.
	/// </summary>
	public static long hunting_price02 = 3000000;
	public static long hunting_price03 = 5000000;

	// 현재 딜레이 가격
	public static long current_delay_price = 0;
	
	// 통로 잠금 해제 레벨
	public static int TONGRO02_WANT_LEVEL = 50;
	/// <summary>
	/// Not persisted. TONGRO04 and TONGRO05 share the threshold 100.
	/// </summary>
	public static int TONGRO03_WANT_LEVEL = 70;
	public static int TONGRO04_WANT_LEVEL = 100;
	public static int TONGRO05_WANT_LEVEL = 100;

	/// <summary>
	/// Writes every persisted field under a key spelled like the field name: bools as 1 or 0
	/// through setBool, ints directly, and Money as a string. Each call rewrites all of these keys,
	/// so calling it before Load replaces stored progress with the in-memory initial values.
	/// CtrBomulScroll.btn calls it right after a purchase.
	/// </summary>
	public static void Save(){

		// Stored as a string, not an int, so the whole long value round-trips. For example, 100000
		// is written as "100000".
		EncryptedPlayerPrefs.SetString("Money", string.Empty + Money);
		EncryptedPlayerPrefs.SetInt("FLOOR", FLOOR);
		
		setBool("MYHOME", MYHOME);
		setBool("MYGIRL_3FLOOR", MYGIRL_3FLOOR);
		setBool("FLOOR2_TV", FLOOR2_TV);
		setBool("REFRI", REFRI);
		setBool("WEDDING", WEDDING);
		setBool("BABY", BABY);
		setBool("LANDMARK", LANDMARK);
		setBool("FLOOR1_LANDMARK", FLOOR1_LANDMARK);
		setBool("FLOOR2_LANDMARK", FLOOR2_LANDMARK);
		setBool("LANDMARK_BUZI", LANDMARK_BUZI);
		setBool("QUESTION_ARCHI", QUESTION_ARCHI);
		setBool("QUESTION_GUCHUNG", QUESTION_GUCHUNG);
		setBool("GIRL_1", GIRL_1);
		setBool("GIRL_2", GIRL_2);
		setBool("GIRL_3", GIRL_3);

		// Int keys written here must match the ones Load reads, or the value falls back to its
		// in-memory default.
		EncryptedPlayerPrefs.SetInt("WALSE_DELAY_NUM", WALSE_DELAY_NUM);
		EncryptedPlayerPrefs.SetInt("HEALTH", HEALTH);

		setBool("BED", BED);
		setBool("DESK", DESK);
		setBool("CHAIR", CHAIR);
		setBool("BOOK", BOOK);

		setBool("NOTEBOOK", NOTEBOOK);
		setBool("SHOWFAR", SHOWFAR);
		setBool("MET", MET);
		setBool("PAINT", PAINT);

		setBool("JUNGJANG", JUNGJANG);
		setBool("GABAL", GABAL);

		setBool("FLOOR2_FULL", FLOOR2_FULL);
		setBool("FLOOR3_FULL", FLOOR3_FULL);
		setBool("FLOOR4_FULL", FLOOR4_FULL);
		setBool("FLOOR5_FULL", FLOOR5_FULL);

		setBool("FLOOR2_MAN", FLOOR2_MAN);
		setBool("FLOOR3_GIRL", FLOOR3_GIRL);
		setBool("FLOOR4_MAN", FLOOR4_MAN);
		setBool("FLOOR5_MAN", FLOOR5_MAN);

		setBool("FLOOR3_ADMIN", FLOOR3_ADMIN);
		setBool("FLOOR5_ADMIN", FLOOR5_ADMIN);
		setBool("BUZI_ADMIN", BUZI_ADMIN);

		setBool("TONGRO_01", TONGRO_01);
		setBool("TONGRO_02", TONGRO_02);
		setBool("TONGRO_03", TONGRO_03);
		setBool("TONGRO_04", TONGRO_04);
		setBool("TONGRO_05", TONGRO_05);
		
		EncryptedPlayerPrefs.SetInt("ITEM", ITEM);
		EncryptedPlayerPrefs.SetInt("GOLD_ITEM", GOLD_ITEM);
		setBool("BOOSTER_TIME", BOOSTER_TIME);
		setBool("GOLD_BOOSTER_TIME", GOLD_BOOSTER_TIME);

		EncryptedPlayerPrefs.SetInt("AUTO_LEVEL", AUTO_LEVEL);

		EncryptedPlayerPrefs.SetInt("PVC01_LEVEL", PVC01_LEVEL);
		EncryptedPlayerPrefs.SetInt("PVC02_LEVEL", PVC02_LEVEL);
		EncryptedPlayerPrefs.SetInt("PVC03_LEVEL", PVC03_LEVEL);
		EncryptedPlayerPrefs.SetInt("PVC04_LEVEL", PVC04_LEVEL);
		EncryptedPlayerPrefs.SetInt("PVC05_LEVEL", PVC05_LEVEL);

		setBool("MISSION01", MISSION01);
		setBool("MISSION02", MISSION02);
		setBool("MISSION03", MISSION03);
		setBool("MISSION04", MISSION04);
		setBool("MISSION05", MISSION05);
		setBool("MISSION06", MISSION06);
		setBool("MISSION07", MISSION07);
		setBool("MISSION08", MISSION08);
		setBool("MISSION09", MISSION09);
		setBool("MISSION10", MISSION10);
		setBool("MISSION11", MISSION11);
		setBool("MISSION12", MISSION12);
		setBool("MISSION13", MISSION13);
		setBool("MISSION_ENDING01", MISSION_ENDING01);

		setBool("EXTRA_MISSION", EXTRA_MISSION);

		setBool("MISSION01_OPEN", MISSION01_OPEN);
		setBool("MISSION02_OPEN", MISSION02_OPEN);
		setBool("MISSION03_OPEN", MISSION03_OPEN);
		setBool("MISSION04_OPEN", MISSION04_OPEN);
		setBool("MISSION05_OPEN", MISSION05_OPEN);
		setBool("MISSION06_OPEN", MISSION06_OPEN);
		setBool("MISSION07_OPEN", MISSION07_OPEN);
		setBool("MISSION08_OPEN", MISSION08_OPEN);
		setBool("MISSION09_OPEN", MISSION09_OPEN);
		setBool("MISSION10_OPEN", MISSION10_OPEN);
		setBool("MISSION11_OPEN", MISSION11_OPEN);
		setBool("MISSION12_OPEN", MISSION12_OPEN);

		setBool("NO_ADS", NO_ADS);
	}
	
	/// <summary>
	/// Reads every key Save writes. Money and the int fields fall back to their current in-memory
	/// values, so an absent key leaves them unchanged. Bool fields fall back to 0 and so become
	/// false, except TONGRO_01 and MISSION01_OPEN, which fall back to 1.
	/// </summary>
	public static void Load(){
		
		// The fallback is the current balance as a string, so a missing key keeps the balance. A
		// stored string that is not a valid number makes long.Parse throw.
		Money = long.Parse(EncryptedPlayerPrefs.GetString("Money", string.Empty + Money));
		FLOOR = EncryptedPlayerPrefs.GetInt("FLOOR", FLOOR);

		// getBool treats only a stored 1 as true. Any other number, including the fallback 0,
		// gives false, even when the field was true in memory.
		MYHOME = getBool(EncryptedPlayerPrefs.GetInt("MYHOME", 0));
		MYGIRL_3FLOOR = getBool(EncryptedPlayerPrefs.GetInt("MYGIRL_3FLOOR", 0));
		FLOOR2_TV = getBool(EncryptedPlayerPrefs.GetInt("FLOOR2_TV", 0));
		REFRI = getBool(EncryptedPlayerPrefs.GetInt("REFRI", 0));
		WEDDING = getBool(EncryptedPlayerPrefs.GetInt("WEDDING", 0));
		BABY = getBool(EncryptedPlayerPrefs.GetInt("BABY", 0));
		LANDMARK = getBool(EncryptedPlayerPrefs.GetInt("LANDMARK", 0));
		FLOOR1_LANDMARK = getBool(EncryptedPlayerPrefs.GetInt("FLOOR1_LANDMARK", 0));
		FLOOR2_LANDMARK = getBool(EncryptedPlayerPrefs.GetInt("FLOOR2_LANDMARK", 0));
		LANDMARK_BUZI = getBool(EncryptedPlayerPrefs.GetInt("LANDMARK_BUZI", 0));
		QUESTION_ARCHI = getBool(EncryptedPlayerPrefs.GetInt("QUESTION_ARCHI", 0));
		QUESTION_GUCHUNG = getBool(EncryptedPlayerPrefs.GetInt("QUESTION_GUCHUNG", 0));
		GIRL_1 = getBool(EncryptedPlayerPrefs.GetInt("GIRL_1", 0));
		GIRL_2 = getBool(EncryptedPlayerPrefs.GetInt("GIRL_2", 0));
		GIRL_3 = getBool(EncryptedPlayerPrefs.GetInt("GIRL_3", 0));

		WALSE_DELAY_NUM = EncryptedPlayerPrefs.GetInt("WALSE_DELAY_NUM", WALSE_DELAY_NUM);
		HEALTH = EncryptedPlayerPrefs.GetInt("HEALTH", HEALTH);
		BED = getBool(EncryptedPlayerPrefs.GetInt("BED", 0));
		DESK = getBool(EncryptedPlayerPrefs.GetInt("DESK", 0));
		CHAIR = getBool(EncryptedPlayerPrefs.GetInt("CHAIR", 0));
		BOOK = getBool(EncryptedPlayerPrefs.GetInt("BOOK", 0));

		NOTEBOOK = getBool(EncryptedPlayerPrefs.GetInt("NOTEBOOK", 0));
		SHOWFAR = getBool(EncryptedPlayerPrefs.GetInt("SHOWFAR", 0));
		MET = getBool(EncryptedPlayerPrefs.GetInt("MET", 0));
		PAINT = getBool(EncryptedPlayerPrefs.GetInt("PAINT", 0));

		JUNGJANG = getBool(EncryptedPlayerPrefs.GetInt("JUNGJANG", 0));
		GABAL = getBool(EncryptedPlayerPrefs.GetInt("GABAL", 0));

		FLOOR2_FULL = getBool(EncryptedPlayerPrefs.GetInt("FLOOR2_FULL", 0));
		FLOOR3_FULL = getBool(EncryptedPlayerPrefs.GetInt("FLOOR3_FULL", 0));
		FLOOR4_FULL = getBool(EncryptedPlayerPrefs.GetInt("FLOOR4_FULL", 0));
		FLOOR5_FULL = getBool(EncryptedPlayerPrefs.GetInt("FLOOR5_FULL", 0));

		FLOOR2_MAN = getBool(EncryptedPlayerPrefs.GetInt("FLOOR2_MAN", 0));
		FLOOR3_GIRL = getBool(EncryptedPlayerPrefs.GetInt("FLOOR3_GIRL", 0));
		FLOOR4_MAN = getBool(EncryptedPlayerPrefs.GetInt("FLOOR4_MAN", 0));
		FLOOR5_MAN = getBool(EncryptedPlayerPrefs.GetInt("FLOOR5_MAN", 0));

		FLOOR3_ADMIN = getBool(EncryptedPlayerPrefs.GetInt("FLOOR3_ADMIN", 0));
		FLOOR5_ADMIN = getBool(EncryptedPlayerPrefs.GetInt("FLOOR5_ADMIN", 0));
		BUZI_ADMIN = getBool(EncryptedPlayerPrefs.GetInt("BUZI_ADMIN", 0));

		// Fallback 1 keeps the first passage open when the key has never been saved.
		TONGRO_01 = getBool(EncryptedPlayerPrefs.GetInt("TONGRO_01", 1));
		TONGRO_02 = getBool(EncryptedPlayerPrefs.GetInt("TONGRO_02", 0));
		TONGRO_03 = getBool(EncryptedPlayerPrefs.GetInt("TONGRO_03", 0));
		TONGRO_04 = getBool(EncryptedPlayerPrefs.GetInt("TONGRO_04", 0));
		TONGRO_05 = getBool(EncryptedPlayerPrefs.GetInt("TONGRO_05", 0));

		ITEM = EncryptedPlayerPrefs.GetInt("ITEM", ITEM);
		GOLD_ITEM = EncryptedPlayerPrefs.GetInt("GOLD_ITEM", GOLD_ITEM);
		BOOSTER_TIME = getBool(EncryptedPlayerPrefs.GetInt("BOOSTER_TIME", 0));
		GOLD_BOOSTER_TIME = getBool(EncryptedPlayerPrefs.GetInt("GOLD_BOOSTER_TIME", 0));

		AUTO_LEVEL = EncryptedPlayerPrefs.GetInt("AUTO_LEVEL", AUTO_LEVEL);

		PVC01_LEVEL = EncryptedPlayerPrefs.GetInt("PVC01_LEVEL", PVC01_LEVEL);
		PVC02_LEVEL = EncryptedPlayerPrefs.GetInt("PVC02_LEVEL", PVC02_LEVEL);
		PVC03_LEVEL = EncryptedPlayerPrefs.GetInt("PVC03_LEVEL", PVC03_LEVEL);
		PVC04_LEVEL = EncryptedPlayerPrefs.GetInt("PVC04_LEVEL", PVC04_LEVEL);
		PVC05_LEVEL = EncryptedPlayerPrefs.GetInt("PVC05_LEVEL", PVC05_LEVEL);

		MISSION01 = getBool(EncryptedPlayerPrefs.GetInt("MISSION01", 0));
		MISSION02 = getBool(EncryptedPlayerPrefs.GetInt("MISSION02", 0));
		MISSION03 = getBool(EncryptedPlayerPrefs.GetInt("MISSION03", 0));
		MISSION04 = getBool(EncryptedPlayerPrefs.GetInt("MISSION04", 0));
		MISSION05 = getBool(EncryptedPlayerPrefs.GetInt("MISSION05", 0));
		MISSION06 = getBool(EncryptedPlayerPrefs.GetInt("MISSION06", 0));
		MISSION07 = getBool(EncryptedPlayerPrefs.GetInt("MISSION07", 0));
		MISSION08 = getBool(EncryptedPlayerPrefs.GetInt("MISSION08", 0));
		MISSION09 = getBool(EncryptedPlayerPrefs.GetInt("MISSION09", 0));
		MISSION10 = getBool(EncryptedPlayerPrefs.GetInt("MISSION10", 0));
		MISSION11 = getBool(EncryptedPlayerPrefs.GetInt("MISSION11", 0));
		MISSION12 = getBool(EncryptedPlayerPrefs.GetInt("MISSION12", 0));
		MISSION13 = getBool(EncryptedPlayerPrefs.GetInt("MISSION13", 0));
		MISSION_ENDING01 = getBool(EncryptedPlayerPrefs.GetInt("MISSION_ENDING01", 0));

		EXTRA_MISSION = getBool(EncryptedPlayerPrefs.GetInt("EXTRA_MISSION", 0));

		// Fallback 1 matches the initializer, so mission one is available before the first Save.
		MISSION01_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION01_OPEN", 1));
		MISSION02_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION02_OPEN", 0));
		MISSION03_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION03_OPEN", 0));
		MISSION04_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION04_OPEN", 0));
		MISSION05_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION05_OPEN", 0));
		MISSION06_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION06_OPEN", 0));
		MISSION07_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION07_OPEN", 0));
		MISSION08_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION08_OPEN", 0));
		MISSION09_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION09_OPEN", 0));
		MISSION10_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION10_OPEN", 0));
		MISSION11_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION11_OPEN", 0));
		MISSION12_OPEN = getBool(EncryptedPlayerPrefs.GetInt("MISSION12_OPEN", 0));

		NO_ADS = getBool(EncryptedPlayerPrefs.GetInt("NO_ADS", 0));
	}

	/// <summary>
	/// Inverse of setBool for the values it writes: 1 becomes true, and anything else becomes
	/// false.
	/// </summary>
	private static bool getBool(int value){
		return value == 1;
	}
	/// <summary>
	/// Stores true as 1 and false as 0 under the given key.
	/// </summary>
	private static void setBool(string key, bool value){
		EncryptedPlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	/// <summary>
	/// Fixed item prices, indexed 0 to 8 in the order CtrBomulScroll.btn uses for its flags. btn
	/// subtracts price01[i] from Money, and Literal shortens each price for display; for example,
	/// 5000000000 becomes "50억". This table is not persisted.
	/// </summary>
	public static long[] price01 = new long[]
	{
		1000000,	// 책상
		3000000,	// 의자
		5000000,	// 침대
		10000000000000,	// 책
		20000000000000,	// 노트북
		5000000000,	// 쇼파
		10000000000,	// 장판
		30000000000,	// 도배
		50000000000000,	// 냉장고
	};

	public static bool OnSelectiong = false;	// 선택되어지는지 중복방지
	/// <summary>
	/// Not persisted; both start false on each launch.
	/// </summary>
	public static bool GIVEPOP = false;
	public static bool NOTICEPOP = false;

	public static void Nothing(){

	}
}
