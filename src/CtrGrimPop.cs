/*
 * Runs one reusable confirm popup for purchases and story events. SetSort takes a key, fills the
 * explanation, price and button texts, picks a portrait from ItemSprite and stores the key in
 * sort. yes() then branches on that same key: it checks requirements and GameVar.Money, deducts
 * the price, changes progress flags in the static GameVar, closes the popup, shows a result
 * message and finally calls GameVar.Save. no() only plays a sound and closes. Prices are fixed
 * long fields, shown through Literal in Korean large-number units, and all messages go through
 * MomentMessagePopObj, which shows one message at a time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Besides sort, everything a purchase changes lives in GameVar. That lets one instance serve every
/// key: call SetSort first, then yes() or no().
/// </summary>
public class CtrGrimPop : MonoBehaviour
{
    #region PUBLIC

    /// <summary>
    /// Both managers are called only after a career purchase succeeds, once the career flags have
    /// changed and the popup has closed.
    /// </summary>
    public TouchManager aTouchManager;
    public EarningManager aEarningManager;
    /// <summary>
    /// Not assigned in the Inspector. yes() fills it by tag lookup in every branch that needs it,
    /// so it holds whatever the last lookup found.
    /// </summary>
    CtrSteet aCtrSteet;
    /// <summary>
    /// Overlay shown while the popup is enabled and hidden when it is disabled, so it follows the
    /// popup's active state.
    /// </summary>
    public GameObject Back;
    public Text expl_txt;  //전체적으로 설명해주는부분.
    public Text price_txt;
    public Image img;
    /// <summary>
    /// Portraits are matched by sprite name in GetSprite. A key with no matching name gives a null
    /// sprite.
    /// </summary>
    public List<Sprite> ItemSprite = new List<Sprite>();

    /// <summary>
    /// These three objects start hidden. The "hunting" branches in yes() activate them, and no
    /// branch here hides them again.
    /// </summary>
    public GameObject girl01;
    public GameObject girl02;
    public GameObject girl03;
    /// <summary>
    /// Permit markers. Each is set active from its GameVar flag once the matching permit is paid
    /// for.
    /// </summary>
    public GameObject admin3;
    public GameObject admin5;
    /// <summary>
    /// Shared message popup used by Alert and AlertSuccess. While it is active, any new message is
    /// dropped.
    /// </summary>
    public GameObject MomentMessagePopObj;

    /// <summary>
    /// Key written by SetSort and read by yes(). SetSort can replace it with "delay", so after that
    /// call it may not equal the argument that was passed in.
    /// </summary>
    string sort;
    public Text yes_btn_txt;
    public Text no_btn_txt;

    /// <summary>
    /// Activated when a training payment in the "health" branch succeeds.
    /// </summary>
    public GameObject HealthBox;

    /// <summary>
    /// Set back to true on every OnEnable.
    /// </summary>
    bool ACCEPT02 = true;
    bool ACCEPT03 = true;
    bool ACCEPT05 = true;
    /// <summary>
    /// Entry fees for careers two to five. Each is about ten times the one before, or more: 1억,
    /// 10억, 500억 and 1조 as Literal prints them.
    /// </summary>
    long price02 = 100000000;
    long price03 = 1000000000;
    long price04 = 50000000000;
    long price05 = 1000000000000;
    /// <summary>
    /// Fees for the numbered property and building steps. For example, Literal turns
    /// mission01_price (7000000) into "700만".
    /// </summary>
    long mission01_price = 7000000;
    long mission03_price = 100000000;
    long mission04_price = 2000000000;
    long mission05_price = 5000000000;
    long mission06_price = 50000000000;
    /// <summary>
    /// Permit fees. floor3_admin_price shows as "300억" and floor5_admin_price as "7조".
    /// </summary>
    long floor3_admin_price = 30000000000;
    long floor5_admin_price = 7000000000000;
    long mission07_price = 50000000000;
    /// <summary>
    /// Prices for the fourth- and fifth-floor extensions and leases. All are in the 조 range, so
    /// Literal shows only the 조 part.
    /// </summary>
    long floor4_arch_price = 1000000000000;
    long floor5_arch_price = 20000000000000;
    long floor4_lease_price = 30000000000000;
    long floor5_lease_price = 50000000000000;
    /// <summary>
    /// Landmark chain costs: permit 100조, demolition 100조, first payment 300조 and final payment
    /// 500조, for 1000조 in total. Literal prints 10^15 as "1000조", because it switches to 경 only at
    /// 17 digits.
    /// </summary>
    long landmark_admin_price = 100000000000000;
    long delete_price = 100000000000000;
    long landmark_1_price = 300000000000000;
    long landmark_2_price = 500000000000000;
    /// <summary>
    /// Breakup prices. Literal prints 50000000000 as "500억", and the 12-digit values as "1000억" and
    /// "3000억".
    /// </summary>
    long girl01_price = 50000000000;
    long girl02_price = 100000000000;
    long girl03_price = 300000000000;
    /// <summary>
    /// Minimum GameVar.HEALTH for careers two and five. They are shown in the requirement text and
    /// checked in yes() before the money check.
    /// </summary>
    int health_condition01 = 100;
    int health_condition02 = 200;
    #endregion

    /// <summary>
    /// Runs each time the popup is shown. It brings up the Back overlay and resets the ACCEPT
    /// flags.
    /// </summary>
    private void OnEnable()
    {
        Back.SetActive(true);
        ACCEPT02 = true;
        ACCEPT03 = true;
        ACCEPT05 = true;
    }

    /// <summary>
    /// The null check skips the call when Back is missing or already destroyed, as can happen while
    /// the scene unloads and this runs last.
    /// </summary>
    private void OnDisable()
    {
        if(Back != null)
        {
            Back.SetActive(false);
        }
    }
    /// <summary>
    /// Played only when the demolition ("budongsan_landmark") is paid for.
    /// </summary>
    public ParticleSystem bomb;

    /// <summary>
    /// Only writes the UI and sort; it spends nothing and changes no GameVar flag. An unknown key
    /// still stores sort but leaves every text and the portrait as the previous call set them. The
    /// same is true of yes_btn_txt and img in the four career branches, which set neither.
    /// </summary>
    public void SetSort(string s)
    {
        sort = s;

        // The requirement lines are built from the GameVar want levels at call time, so they match
        // the values yes() checks.
        if (sort.Equals("pvc02_level"))
        {
            expl_txt.text = "*노가다*\n"
            + "'눈알붙히기' 보다 많은 돈을 벌수 있다!";

            // With price02 = 100000000 the first line starts "1억원…". Literal drops all lower
            // units, so the shown amount is only the top unit.
            price_txt.text = Literal(price02) + "원을 노가다 진출비로 지불하겠습니까?"
                            + "\n조건: 체력 " + health_condition01 + "이상"
                            + "\n조건: 눈알붙히기 " + GameVar.TONGRO02_WANT_LEVEL + "레벨이상";
        }
        else if (sort.Equals("pvc03_level"))
        {
            expl_txt.text = "*대리운전*\n"
                + "'노가다' 보다 많은 돈을 벌수 있다!";

            price_txt.text = Literal(price03) + "원을 대리운전 진출비로 지불하겠습니까?"
                            + "\n조건: 노가다 " + GameVar.TONGRO03_WANT_LEVEL + "레벨이상";
        }

        else if (sort.Equals("pvc04_level"))
        {
            expl_txt.text = "*회사 말단사원*\n"
                + "'대리운전' 보다 많은 돈을 벌수 있다!";

            price_txt.text = Literal(price04) + "원을 회사 말단사원 진출비로 지불하겠습니까?"
                            + "\n조건: 정장구입"
                            + "\n조건: 대리운전 " + GameVar.TONGRO04_WANT_LEVEL + "레벨이상";
        }

        else if (sort.Equals("pvc05_level"))
        {
            expl_txt.text = "*회사사장*\n"
                + "'회사 말단사원'보다 많은돈을 벌수있다!";

            price_txt.text = Literal(price05) + "원을 회사사장 진출비로 지불하겠습니까?"
                            + "\n조건: 체력 " + health_condition02 + "이상"
                            + "\n조건: 회사 말단사원 " + GameVar.TONGRO05_WANT_LEVEL + "레벨이상";
        }

        else if (sort.Equals("budongsan_01_not"))
        {
            // Keys ending in "_not" are refusals. The price text is emptied, and yes() for these
            // keys only closes the popup.
            expl_txt.text = "<부동산 아줌마>\n1층 월세를 구해달라고?"
                            + " 자네 집이 우선나가야되는데."
                            + " 너무 휑하니 빠지겠어?"
                            + " 집에 책상,침내,의자를 들여놔."
                            + " 그럼 내가 빼줄게!"
                            ;

            price_txt.text = "";

            yes_btn_txt.text = "그런가요?ㅜㅜ";

            img.sprite = GetSprite("dancer_level");
        }

        else if (sort.Equals("budongsan_01"))
        {
            // Unpaid rent takes priority over the agent fee. The price shown is the rent owed, not
            // mission01_price.
            if (GameVar.current_delay_price > 0)
            {
                expl_txt.text = "<부동산 아줌마>\n자네 월세가 밀렸내?"
                                + " 밀린 월세를 다내야 다른 월세를 구해주지..나에게 밀린월세를 주게."
                                + " 주인에게 전달해줄게. "
                                ;
                price_txt.text = Literal(GameVar.current_delay_price) + "원 밀린 월세 지불하겠습니까?";

                yes_btn_txt.text = "지불하기";

                img.sprite = GetSprite("dancer_level");

                // Rewriting sort sends the next yes() to the "delay" branch, so the player pays
                // the rent instead of the move fee. Calling SetSort("budongsan_01") again shows
                // the fee only once current_delay_price is zero.
                sort = "delay";

            }
            else
            {
                expl_txt.text = "<부동산 아줌마>\n1층 월세를 찾아볼까~"
                                + " 음 요즘 물건이 없어서 복비가 좀쎈데.. 괜찮겠니?";

                price_txt.text = Literal(mission01_price) + "원을 복비로 지불하겠습니까?";

                yes_btn_txt.text = "지불하기";

                img.sprite = GetSprite("dancer_level");
            }
        }

        else if (sort.Equals("budongsan_02"))
        {
            if (GameVar.current_delay_price > 0)
            {
                expl_txt.text = "<부동산 아줌마>\n자네 월세가 밀렸내?"
                                + " 밀린 월세를 다내야 현재집을 매수하지..나에게 월세를 주게."
                                + " 주인에게 전달해줄게. "
                                ;
                // This is the same rent-first rule as the first-floor case. While rent is owed,
                // the house purchase price is never shown or charged.
                price_txt.text = Literal(GameVar.current_delay_price) + "원 밀린 월세 지불하겠습니까?";

                yes_btn_txt.text = "지불하기";

                img.sprite = GetSprite("dancer_level");

                sort = "delay";
            }
            else
            {
                expl_txt.text = "<부동산 아줌마>\n집 사는거 잘생각햇네. 월세 살이가 얼마나 힘든데.."
                            + " 젊은사람이 능력있네?";

                price_txt.text = Literal(mission03_price) + "원을 매수비용으로 지불하겠습니까?";

                yes_btn_txt.text = "지불하기";

                img.sprite = GetSprite("dancer_level");
            }
        }

        else if (sort.Equals("budongsan_03_not"))
        {
            expl_txt.text = "<부동산 아줌마>\n2층에 세입자를 구해달라고? 2층에 풀옵션을 해놔야지 들어오지! "
                + "요즘 세입자들 까다로워!";

            price_txt.text = "";

            yes_btn_txt.text = "그.그런가요.";

            img.sprite = GetSprite("dancer_level");
        }

        else if (sort.Equals("budongsan_03"))
        {
            // Unlike the two keys above, this key has no rent check, so it goes straight to the
            // fee offer.
            expl_txt.text = "<부동산 아줌마>\n마침 딱맞는 세입자가 있어!"
                + " 복비지불하면 바로 연결해줄게~";

            price_txt.text = Literal(mission05_price) + "원을 복비로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("dancer_level");
        }

        else if (sort.Equals("budongsan_ex"))
        {
            expl_txt.text = "<부동산 아줌마>\n왜? 아줌마는 바쁘니까 용건있을때 오려무나!";

            price_txt.text = "";

            yes_btn_txt.text = "바쁜척은..";

            img.sprite = GetSprite("dancer_level");
        }
        else if (sort.Equals("hunting1"))
        {
            // The three "hunting" keys cost nothing. They only set texts, and their yes() branches
            // show a girl object.
            expl_txt.text = "이름: 추한애\n오빠 나도 괜찮아영?헤헤♥";

            price_txt.text = "일단 사귄다고 하자..";

            yes_btn_txt.text = "응 그래";

            img.sprite = GetSprite("hunt_01");
        }
        else if (sort.Equals("hunting2"))
        {
            expl_txt.text = "이름: 모솔여\n오홍. 나 모솔탈출??헤헹♥";

            price_txt.text = "눈감고 사겨주자..";

            yes_btn_txt.text = "응~~ㅋ";

            img.sprite = GetSprite("hunt_01");
        }
        else if (sort.Equals("hunting3"))
        {
            expl_txt.text = "이름: 성소\n좋아요. 우리 한번 만나봐요♥";

            price_txt.text = "우와 드디어 '여신'이닷!";

            yes_btn_txt.text = "땡큐다!";

            img.sprite = GetSprite("hunt_02");
        }
        else if (sort.Equals("archi_01_not"))
        {
            expl_txt.text = "<건축사무소 소장>\n건물을 증축해달라고? 일단 집을 더 꾸미고와. 집에 도배,쇼파,장판을 깔고 다시와.";

            price_txt.text = "";

            yes_btn_txt.text = "네ㅜㅜ";

            img.sprite = GetSprite("architecture");
        }

        else if (sort.Equals("archi_01"))
        {
            expl_txt.text = "<건축사무소 소장>\n멋지게 2층건물로 증축시켜줄게! 믿으라구!";

            price_txt.text = Literal(mission04_price) + "원을 증축비용으로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("architecture");
        }

        else if (sort.Equals("archi_ex"))
        {
            expl_txt.text = "<건축사무소 소장>\n룰루랄라. 자넨누군가? 나에게 볼일없으면, ㅅㄱ~";

            price_txt.text = "";

            yes_btn_txt.text = "네 ㅅㄱ~";

            img.sprite = GetSprite("architecture");
        }
        else if (sort.Equals("health"))
        {
            expl_txt.text = "<헬스 트레이너>\n비리비리하구먼. 내가 트레이닝 좀 시켜주까?";

            // The price is computed when the text is built. yes() computes it again and gets the
            // same value as long as the TONGRO flags have not changed in between.
            price_txt.text = Literal(HealthPriceForLevel()) + "원을 트레이닝비용으로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("trainner_level");
        }

        else if (sort.Equals("archi_02_not"))
        {
            expl_txt.text = "<건축사무소 소장>\n건물을 3층으로 증축해달라고? 구청의 허가가 있어야 가능해. 허가받고와.";

            price_txt.text = "";

            yes_btn_txt.text = "네ㅜㅜ";

            img.sprite = GetSprite("architecture");
        }

        else if (sort.Equals("archi_02"))
        {
            expl_txt.text = "<건축사무소 소장>\n멋지게 3층건물로 증축시켜줄게! 믿으라구!";

            price_txt.text = Literal(mission06_price) + "원을 증축비용으로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("architecture");
        }

        else if (sort.Equals("guchung_01"))
        {
            // After this permit is paid, yes() sets FLOOR3_ADMIN and shows admin3.
            expl_txt.text = "<구청장>\n건물을 3층이상으로 증축시키려고? 그럼 돈을 내고 허가증을 받어~";

            price_txt.text = Literal(floor3_admin_price) + "원을 허가증비용으로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("guchung_level");
        }

        else if (sort.Equals("guchung_ex"))
        {
            expl_txt.text = "<구청장>\n자네같은 찮은이가 이곳엔 무슨일인가? 볼일없으면 나가게나.";

            price_txt.text = "";

            yes_btn_txt.text = "찮은??? 이런.";

            img.sprite = GetSprite("guchung_level");
        }
        else if (sort.Equals("budongsan_04_not"))
        {
            expl_txt.text = "<부동산 아줌마>\n3층에 세입자를 구해달라고? 벌써 3층까지 증축했어? 대단하네..3층도 풀옵션으로 해와~";

            price_txt.text = "";

            yes_btn_txt.text = "알고있습니다~";

            img.sprite = GetSprite("dancer_level");
        }

        else if (sort.Equals("budongsan_04"))
        {
            expl_txt.text = "<부동산 아줌마>\n세입자 구했어! 이쁜 처자야. 아주 이쁘네. 연결해줄게!";

            price_txt.text = Literal(mission07_price) + "원을 복비로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("dancer_level");
        }
        else if (sort.Equals("girl1"))
        {
            // The three "girl" keys are paid breakups. yes() clears the matching GameVar.GIRL flag
            // and refreshes the street through its SetBox call.
            expl_txt.text = "<추한애>\n뭥?? 헤어지자고?? 안되ㅜㅜ 못해ㅜㅜ.";

            price_txt.text = Literal(girl01_price) + "원의 선물을 주고 헤어지겠습니까?";

            yes_btn_txt.text = "선물하기";

            img.sprite = GetSprite("hunt_01");
        }
        else if (sort.Equals("girl2"))
        {
            expl_txt.text = "<모솔여>\n어떻게 이렇게 날 떠날수가 있어ㅜㅜ 가려면 선물좀 해주고가.";

            price_txt.text = Literal(girl02_price) + "원의 선물을 주고 헤어지겠습니까?";

            yes_btn_txt.text = "선물하기";

            img.sprite = GetSprite("hunt_01");
        }
        else if (sort.Equals("girl3"))
        {
            expl_txt.text = "<성소>\n그래 떠나려면 떠나. 너말고도 남자 많아. 대신 차한대 사주고 가~";

            price_txt.text = Literal(girl03_price) + "원의 선물을 주고 헤어지겠습니까?";

            yes_btn_txt.text = "선물하기";

            img.sprite = GetSprite("hunt_02");
        }

        else if (sort.Equals("archi_floor4"))
        {
            expl_txt.text = "<건축사무소 소장>\n이야~ 건물주오셨군~ 4층 증축도 할려고? 좀 비싼데, 괜찮겠나?";

            price_txt.text = Literal(floor4_arch_price) + "원을 증축비용으로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("architecture");
        }
        else if (sort.Equals("archi_floor5"))
        {
            expl_txt.text = "<건축사무소 소장>\n자네 젊은나이에 대단하구만.. 5층까지 증축을 하려고 하고... 알겠네. 해주겠네.";

            price_txt.text = Literal(floor5_arch_price) + "원을 증축비용으로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("architecture");
        }

        else if (sort.Equals("archi_floor5_not"))
        {
            expl_txt.text = "<건축사무소 소장>\n음.. 5층도 구청의 허가가 있어야해. 마지막 허가니까 힘내라구!!";

            price_txt.text = "";

            yes_btn_txt.text = "좀만참자.";

            img.sprite = GetSprite("architecture");
        }
        else if (sort.Equals("guchung_02"))
        {
            expl_txt.text = "<구청장>\n호오? 5층건물 허가증?? 대단한 청년이군.. 알겠네 비용을 내면 발급해주겠네.";

            price_txt.text = Literal(floor5_admin_price) + "원을 허가증비용으로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("guchung_level");
        }
        else if (sort.Equals("budongsan_05_not"))
        {
            expl_txt.text = "<부동산 아줌마>\n4층에 세입자를 구해달라고? 그럼 4층도 풀옵션 해놔야지. 한두번 장사해?ㅎㅎ";

            price_txt.text = "";

            yes_btn_txt.text = "알고있습니다~";

            img.sprite = GetSprite("dancer_level");
        }

        else if (sort.Equals("budongsan_05"))
        {
            expl_txt.text = "<부동산 아줌마>\n세입자 구했어! 좀 못된 꼬맹이 같은데.. 잘 지내봐.";

            price_txt.text = Literal(floor4_lease_price) + "원을 복비로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("dancer_level");
        }
        else if (sort.Equals("budongsan_06_not"))
        {
            expl_txt.text = "<부동산 아줌마>\n5층에 세입자를 구해달라고? 그럼 5층도 풀옵션 해놔야지. 한두번 장사해?ㅎㅎ";

            price_txt.text = "";

            yes_btn_txt.text = "알고있습니다~";

            img.sprite = GetSprite("dancer_level");
        }

        else if (sort.Equals("budongsan_06"))
        {
            expl_txt.text = "<부동산 아줌마>\n5층 세입자 구해놨지. 근데 좀 양아치 같은데.. 괜찮겠지..";

            price_txt.text = Literal(floor5_lease_price) + "원을 복비로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("dancer_level");
        }

        else if (sort.Equals("archi_buzi"))
        {
            // The landmark is paid in two stages. This key charges landmark_1_price, and
            // "archi_buzi01" charges landmark_2_price.
            expl_txt.text = "<건축사무소 소장>\n한번 지어보자구~ 빌딩이 너무 높으니까 두번에 걸쳐 짓자구. 자 1차 건설비를 지불하게~";

            price_txt.text = Literal(landmark_1_price) + "원을 1차건설비로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("architecture");
        }
        else if (sort.Equals("archi_buzi01"))
        {
            expl_txt.text = "<건축사무소 소장>\n자! 잔금만 지급하면 이제 완공일세!! 거의다 되어간다구!!! ";

            price_txt.text = Literal(landmark_2_price) + "원을 잔금으로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("architecture");
        }

        else if (sort.Equals("archi_buzi_not"))
        {
            expl_txt.text = "<건축사무소 소장>\n음..그렇게 큰빌딩은 우선 부지확보부터 해야돼. 구청에서 부지확보 허가를 받아와.";

            price_txt.text = "";

            yes_btn_txt.text = "복잡하네..";

            img.sprite = GetSprite("architecture");
        }

        else if (sort.Equals("guchung_landmark"))
        {
            expl_txt.text = "<구청장>\n부지를 확보해왔구만. 자 건설부지허가증을 발급해주겠네.";

            price_txt.text = Literal(landmark_admin_price) + "원을 허가증비용으로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("guchung_level");
        }
        else if (sort.Equals("guchung_landmark_not"))
        {
            expl_txt.text = "<구청장>\n부지를 확보해달라고?우리동네에 그렇게 큰빌딩은 부동산건물자리를 밀고 지어야돼. 부동산아줌마에게 협조를 받고와.";

            price_txt.text = "";

            yes_btn_txt.text = "헉..아줌마.";

            img.sprite = GetSprite("guchung_level");
        }
        else if (sort.Equals("budongsan_landmark"))
        {
            // This key charges delete_price for demolition and sets LANDMARK_BUZI in yes().
            expl_txt.text = "<부동산 아줌마>\n흑흑..나가라고? 나한테 어떻게 이럴수있니..그래도 동네발전을 위해서 희생해야지ㅜㅜ";

            price_txt.text = Literal(delete_price) + "원을 철거비용으로 지불하겠습니까?";

            yes_btn_txt.text = "지불하기";

            img.sprite = GetSprite("dancer_level");
        }
    }

    /// <summary>
    /// Training is cheap only while exactly the first career is open. If TONGRO_01 is true and 02
    /// to 05 are false, the price is 2000000 ("200만"). Any other mix of flags, including all false,
    /// gives 1000000000 ("10억").
    /// </summary>
    long HealthPriceForLevel()
    {
        long h = 0;

        if (GameVar.TONGRO_01 && !GameVar.TONGRO_02 && !GameVar.TONGRO_03 && !GameVar.TONGRO_04 && !GameVar.TONGRO_05)
        {
            h = 2000000;
        }
        else
        {
            h = 1000000000;
        }

        return h;
    }

    /// <summary>
    /// Chooses one name from the fixed list at random, writes it to GameVar.BOMUL_NAME and also
    /// returns it. Each call can replace the stored name.
    /// </summary>
    string GetBomul()
    {
        string[] arr = new string[] {
            "브론드스타", "실버스타","골드스타",
            "브론드우승컵","실버우승컵","골드우승컵",
            "그린비치쥬얼리", "레드다이아몬드","아스로루비","트라이앵글캐럿",
            "희귀생명체 무","희귀생명체 파프리카","희귀생명체 포도","희귀생명체 딸기",
            "행운석 희망","행운석 소망","행운석 나눔","행운석 사랑"
        };

        // Random.Range with int arguments excludes the upper bound, so every name can be drawn.
        string bomul = arr[Random.Range(0, arr.Length)];

        // The stored name is the only effect outside this method. Callers read it later from
        // GameVar rather than from here.
        GameVar.BOMUL_NAME = bomul;

        return bomul;
    }

    /// <summary>
    /// Exactly one branch runs, chosen by sort. In the paid branches the money check comes before
    /// any change, and the popup stays open on failure so the player sees the alert over it. Save
    /// at the end runs for every key except the two early returns in the health checks.
    /// </summary>
    public void yes()
    {
        SoundManager.GetInstance.PlaySound("button", false);

        if(sort.Equals("pvc02_level"))
        {
            // Health is checked before level and money. The early return skips GameVar.Save, which
            // is harmless here because nothing has changed yet.
            if(GameVar.HEALTH < health_condition01)
            {
                Alert("체력이 모자랍니다! 길거리 헬스장에서 키우고 오세요!");
                return;
            }

            // Each career requires a level in the previous one. Career two needs PVC01_LEVEL,
            // three needs PVC02_LEVEL, and so on.
            if (GameVar.PVC01_LEVEL >= GameVar.TONGRO02_WANT_LEVEL)
            {
                if (GameVar.Money >= price02)
                {
                    GameVar.Money -= price02;

                    // The career flags are cumulative. Entering career N sets flags 1 to N true
                    // and the higher ones false, so buying a lower career after a higher one turns
                    // the higher ones back off.
                    GameVar.TONGRO_01 = true;
                    GameVar.TONGRO_02 = true;
                    GameVar.TONGRO_03 = false;
                    GameVar.TONGRO_04 = false;
                    GameVar.TONGRO_05 = false;

                    // The popup closes before SetWork and SetPVC run, so both are called with the
                    // new flags already in place.
                    gameObject.SetActive(false);

                    aTouchManager.SetWork();

                    aEarningManager.SetPVC();

                }
                else
                {
                    Alert("꼬르륵.. 돈이 없어요!");
                }
            }
            else
            {
                Alert("눈알붙히기 레벨이 " + GameVar.TONGRO02_WANT_LEVEL + "이상되어야 진출 가능합니다.");
            }
        }

        else if (sort.Equals("pvc03_level"))
        {
            if (GameVar.PVC02_LEVEL >= GameVar.TONGRO03_WANT_LEVEL)
            {
                if (GameVar.Money >= price03)
                {
                    GameVar.Money -= price03;

                    GameVar.TONGRO_01 = true;
                    GameVar.TONGRO_02 = true;
                    GameVar.TONGRO_03 = true;
                    GameVar.TONGRO_04 = false;
                    GameVar.TONGRO_05 = false;

                    gameObject.SetActive(false);
                    aTouchManager.SetWork();

                    aEarningManager.SetPVC();

                }
                else
                {
                    Alert("꼬르륵.. 돈이 없어요!");
                }
            }
            else
            {
                Alert("노가다 레벨이 " + GameVar.TONGRO03_WANT_LEVEL + "이상되어야 진출 가능합니다.");
            }
        }

        else if (sort.Equals("pvc04_level"))
        {
            // This checks only the level and money; the suit requirement shown in SetSort is not
            // among the conditions tested.
            if (GameVar.PVC03_LEVEL >= GameVar.TONGRO04_WANT_LEVEL)
            {
                if (GameVar.Money >= price04)
                {
                    GameVar.Money -= price04;

                    GameVar.TONGRO_01 = true;
                    GameVar.TONGRO_02 = true;
                    GameVar.TONGRO_03 = true;
                    GameVar.TONGRO_04 = true;
                    GameVar.TONGRO_05 = false;

                    gameObject.SetActive(false);
                    aTouchManager.SetWork();

                    aEarningManager.SetPVC();

                }
                else
                {
                    Alert("꼬르륵.. 돈이 없어요!");
                }
            }
            else
            {
                Alert("대리운전레벨이 " + GameVar.TONGRO04_WANT_LEVEL + "이상되어야 진출 가능합니다.");
            }
        }

        else if (sort.Equals("pvc05_level"))
        {
            if (GameVar.HEALTH < health_condition02)
            {
                Alert("체력이 모자랍니다! 길거리 헬스장에서 키우고 오세요!");
                return;
            }

            if (GameVar.PVC04_LEVEL >= GameVar.TONGRO05_WANT_LEVEL)
            {
                if (GameVar.Money >= price05)
                {
                    GameVar.Money -= price05;

                    GameVar.TONGRO_01 = true;
                    GameVar.TONGRO_02 = true;
                    GameVar.TONGRO_03 = true;
                    GameVar.TONGRO_04 = true;
                    GameVar.TONGRO_05 = true;

                    gameObject.SetActive(false);
                    aTouchManager.SetWork();

                    aEarningManager.SetPVC();
                }
                else
                {
                    Alert("꼬르륵.. 돈이 없어요!");
                }
            }
            else
            {
                Alert("회사사원레벨이 " + GameVar.TONGRO05_WANT_LEVEL + "이상되어야 진출 가능합니다.");
            }
        }




        else if (sort.Equals("budongsan_01"))
        {
            if (GameVar.Money >= mission01_price)
            {
                GameVar.Money -= mission01_price;

                // A successful move sets both CURRENT_FLOOR and FLOOR to 1 and clears
                // MISSION01_OPEN.
                GameVar.CURRENT_FLOOR = 1;
                GameVar.FLOOR = 1;

                GameVar.MISSION01_OPEN = false;

                gameObject.SetActive(false);

                AlertSuccess("1층으로 이사 완료!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("budongsan_01_not"))
        {
            gameObject.SetActive(false);
        }
        else if (sort.Equals("hunting1"))
        {
            // These branches are free. The message is shown while the popup is still active, and
            // then the popup closes.
            AlertSuccess("여친 1명 생김!");
            gameObject.SetActive(false);
            girl01.SetActive(true);
        }
        else if (sort.Equals("hunting2"))
        {
            AlertSuccess("여친 2명 생김!");
            gameObject.SetActive(false);
            girl02.SetActive(true);
        }
        else if (sort.Equals("hunting3"))
        {
            AlertSuccess("여신여친 1명 생김!");
            // Only the third hunting key clears a mission flag.
            GameVar.MISSION02_OPEN = false;
            gameObject.SetActive(false);
            girl03.SetActive(true);
        }

        else if (sort.Equals("delay"))
        {
            // This branch is reached only through SetSort's rewrite of sort. Paying zeroes both
            // the rent owed and WALSE_DELAY_NUM.
            if (GameVar.Money >= GameVar.current_delay_price)
            {
                GameVar.Money -= GameVar.current_delay_price;

                AlertSuccess("밀린월세 완납!");
                GameVar.WALSE_DELAY_NUM = 0;
                GameVar.current_delay_price = 0;
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }

            // Unlike the other paid branches, this one closes the popup whether or not the rent
            // was paid.
            gameObject.SetActive(false);
        }
        else if (sort.Equals("budongsan_02"))
        {
            if (GameVar.Money >= mission03_price)
            {
                GameVar.Money -= mission03_price;

                GameVar.MYHOME = true;

                GameVar.MISSION03_OPEN = false;

                gameObject.SetActive(false);

                AlertSuccess("사는집 매수완료!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("budongsan_ex"))
        {
            gameObject.SetActive(false);
        }

        else if (sort.Equals("archi_01_not"))
        {
            gameObject.SetActive(false);
        }
        else if (sort.Equals("archi_02_not"))
        {
            gameObject.SetActive(false);
        }

        else if (sort.Equals("archi_ex"))
        {
            gameObject.SetActive(false);
        }
        else if (sort.Equals("archi_01"))
        {
            // The building extensions must be bought in order. FLOOR is set to a fixed number (2
            // here, 3 and 4 and 5 below), not incremented.
            if (GameVar.Money >= mission04_price)
            {
                GameVar.Money -= mission04_price;

                GameVar.FLOOR = 2;

                GameVar.MISSION04_OPEN = false;

                gameObject.SetActive(false);

                AlertSuccess("2층 증축 완료!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("budongsan_03"))
        {
            if (GameVar.Money >= mission05_price)
            {
                GameVar.Money -= mission05_price;

                GameVar.MISSION05_OPEN = false;

                GameVar.FLOOR2_MAN = true;

                gameObject.SetActive(false);

                AlertSuccess("2층 세입자 계약 성공!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("budongsan_03_not"))
        {
            gameObject.SetActive(false);
        }

        else if (sort.Equals("health"))
        {
            // The price comes from HealthPriceForLevel at click time. Because both calls read the
            // same flags, the check and the deduction use the same amount.
            if (GameVar.Money >= HealthPriceForLevel())
            {
                GameVar.Money -= HealthPriceForLevel();

                gameObject.SetActive(false);
                HealthBox.SetActive(true);

                AlertSuccess("헬스 시작!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("archi_02"))
        {
            if (GameVar.Money >= mission06_price)
            {
                GameVar.Money -= mission06_price;

                GameVar.FLOOR = 3;

                GameVar.MISSION06_OPEN = false;

                gameObject.SetActive(false);

                AlertSuccess("3층 증축 완료!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("guchung_01"))
        {
            if (GameVar.Money >= floor3_admin_price)
            {
                GameVar.Money -= floor3_admin_price;

                gameObject.SetActive(false);

                // The flag is set first and then used to drive admin3's visibility, so the marker
                // follows GameVar.
                GameVar.FLOOR3_ADMIN = true;

                admin3.SetActive(GameVar.FLOOR3_ADMIN);

                AlertSuccess("3층 증축 허가증 발급!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }
        else if (sort.Equals("guchung_ex"))
        {
            gameObject.SetActive(false);
        }

        else if (sort.Equals("budongsan_04"))
        {
            if (GameVar.Money >= mission07_price)
            {
                GameVar.Money -= mission07_price;

                GameVar.MISSION07_OPEN = false;

                GameVar.FLOOR3_GIRL = true;

                gameObject.SetActive(false);

                AlertSuccess("3층 세입자 계약 성공!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("budongsan_04_not"))
        {
            gameObject.SetActive(false);
        }
        else if (sort.Equals("girl1"))
        {
            if (GameVar.Money >= girl01_price)
            {
                GameVar.Money -= girl01_price;

                GameVar.GIRL_1 = false;

                gameObject.SetActive(false);

                AlertSuccess("헤어지기 성공!");

                // FindGameObjectWithTag returns null when no active object has the tag, so the
                // GetComponent call that follows would throw. A scene using these branches needs
                // an active object tagged "street_manager" that carries CtrSteet.
                aCtrSteet = GameObject.FindGameObjectWithTag("street_manager").GetComponent<CtrSteet>();

                aCtrSteet.SetBox();
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("girl2"))
        {
            if (GameVar.Money >= girl02_price)
            {
                GameVar.Money -= girl02_price;

                GameVar.GIRL_2 = false;

                gameObject.SetActive(false);

                AlertSuccess("헤어지기 성공!");

                aCtrSteet = GameObject.FindGameObjectWithTag("street_manager").GetComponent<CtrSteet>();

                aCtrSteet.SetBox();
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("girl3"))
        {
            if (GameVar.Money >= girl03_price)
            {
                GameVar.Money -= girl03_price;

                GameVar.GIRL_3 = false;

                gameObject.SetActive(false);

                AlertSuccess("헤어지기 성공!");

                aCtrSteet = GameObject.FindGameObjectWithTag("street_manager").GetComponent<CtrSteet>();

                aCtrSteet.SetBox();
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("archi_floor4"))
        {
            if (GameVar.Money >= floor4_arch_price)
            {
                GameVar.Money -= floor4_arch_price;

                // Only FLOOR changes here; no MISSION flag is cleared.
                GameVar.FLOOR = 4;

                gameObject.SetActive(false);

                AlertSuccess("4층 증축 완료!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("archi_floor5"))
        {
            if (GameVar.Money >= floor5_arch_price)
            {
                GameVar.Money -= floor5_arch_price;

                GameVar.FLOOR = 5;

                gameObject.SetActive(false);

                AlertSuccess("5층 증축 완료!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("guchung_02"))
        {
            if (GameVar.Money >= floor5_admin_price)
            {
                GameVar.Money -= floor5_admin_price;

                gameObject.SetActive(false);

                // This mirrors the third-floor permit: set FLOOR5_ADMIN, then show admin5 from
                // that flag.
                GameVar.FLOOR5_ADMIN = true;

                admin5.SetActive(GameVar.FLOOR5_ADMIN);

                AlertSuccess("5층 증축 허가증 발급!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("archi_floor5_not"))
        {
            gameObject.SetActive(false);
        }

        else if (sort.Equals("budongsan_05"))
        {
            if (GameVar.Money >= floor4_lease_price)
            {
                GameVar.Money -= floor4_lease_price;

                GameVar.FLOOR4_MAN = true;

                gameObject.SetActive(false);

                AlertSuccess("4층 세입자 계약 성공!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

            else if (sort.Equals("budongsan_05_not"))
        {
            gameObject.SetActive(false);
        }

        else if (sort.Equals("budongsan_06"))
        {
            if (GameVar.Money >= floor5_lease_price)
            {
                GameVar.Money -= floor5_lease_price;

                // The fifth-floor lease clears MISSION11_OPEN. The fourth-floor lease above sets
                // only FLOOR4_MAN.
                GameVar.MISSION11_OPEN = false;

                GameVar.FLOOR5_MAN = true;

                gameObject.SetActive(false);

                AlertSuccess("5층 세입자 계약 성공!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("budongsan_06_not"))
        {
            gameObject.SetActive(false);
        }

        else if (sort.Equals("archi_buzi"))
        {
            if (GameVar.Money >= landmark_1_price)
            {
                GameVar.Money -= landmark_1_price;

                // The first stage sets only FLOOR1_LANDMARK. LANDMARK becomes true only after the
                // second payment.
                GameVar.FLOOR1_LANDMARK = true;

                gameObject.SetActive(false);

                aCtrSteet = GameObject.FindGameObjectWithTag("street_manager").GetComponent<CtrSteet>();

                aCtrSteet.SetBox();

                AlertSuccess("랜드마크 1차 건설 완료!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("archi_buzi01"))
        {
            if (GameVar.Money >= landmark_2_price)
            {
                GameVar.Money -= landmark_2_price;

                GameVar.FLOOR2_LANDMARK = true;
                // Completing the landmark sets three flags together and then refreshes the street.
                GameVar.LANDMARK = true;
                GameVar.MISSION12_OPEN = false;

                gameObject.SetActive(false);

                aCtrSteet = GameObject.FindGameObjectWithTag("street_manager").GetComponent<CtrSteet>();

                aCtrSteet.SetBox();

                AlertSuccess("랜드마크 건설 완료!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        else if (sort.Equals("archi_buzi_not"))
        {
            gameObject.SetActive(false);
        }

        else if (sort.Equals("guchung_landmark"))
        {
            if (GameVar.Money >= landmark_admin_price)
            {
                GameVar.Money -= landmark_admin_price;

                // Sets BUZI_ADMIN, then refreshes the street through the same tag lookup used by
                // the other landmark steps.
                GameVar.BUZI_ADMIN = true;

                gameObject.SetActive(false);

                aCtrSteet = GameObject.FindGameObjectWithTag("street_manager").GetComponent<CtrSteet>();

                aCtrSteet.SetBox();

                AlertSuccess("건설부지 허가 완료!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }
            else if (sort.Equals("guchung_landmark_not"))
        {
            gameObject.SetActive(false);
        }

        else if (sort.Equals("budongsan_landmark"))
        {
            if (GameVar.Money >= delete_price)
            {
                GameVar.Money -= delete_price;

                GameVar.LANDMARK_BUZI = true;

                gameObject.SetActive(false);

                // The particle effect starts after the popup closes and before the street refresh.
                bomb.Play();

                aCtrSteet = GameObject.FindGameObjectWithTag("street_manager").GetComponent<CtrSteet>();

                aCtrSteet.SetBox();

                AlertSuccess("철거 완료!");
            }
            else
            {
                Alert("꼬르륵.. 돈이 없어요!");
            }
        }

        // This runs even after a failed payment or a key with no branch, so it saves the current
        // GameVar state either way.
        GameVar.Save();
    }

    /// <summary>
    /// Plays the click sound and closes. OnDisable then hides Back, and sort is left unchanged.
    /// </summary>
    public void no()
    {
        SoundManager.GetInstance.PlaySound("button", false);

        gameObject.SetActive(false);
    }


    /// <summary>
    /// Keeps only the digits above the largest unit reached and adds that unit's word. The
    /// thresholds are 5 digits for 만, 9 for 억, 13 for 조 and 17 for 경. Values under 10000 give an
    /// empty string, and so does 0, because the "##" format prints nothing for zero. Example:
    /// 150000000 has 9 digits, so the result is "1" plus "억", and the 5000만 part is dropped.
    /// </summary>
    string Literal(long m)
    {
        string s = string.Empty;

        if (m.ToString("##").Length >= 5)
        {
            s = m.ToString("##").Substring(0, m.ToString("##").Length - 4) + "만";
        }

        // The checks run from the smallest unit up and each overwrites s, so the last threshold
        // met wins. For 7000000000000 (13 digits) the 만 and 억 results are replaced by "7조".
        if (m.ToString("##").Length >= 9)
        {
            s = m.ToString("##").Substring(0, m.ToString("##").Length - 8) + "억";
        }

        if (m.ToString("##").Length >= 13)
        {
            s = m.ToString("##").Substring(0, m.ToString("##").Length - 12) + "조";
        }

        if (m.ToString("##").Length >= 17)
        {
            s = m.ToString("##").Substring(0, m.ToString("##").Length - 16) + "경";
        }

        return s;
    }

    /// <summary>
    /// List.Find returns the first sprite whose name matches exactly, or null if there is none. If
    /// two sprites share a name, the earlier one in ItemSprite wins.
    /// </summary>
    public Sprite GetSprite(string s)
    {
        return ItemSprite.Find((Sprite d) => { return d.name == s; });
    }

    /// <summary>
    /// Failure message with the "not_money" sound. Nothing is shown, and no sound plays, while the
    /// message popup is already up.
    /// </summary>
    void Alert(string s)
    {
        if (!MomentMessagePopObj.activeSelf)
        {
            SoundManager.GetInstance.PlaySound("not_money", false);
            MomentMessagePopObj.SetActive(true);
            // SendMessage calls SetText on the popup's components. It must come after SetActive,
            // because inactive objects do not receive SendMessage.
            MomentMessagePopObj.SendMessage("SetText", s);
        }
    }

    /// <summary>
    /// Same as Alert, but with the "clear" sound for a successful action. Because of the shared
    /// gate, a success right after a failure message can be dropped silently.
    /// </summary>
    void AlertSuccess(string s)
    {
        if (!MomentMessagePopObj.activeSelf)
        {
            SoundManager.GetInstance.PlaySound("clear", false);
            MomentMessagePopObj.SetActive(true);
            MomentMessagePopObj.SendMessage("SetText", s);
        }
    }

}
