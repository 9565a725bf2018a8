/*
 * Supplies the game's user-visible strings in Korean or English, chosen by comparing
 * Application.systemLanguage with SystemLanguage.Korean. There are two paths. Init fills a set of
 * static arrays and string fields in one pass, covering item names, ability titles and description
 * templates. GetRealtime instead resolves one REALTIME tag per call through a switch for each
 * language. Both paths repeat the same Korean-or-not test, so every system language other than
 * Korean gets English. The static fields stay empty strings, and array slots stay null, until Init
 * (or one of its two language methods) has run. Many texts carry tokens such as [P], [P1], [P2]
 * and [ID], which are returned exactly as written.
 */
using UnityEngine;

////////////////////////////////////////////////////////////////////////////////////////////////

public class DEF_Language {

    /// <summary> 문자열 번역을 표시합니다.  </summary>
    public enum REALTIME {
        // 10 - 공용 0
        WORD_MAKE                       = 0,                            // 강화
        /// <summary>
        /// Every member is given an explicit value, so reordering or inserting lines does not
        /// renumber existing tags. The values are grouped in blocks by purpose: general words from
        /// 0, texts from 200, titles from 300, shop from 401, messages from 500 and 600, upgrade
        /// names from 700, alerts from 800, and so on. Both switches match tags by value, never by
        /// position.
        /// </summary>
        WORD_START                      = 1,                            // 시작
        WORD_FIELD                      = 2,                            // 사냥터
        WORD_OK                         = 3,                            // 확인
        WORD_YES                        = 4,                            // 예
        WORD_NO                         = 5,                            // 아니오
        WORD_SEND                       = 6,                            // 보내기
        WORD_SELL                       = 7,                            // 판매
        WORD_EQUIP                      = 8,                            // 착용
        WORD_FAIL                       = 9,                            // 실패
        WORD_BEST_RECORD                = 10,                           // 최고 기록
        WORD_REWARD                     = 11,                           // 보상
        WORD_ATTACK                     = 12,                           // 공격력
        WORD_ATTACK_SPD                 = 13,                           // 공격속도
        WORD_HP                         = 14,                           // 체력
        WORD_CRITICAL                   = 15,                           // 치명타
        WORD_CRITICAL_RATE              = 16,                           // 치명타 확률
        WORD_SUCCESS_RATE               = 17,                           // 성공 확률
        WORD_ENHANCE_LEVEL              = 18,                           // 강화 레벨
        WORD_SUCCESS                    = 19,                           // 성공
        WORD_DOWNLOAD                   = 20,                           // 다운로드
        WORD_SKILL_SPEED                = 21,                           // 스킬 속도
        WORD_SKILL_COIN                 = 22,                           // 스킬 코인
        WORD_SKILL_ITEM                 = 23,                           // 스킬 아이템
        WORD_CALL_BOSS                  = 24,                           // 보스 호출
        WORD_MAKEID                     = 25,                           // 만들기
        WORD_GIFT                       = 26,                           // 선물
        WORD_MODIFY                     = 27,                           // 수정
        WORD_GET                        = 28,                           // 받기
        WORD_MISSION                    = 29,                           // 미션
        WORD_NEXT_MONSTER               = 30,                           // 다음 몬스터
        WORD_USE                        = 31,                           // 사용
        /// <summary>
        /// WORD_GET_X10 (32) and WORD_GET_10 (902) are distinct tags with separate cases in both
        /// switches. Changing the text of one does not change the other.
        /// </summary>
        WORD_GET_X10                    = 32,                           // 10개 획득
        WORD_GET_X100                   = 33,                           // 100개 획득
        WORD_UPGRADE                    = 34,                           // 업그레이드
        /// <summary>
        /// WORD_EHCHANCE keeps its spelling as a distinct tag from WORD_MAKE (0). Both switches
        /// currently return the same text for the two tags within each language, but they can be
        /// edited independently.
        /// </summary>
        WORD_EHCHANCE                   = 35,                           // 강화
        WORD_EQUIP_FOCUS                = 36,                           // 착용 중
        WORD_ACQUIRE                    = 37,                           // 획득
        /// <summary>
        /// The general-word block ends here at 38. Values 39 through 199 are unassigned, so a new
        /// general word can take the next number without colliding with the 200 block.
        /// </summary>
        WORD_EXCHANGE                    = 38,                           // 교환

        // 20 - 텍스트 100
        TEXT_SKILL_SELL                 = 200,                          // 5분동안 판매보상 금액 5배 증가.
        TEXT_SKILL_FAIL                 = 201,                          // 5분동안 실패 보상 5배 증가.
        TEXT_ASK_START_ENHANCE          = 202,                          // 강화를 시작할 검을 선택하세요.
        TEXT_ASK_CONTINUE               = 203,                          // 강화를 계속할까요?
        TEXT_SKILL_SPEED                = 204,                          // 공격 속도가 10분동안 2배 증가합니다.
        TEXT_SKILL_COIN                 = 205,                          // 획득하는 골드가 10분동안 2배 증가합니다.
        TEXT_SKILL_WEAPON               = 206,                          // 획득하는 아이템이 10분동안 2배 증가합니다.
        /// <summary>
        /// TEXT_COUPON_TIP and TEXT_WEAPON_TIP have no inline comment. Their text lives only in the
        /// two switches.
        /// </summary>
        TEXT_COUPON_TIP                 = 207,
        /// <summary>
        /// Both switches return this text with a Unity rich-text color tag around the list of plus
        /// levels. A text component without rich text enabled would show the tag characters
        /// literally.
        /// </summary>
        TEXT_WEAPON_TIP                 = 208,

        // 30 - 타이틀 0
        TITLE_WEAPON                    = 300,                          // 장비 보관함 
        TITLE_SHOP                      = 301,                          // 상점
        TITLE_GIFT_BOX                  = 302,                          // 선물 상자
        /// <summary>
        /// TITLE_EMBLEM and TITLE_RING are headings whose text comes only from the switches. The
        /// item names for those screens are held separately in EMBLEM_NAME and RING_NAME, which
        /// Init fills.
        /// </summary>
        TITLE_EMBLEM                    = 303,
        TITLE_RING                      = 304,

        // 40 - 상점 100
        SHOP_EVENT_RETRY                = 401,                          // 이벤트1. 쉽게 강화하자
        /// <summary>
        /// The shop block starts at 401, so 400 is unassigned. SHOP_VIDEO_SKIP_RETRY and
        /// SHOP_VIDEO_SKIP_JUMP return two-line text split by a newline escape in both languages.
        /// </summary>
        SHOP_VIDEO_SKIP_RETRY           = 402,
        SHOP_TIP_EVENT_RETRY            = 403,
        /// <summary>
        /// The switches list these pot and box cases after the jump cases, not in enum order. That
        /// is harmless because a switch matches on value, not on the order of its cases.
        /// </summary>
        SHOP_FREE_POP                   = 404,
        SHOP_COIN_POP                   = 405,
        SHOP_RUBY_POP                   = 406,
        SHOP_RUBY_BIG_BOX               = 407,
        SHOP_EVENT_JUMP                 = 408,
        SHOP_VIDEO_SKIP_JUMP            = 409,
        SHOP_TIP_EVENT_JUMP             = 410,

        // 50 - 메세지 업그레이드
        MESSAGE_UPGRADE_ATTACK              = 500,                          // 공격력을 업그레이드 합니다.
        MESSAGE_UPGRADE_CRITICAL            = 501,                          // 치명타를 업그레이드 합니다.
        MESSAGE_UPGRADE_CRITICAL_RATE       = 502,                          // 치명타 확률을 업그레이드 합니다.
        MESSAGE_UPGRADE_ATTACK_SPEED        = 503,                          // 공격 속도를 업그레이드 합니다.

        /// <summary>
        /// The message group jumps from 504 to 600 here. The 600-range values remain MESSAGE_
        /// members, so the hundreds digit alone does not identify the group.
        /// </summary>
        MESSAGE_UPGRADE_HP                  = 504,                          // 체력을 업그레이드 합니다.
        MESSAGE_UPGRADE_ITEM_LEVEL          = 600,                          // 획득 아이템 기본 레벨이 상승합니다.
        MESSAGE_UPGRADE_ITEM_MAKE_X2        = 601,                          // 조합 시 일정 확률로 2단계 상승합니다.
        MESSAGE_UPGRADE_ITEM_MAKE_X3        = 602,                          // 조합 시 일정 확률로 3단계 상승합니다.

        /// <summary>
        /// The ITEM_GET tags describe a chance-based extra drop. The switches return the text with
        /// no numeric rate in it.
        /// </summary>
        MESSAGE_UPGRADE_ITEM_GET_X2         = 603,                         // 일정 확률로 아이템을 2개 획득합니다.
        MESSAGE_UPGRADE_ITEM_GET_X3         = 604,                         // 일정 확률로 아이템을 3개 획득합니다.

        MESSAGE_FIRST_FILED         = 605,                              // 사냥터에서는 몬스터에게 코인과 아이템을 획득합니다.
        MESSAGE_INPUT_COUPON        = 606,                              // 쿠폰 번호를 입력하세요.
        MESSAGE_TAP_HERE            = 607,                              // 터치하세요.
        /// <summary>
        /// The switch text for this tag contains the literal token [ID] wrapped in escaped double
        /// quotes and a color tag. The token is not replaced inside this class.
        /// </summary>
        MESSAGE_SEND_GIFT           = 608,                              // (ID) 로 선물을 발송합니다.
        MESSAGE_GAME_OFF            = 609,                              // 게임을 종료합니다.

        MESSAGE_BAG_UPGRADE         = 610,                              // 가방 크기를 업그레이드 합니다.
        /// <summary>
        /// MESSAGE_EXCLUDE_TAX has no inline comment. Both switches return a short tax-excluded
        /// label for it.
        /// </summary>
        MESSAGE_EXCLUDE_TAX         = 611,

        // 60 - 이름 업그레이드
        NAME_UPGRADE_ITEM               = 700,                          // 아이템
        /// <summary>
        /// The upgrade-name block uses 700 to 704. Each value has a Korean and an English case.
        /// </summary>
        NAME_UPGRADE_STEPx2             = 701,                          // 2단 조합
        NAME_UPGRADE_STEPx3             = 702,                          // 3단 조합
        /// <summary>
        /// Go by the switches for the text. NAME_UPGRADE_GETx2 yields the get-rate label and
        /// NAME_UPGRADE_GETx3 the doubled-get label in both languages.
        /// </summary>
        NAME_UPGRADE_GETx2              = 703,                          // 아이템 획득 확률
        NAME_UPGRADE_GETx3              = 704,                          // 획득 2배

        // 80 -  경고메세지
        ALERT_LESS_COIN                 = 800,                          // 코인이 부족합니다.
        ALERT_LESS_CASH                 = 801,                          // 보석이 부족합니다.
        ALERT_WAIT_MOVE                 = 802,                          // 보스와 전투 중에는 이동할 수 없습니다.
        ALERT_WAIT_OPEN                 = 803,                          // 보스와 전투 중에는 오픈할 수 없습니다.
        ALERT_WAIT_UPGRADE              = 804,                          // 보스와 전투 중에는 업그레이드할 수 없습니다.
        ALERT_FINISH_PURCHASE           = 805,                          // 구매를 완료하였습니다.
        ALERT_FINISH_RATE               = 806,                          // 평가해주셔서 감사합니다.\n열심히 업데이트하겠습니다.
        /// <summary>
        /// ALERT_SEND_GIFT and ALERT_ALREADY_GIFT return text with an [ID] token inside a color
        /// tag. Whatever shows them must substitute the token itself.
        /// </summary>
        ALERT_SEND_GIFT                 = 807,                          // (ID) 로 선물을 발송하였습니다.
        ALERT_ALREADY_GIFT              = 808,                          // (ID) 로 이미 선물을 발송하였습니다.
        ALERT_ALREADY_LOAD_DATA         = 809,                          // 이미 데이터를 로드하였습니다.
        ALERT_EMPTY_DATA                = 810,                          // 로드할 데이터가 없습니다.
        ALERT_ALREADY_MOVE_DATA         = 811,                          // 이미 데이터를 이동하였습니다.
        ALERT_LESS_STONE                = 812,                          // 파워스톤이 부족합니다.
        ALERT_LOW_LEVEL_EMBLE           = 813,                          // 현재 착용된 엠블럼 보다 낮은 레벨의 엠블럼은 착용할 수 없습니다.
        ALERT_BAG_MAX                   = 814,                          // 최고 레벨입니다.
        /// <summary>
        /// The leading quote marks in these two inline comments are not part of the returned text.
        /// The switches return plain strings with a newline escape splitting the two sentences.
        /// </summary>
        ALERT_YET                       = 815,                          // "준비 중입니다 ^^\n조금만 기다려 주세요.
        ALERT_EMPTY_VIDEO               = 816,                          // "준비된 동영상이 없습니다.\n조금만 기다려 주세요."

        // 90 - 단어
        WORD_UNLOCK                     = 900,                          // 잠금해제
        WORD_GET_2_5                    = 901,                          // 2~5개 획득
        WORD_GET_10                     = 902,                          // 10개 획득
        WORD_GET_110                    = 903,                          // 110개 획득

        // 100 - 캐시나이트 쿠폰
        CASH_COUPON_ASK_FIRST           = 1000,                         // 캐시나이트 랭킹전 아이디를 가지고 계시나요?
        CASH_COUPON_ALREADY             = 1001,                         // 이미 <color=#FF0000>캐시나이트 랭킹전 아이디</color>를 가지고 계시다면 
        CASH_COUPON_SEND_TO_ID          = 1002,                         // 해당 아이디로 선물을 발송합니다.
        CASH_COUPON_MAKE_TIP            = 1004,                         // 튜토리얼 시 위 아이콘을 터치해 아이디를 생성할 수 있습니다.
        /// <summary>
        /// The returned text reminds the user that the ID is case-sensitive. In both languages it
        /// wraps the ID name in a color tag.
        /// </summary>
        CASH_COUPON_CHECK_ID            = 1005,                         // 캐시나이트 랭킹전 아이디를 잘 확인해 주세요. (case sensitive)

        // 110 - 세팅
        SETTING_MOVEDATA                = 2000,                         // 데이터 이동
        SETTING_ACHIEVE                 = 2001,                         // 업적
        SETTING_RANKING                 = 2002,                         // 랭킹
        SETTING_LOADDATA                = 2003,                         // 데이터 적용
        SETTING_SOUND                   = 2004,                         // 사운드
        SETTING_MAIL                    = 2005,                         // 메일
        SETTING_SHARE                   = 2006,                         // 공유
        SETTING_FACEBOOK                = 2007,                         // 페이스 북

        /// <summary>
        /// The dialog texts for moving and loading data contain newline escapes that split the
        /// question from the parenthesized note.
        /// </summary>
        SETTING_TEXT_MOVEDATA           = 2008,                         // 다른 폰으로 데이터를 이동 하시겠습니까?\n(현재 폰 데이터는 초기화 됩니다.)
        SETTING_TEXT_LOADATA            = 2009,                         // 서버에 저장된 데이터를 불러오시겠습니까?\n(적용 후 게임이 재시작 됩니다.)
        SETTING_SUCCESS_LOADDATA        = 2010,                         // 데이터 적용 완료.\n 안정적인 게임을 위해 재시작 합니다.
        SETTING_SUCCESS_MOVEDATA        = 2011,                         // 데이터 이동 완료.

        // 120 - 평가
        RATE_TEXT_FIRST                 = 3000,                         // 축하합니다 새로운 의상을 획득하였습니다.\n작은 선물을 하나 준비하였습니다.
        RATE_TEXT_LAST                  = 3001,                         // 게임을 플레이해주셔서 감사합니다.\n소중한 평가로 많은 응원 부탁드립니다.

        // 130 - 팁
        TIP_ABILITY_RING                = 3500,                         // 오픈된 모든 반지의 능력은 중복 적용 됩니다.
        TIP_VIDEO_GOLD                  = 3501,                         // 10번째 강화 시도 시 5배의 보상을 획득합니다.

        // 140 - 에러메세지
        ERROR_COUPON_ALREADY            = 4000,                         // 해당 쿠폰은 한번만 사용 가능합니다.
        ERROR_COUPON_INVALID            = 4001,                         // 쿠폰이 유효하지 않습니다.
        ERROR_NO_EXIST                  = 4002,                         // 존재하지 않는 ID 입니다.
    };


/// <summary>
/// Six slots hold ability titles. Both Init methods fill indices 0 through 5, so after Init no slot
/// is null.
/// </summary>
public static string[] ABILITY_TITLE             = new string[6];
/// <summary>
/// Two hundred slots hold sword names, but each Init method fills only indices 0 through 17.
/// Indices 18 to 199 remain null unless set elsewhere, and any index of 200 or more throws
/// IndexOutOfRangeException.
/// </summary>
public static string[] SWORD_NAME                = new string[200]; 
/// <summary>
/// Ten emblem names. Both Init methods fill indices 0 through 9 in the same order, so an index
/// means the same emblem in either language.
/// </summary>
public static string[] EMBLEM_NAME               = new string[10]; 
/// <summary>
/// Twelve ring names. Both Init methods fill indices 0 through 11 with the same index-to-ring
/// order.
/// </summary>
public static string[] RING_NAME                 = new string[12]; 
/// <summary>
/// These four equipment description templates start empty and are overwritten by Init.
/// HELMET_DESCRIPTION uses both [P1] and [P2], while the other three use only [P1].
/// </summary>
public static string  HELMET_DESCRIPTION         = "";
public static string  ARMOR_DESCRIPTION          = "";
public static string  SHIELD_DESCRIPTION         = "";
public static string  WING_DESCRIPTION           = "";
/// <summary>
/// These emblem ability templates each contain one [P] token followed by a literal percent sign. If
/// a caller replaced [P] with 30, the text would read "+30%".
/// </summary>
public static string ABILITY_EMBLE_SUCCESS_GOLD  = "";
public static string ABILITY_EMBLE_FAIL_GOLD     = "";
public static string ABILITY_EMBLE_MONSTER_GOLD  = "";
/// <summary>
/// These ring ability templates also use a single [P]. In ABILITY_RING_GOLD and ABILITY_RING_SUPER,
/// the fixed 1% chance is literal text that [P] does not affect.
/// </summary>
public static string ABILITY_RING_ATTACK         = "";
public static string ABILITY_RING_CRITICAL       = "";
public static string ABILITY_RING_HP             = "";
public static string ABILITY_RING_GOLD           = "";
public static string ABILITY_RING_SUPER          = "";
public static string ABILITY_RING_SWORD          = "";




    /// <summary>
    /// Copies one language's strings into every static field and array slot listed above. Because
    /// those members are shared statics, one call serves the whole game. Calling it again rewrites
    /// the same values.
    /// </summary>
    public static void Init() {

        // Any system language other than Korean falls through to English, including
        // SystemLanguage.Unknown.
        if( SystemLanguage.Korean == Application.systemLanguage ) {
            Init_Korean();
            // Returning here keeps Init_English from running afterwards and overwriting the Korean
            // values just written.
            return;
        }

        // English is the default branch, reached for every non-Korean system language.
        Init_English();
    }

    /// <summary>
    /// This method is public, so it can be called directly to force Korean names and templates
    /// regardless of system language. GetRealtime still checks Application.systemLanguage on its
    /// own, so forcing Korean here does not change which switch GetRealtime uses.
    /// </summary>
    public static void Init_Korean() {
        // These indices match ABILITY_TITLE in Init_English one for one. Index 0 in one language
        // corresponds to index 0 in the other.
        ABILITY_TITLE[ 0 ] = "검 판매 보상";
        ABILITY_TITLE[ 1 ] = "검 실패 보상";
        ABILITY_TITLE[ 2 ] = "성공확률";
        ABILITY_TITLE[ 3 ] = "시작레벨";
        ABILITY_TITLE[ 4 ] = "공격력";
        ABILITY_TITLE[ 5 ] = "선물";

        // All nine ability templates are reassigned here. Init_English reassigns the same nine, so
        // calling either method fully replaces the other's values.
        ABILITY_EMBLE_SUCCESS_GOLD      = "검 판매 보상 +[P]%";
        ABILITY_EMBLE_FAIL_GOLD         = "검 실패 보상 +[P]%";
        ABILITY_EMBLE_MONSTER_GOLD      = "몬스터 골드 +[P]%";
        ABILITY_RING_ATTACK             = "공격력 +[P]%";
        ABILITY_RING_CRITICAL           = "치명타 +[P]%";
        ABILITY_RING_HP                 = "체력 +[P]%";
        // The 1% is fixed text describing the trigger chance. Only [P] marks the bonus amount.
        ABILITY_RING_GOLD               = "1% 확률로 몬스터 골드 +[P]% 추가 획득";
        ABILITY_RING_SUPER              = "1% 확률로 치명타 [P]% 만큼 추가 데미지";
        ABILITY_RING_SWORD              = "검 판매, 실패 보상 [P]% 증가";

        // 장비 아이템
        SWORD_NAME[ 0 ] = "나뭇가지";
        SWORD_NAME[ 1 ] = "Iron sword";
        SWORD_NAME[ 2 ] = "Heavy sword";
        SWORD_NAME[ 3 ] = "Flame sword";
        SWORD_NAME[ 4 ] = "Emerald sword";
        SWORD_NAME[ 5 ] = "Ice sword";
        SWORD_NAME[ 6 ] = "Royal sword";
        SWORD_NAME[ 7 ] = "Giant sword";
        SWORD_NAME[ 8 ] = "Assesin twin";
        SWORD_NAME[ 9 ] = "Titan sword";

        // Indices 10 to 17 are numbered sequentially from 1 to 8. The numbering is written into
        // each string and is not derived from the index.
        SWORD_NAME[ 10 ] = "Stick 1";
        SWORD_NAME[ 11 ] = "Stick 2";
        SWORD_NAME[ 12 ] = "Stick 3";
        SWORD_NAME[ 13 ] = "Stick 4";
        SWORD_NAME[ 14 ] = "Stick 5";
        SWORD_NAME[ 15 ] = "Stick 6";
        SWORD_NAME[ 16 ] = "Stick 7";
        SWORD_NAME[ 17 ] = "Stick 8";
        
        // 엠블럼
        EMBLEM_NAME[ 0 ] = "평화 엠블럼";
        EMBLEM_NAME[ 1 ] = "전사 엠블럼";
        EMBLEM_NAME[ 2 ] = "기사 엠블럼";
        EMBLEM_NAME[ 3 ] = "영웅 엠블럼";
        EMBLEM_NAME[ 4 ] = "약탈 엠블럼";
        EMBLEM_NAME[ 5 ] = "투사 엠블럼";
        EMBLEM_NAME[ 6 ] = "악마 엠블럼";
        EMBLEM_NAME[ 7 ] = "현자 엠블럼"; 
        EMBLEM_NAME[ 8 ] = "수호신 엠블럼"; 
        EMBLEM_NAME[ 9 ] = "타락 엠블럼"; 

        // 용사반지;
        RING_NAME[ 0 ] = "믿음 반지";
        RING_NAME[ 1 ] = "암흑 반지";
        RING_NAME[ 2 ] = "치유 반지";
        RING_NAME[ 3 ] = "약탈 반지";
        RING_NAME[ 4 ] = "한방 반지";
        RING_NAME[ 5 ] = "풍요 반지";
        RING_NAME[ 6 ] = "약속 반지";
        RING_NAME[ 7 ] = "혼돈 반지";
        RING_NAME[ 8 ] = "신비 반지";
        RING_NAME[ 9 ] = "행운 반지";
        RING_NAME[ 10 ] = "주술 반지";
        RING_NAME[ 11 ] = "보호 반지";

        // 2017-05-02 - 추가
        HELMET_DESCRIPTION              = "데미지의 [P1]% 만큼 체력을 흡수합니다. (성공확률 [P2]%)";

        // ARMOR_DESCRIPTION has no percent sign after [P1]. The value is shown as a flat amount.
        ARMOR_DESCRIPTION               = "체력 +[P1]";
        SHIELD_DESCRIPTION              = "몬스터의 공격을 [P1]% 확률로 회피합니다.";

        // WING_DESCRIPTION also places [P1] without a trailing percent sign.
        WING_DESCRIPTION                = "공격속도가 [P1] 만큼 증가합니다.";
    }

    /// <summary>
    /// Mirrors Init_Korean field by field and index by index. Both methods assign exactly the same
    /// set of members, so whichever runs last fully determines every static string, with no
    /// leftovers from the other language.
    /// </summary>
    public static void Init_English() {
        // These six titles share indices with the Korean ABILITY_TITLE entries at the same
        // positions.
        ABILITY_TITLE[ 0 ] = "SELL COIN BONUS";
        ABILITY_TITLE[ 1 ] = "FAIL COIN BONUS";
        ABILITY_TITLE[ 2 ] = "SUCCESS RATE";
        ABILITY_TITLE[ 3 ] = "START LEVEL";
        ABILITY_TITLE[ 4 ] = "MAKE COIN";
        ABILITY_TITLE[ 5 ] = "GIFT";
        
        // The same [P] placeholder convention is kept in English, so substitution code works the
        // same for both languages.
        ABILITY_EMBLE_SUCCESS_GOLD      = "Gold of selling sword +[P]%";
        ABILITY_EMBLE_FAIL_GOLD         = "Gold of failing sword +[P]%";
        ABILITY_EMBLE_MONSTER_GOLD      = "Monster gold +[P]%";
        ABILITY_RING_ATTACK             = "Attack +[P]%";
        ABILITY_RING_CRITICAL           = "Critical +[P]%";
        ABILITY_RING_HP                 = "HP +[P]%";
        // Here the phrase "by 1%" carries the fixed trigger chance, matching the literal 1% in the
        // Korean template.
        ABILITY_RING_GOLD               = "Monster gold +[P]% by 1%";
        ABILITY_RING_SUPER              = "More [P]% damage by 1%";
        ABILITY_RING_SWORD              = "Gold of selling and smashing sword +[P]%";

        // 장비 아이템
        SWORD_NAME[ 0 ] = "Normal sword";
        SWORD_NAME[ 1 ] = "Iron sword";
        SWORD_NAME[ 2 ] = "Heavy sword";
        SWORD_NAME[ 3 ] = "Flame sword";
        SWORD_NAME[ 4 ] = "Emerald sword";
        SWORD_NAME[ 5 ] = "Ice sword";
        SWORD_NAME[ 6 ] = "Royal sword";
        SWORD_NAME[ 7 ] = "Giant sword";
        SWORD_NAME[ 8 ] = "Assesin twin";
        SWORD_NAME[ 9 ] = "Titan sword";

        SWORD_NAME[ 10 ] = "Stick 1";
        SWORD_NAME[ 11 ] = "Stick 2";
        SWORD_NAME[ 12 ] = "Stick 3";
        SWORD_NAME[ 13 ] = "Stick 4";
        SWORD_NAME[ 14 ] = "Stick 5";
        SWORD_NAME[ 15 ] = "Stick 6";
        SWORD_NAME[ 16 ] = "Stick 7";
        SWORD_NAME[ 17 ] = "Stick 8";

        // 엠블럼
        EMBLEM_NAME[ 0 ] = "Peace Emblem";
        EMBLEM_NAME[ 1 ] = "Warrior Emblem";
        EMBLEM_NAME[ 2 ] = "Knight Emblem";
        EMBLEM_NAME[ 3 ] = "Hero Emblem";
        EMBLEM_NAME[ 4 ] = "Plunder Emblem";
        EMBLEM_NAME[ 5 ] = "Fighter Emblem";
        EMBLEM_NAME[ 6 ] = "Devil Emblem";
        EMBLEM_NAME[ 7 ] = "Wise Emblem"; 
        EMBLEM_NAME[ 8 ] = "Guardian Emblem"; 
        EMBLEM_NAME[ 9 ] = "Corrupt Emblem"; 

        // 용사반지
        RING_NAME[ 0 ] = "Faith Ring";
        RING_NAME[ 1 ] = "Dark Ring";
        RING_NAME[ 2 ] = "Heal Ring";
        RING_NAME[ 3 ] = "Plunder Ring";
        RING_NAME[ 4 ] = "Oneshot Ring";
        RING_NAME[ 5 ] = "Rich Ring";
        RING_NAME[ 6 ] = "Promise Ring";
        RING_NAME[ 7 ] = "Chaos Ring";
        RING_NAME[ 8 ] = "Mystery Ring";
        RING_NAME[ 9 ] = "Fortune Ring";
        RING_NAME[ 10 ] = "Spell Ring";
        RING_NAME[ 11 ] = "Protect Ring";

        // 2017-05-02 - 추가
        HELMET_DESCRIPTION              = "Change damage's [P1]% to HP. (success [P2]%)";

        ARMOR_DESCRIPTION               = "HP +[P1]";
        SHIELD_DESCRIPTION              = "Avoid monster's attack by [P1]%.";

        // Like the Korean text, this places [P1] with no percent sign.
        WING_DESCRIPTION                = "Attack speed increase [P1].";
    }

    /// <summary>
    /// Resolves a tag to its Korean text through a switch of direct returns. No state is read or
    /// written, so it does not depend on Init having run. The method is public and can be called
    /// directly to get Korean text whatever the system language.
    /// </summary>
    public static string GetRealtime_Korean( REALTIME nTag ) {

        switch ( nTag ) {
            // 10
            case REALTIME.WORD_MAKE             : return "강화";                                     
            case REALTIME.WORD_START            : return "시작";                                      
            case REALTIME.WORD_FIELD            : return "사냥터";
            case REALTIME.WORD_OK               : return "확인"; 
            case REALTIME.WORD_YES              : return "예"; 
            case REALTIME.WORD_NO               : return "아니오"; 
            case REALTIME.WORD_SEND             : return "보내기";
            case REALTIME.WORD_SELL             : return "판매";
            case REALTIME.WORD_EQUIP            : return "착용";
            case REALTIME.WORD_FAIL             : return "실패";
            case REALTIME.WORD_BEST_RECORD      : return "최고 기록";
            case REALTIME.WORD_REWARD           : return "보상";
            case REALTIME.WORD_ATTACK           : return "공격력";
            case REALTIME.WORD_ATTACK_SPD       : return "공격속도";
            case REALTIME.WORD_HP               : return "체력";
            case REALTIME.WORD_CRITICAL         : return "치명타";
            case REALTIME.WORD_CRITICAL_RATE    : return "치명타 확률";
            case REALTIME.WORD_SUCCESS_RATE     : return "성공확률";
            case REALTIME.WORD_ENHANCE_LEVEL    : return "강화레벨";
            case REALTIME.WORD_SUCCESS          : return "성공";
            case REALTIME.WORD_DOWNLOAD         : return "다운로드";
            // In Korean this tag returns the same text as WORD_ATTACK_SPD. They remain separate
            // cases, so either can change alone.
            case REALTIME.WORD_SKILL_SPEED      : return "공격속도";
            case REALTIME.WORD_SKILL_COIN       : return "금화";
            case REALTIME.WORD_SKILL_ITEM       : return "아이템";
            case REALTIME.WORD_CALL_BOSS        : return "보스소환";
            case REALTIME.WORD_MAKEID           : return "만들기";
            case REALTIME.WORD_GIFT             : return "선물";
            case REALTIME.WORD_MODIFY           : return "수정";
            case REALTIME.WORD_GET              : return "받기";
            case REALTIME.WORD_MISSION          : return "미션";
            case REALTIME.WORD_NEXT_MONSTER     : return "다음 몬스터";
            case REALTIME.WORD_USE              : return "사용";
            case REALTIME.WORD_GET_X10          : return "10개 획득";
            case REALTIME.WORD_GET_X100         : return "100개 획득";
            case REALTIME.WORD_UPGRADE          : return "업그레이드";
            case REALTIME.WORD_EHCHANCE         : return "강화";
            case REALTIME.WORD_EQUIP_FOCUS      : return "착용 중";
            case REALTIME.WORD_ACQUIRE          : return "획득";
            case REALTIME.WORD_EXCHANGE         : return "교환";

            // 200
            case REALTIME.TEXT_SKILL_SELL       : return "판매 보상이 5분동안 5배 증가합니다.";
            case REALTIME.TEXT_SKILL_FAIL       : return "실패 보상이 5분동안 5배 증가합니다.";
            case REALTIME.TEXT_ASK_START_ENHANCE     : return "강화를 시작할 검을 선택하세요.";
            case REALTIME.TEXT_ASK_CONTINUE     : return "강화를 계속할까요?";
            case REALTIME.TEXT_SKILL_SPEED      : return "공격 속도가 10분동안 2배 증가합니다.";
            case REALTIME.TEXT_SKILL_COIN       : return "획득하는 골드가 10분동안 2배 증가합니다.";
            case REALTIME.TEXT_SKILL_WEAPON     : return "획득하는 아이템이 10분동안 2배 증가합니다.";
            // TEXT_COUPON_TIP and TEXT_WEAPON_TIP appear only here and in the English switch,
            // since the enum lines carry no inline text for them.
            case REALTIME.TEXT_COUPON_TIP       : return "즐거움이 2배!! 캐시나이트 아이템도 획득해 보세요.";
            // The color tag wraps only the plus-level list. The rest of the sentence keeps the
            // component's own color.
            case REALTIME.TEXT_WEAPON_TIP       : return "각 장비가<color=#00faff>+5,+10,+15,+20,+25,+30</color> 일 때 코스튬이 변경됩니다.";

            // 300
            case REALTIME.TITLE_WEAPON          : return "장비 보관함";
            case REALTIME.TITLE_SHOP            : return "상점";
            case REALTIME.TITLE_GIFT_BOX        : return "선물 상자";
            case REALTIME.TITLE_EMBLEM          : return "엠블럼";
            case REALTIME.TITLE_RING            : return "용사반지";

            // 400
            case REALTIME.SHOP_EVENT_RETRY      : return "이벤트1. 쉽게 강화하자";
            // The newline escape makes these shop labels two lines high in both languages.
            case REALTIME.SHOP_VIDEO_SKIP_RETRY : return "재도전\n비디오 스킵";
            case REALTIME.SHOP_TIP_EVENT_RETRY  : return "검 강화 실패 시 비디오 광고 없이 재도전을 합니다.";
            case REALTIME.SHOP_EVENT_JUMP       : return "이벤트2. 쉽게 강화하자";
            case REALTIME.SHOP_VIDEO_SKIP_JUMP  : return "점프 시작\n비디오 스킵";
            case REALTIME.SHOP_TIP_EVENT_JUMP   : return "검 강화 시작 시 비디오 광고 없이 점프 시작 합니다.";
            case REALTIME.SHOP_FREE_POP         : return "무료 코인 항아리";
            case REALTIME.SHOP_COIN_POP         : return "코인 항아리";
            case REALTIME.SHOP_RUBY_POP         : return "루비 항아리"; 
            case REALTIME.SHOP_RUBY_BIG_BOX     : return "루비 보물 상자";

            // 500
            case REALTIME.MESSAGE_UPGRADE_ATTACK            : return "공격력을 강화합니다.";
            case REALTIME.MESSAGE_UPGRADE_CRITICAL          : return "치명타를 강화합니다.";
            case REALTIME.MESSAGE_UPGRADE_CRITICAL_RATE         : return "치명타 확률을 상승시킵니다.";
            case REALTIME.MESSAGE_UPGRADE_ATTACK_SPEED      : return "공격속도를 강화합니다.";
            case REALTIME.MESSAGE_UPGRADE_HP            : return "체력을 강화합니다.";
            case REALTIME.MESSAGE_UPGRADE_ITEM_LEVEL        : return "획득 아이템 기본 레벨이 상승합니다.";
            case REALTIME.MESSAGE_UPGRADE_ITEM_MAKE_X2      : return "조합 시 일정 확률로 2 레벨씩 상승합니다.";
            case REALTIME.MESSAGE_UPGRADE_ITEM_MAKE_X3      : return "조합 시 일정 확률로 3 레벨씩 상승합니다.";
            case REALTIME.MESSAGE_UPGRADE_ITEM_GET_X2       : return "일정 확률로 아이템을 2 개씩 획득 합니다.";
            case REALTIME.MESSAGE_UPGRADE_ITEM_GET_X3       : return "일정 확률로 아이템을 3 개씩 획득 합니다."; 

            case REALTIME.MESSAGE_FIRST_FILED       : return "사냥터에서는 몬스터에게 골드와 아이템을 획득합니다.";
            case REALTIME.MESSAGE_INPUT_COUPON      : return "탭하여 쿠폰 번호를 입력하세요.";
            case REALTIME.MESSAGE_TAP_HERE          : return "터치하세요.";
            // The escaped quotes put literal double quotes around the [ID] token inside the color
            // tag, so the substituted ID appears quoted and colored.
            case REALTIME.MESSAGE_SEND_GIFT         : return "<color=#00FFE4>\"[ID]\"</color> 로 선물을 발송합니다.";
            case REALTIME.MESSAGE_GAME_OFF          : return "게임을 종료합니다.";

            case REALTIME.MESSAGE_BAG_UPGRADE       : return "가방 크기를 확장합니다.";
            case REALTIME.MESSAGE_EXCLUDE_TAX       : return "부가세 별도";
            
            // 700
            case REALTIME.NAME_UPGRADE_ITEM         : return "아이템";
            case REALTIME.NAME_UPGRADE_STEPx2        : return "2단 조합";
            case REALTIME.NAME_UPGRADE_STEPx3        : return "3단 조합";
            case REALTIME.NAME_UPGRADE_GETx2         : return "획득 확률";
            case REALTIME.NAME_UPGRADE_GETx3         : return "2배 획득";

            // 800
            case REALTIME.ALERT_LESS_COIN           : return "코인이 부족합니다.";
            case REALTIME.ALERT_LESS_CASH           : return "보석이 부족합니다.";
            case REALTIME.ALERT_WAIT_MOVE           : return "보스와 전투 중에는 이동 할 수 없습니다.";
            case REALTIME.ALERT_WAIT_OPEN           : return "보스와 전투 중에는 오픈 할 수 없습니다.";
            case REALTIME.ALERT_WAIT_UPGRADE        : return "보스와 전투 중에는 강화 할 수 없습니다.";
            case REALTIME.ALERT_FINISH_PURCHASE     : return "구매완료.";
            case REALTIME.ALERT_FINISH_RATE         : return "평가해주셔서 감사합니다.\n열심히 업데이트 하겠습니다 ^^.";
            // Both gift alerts color the [ID] token with the same color code. The English switch
            // uses that code for the same two tags.
            case REALTIME.ALERT_SEND_GIFT           : return "<color=#9BFF00>[ID]</color> 로 선물을 발송하였습니다.";
            case REALTIME.ALERT_ALREADY_GIFT        : return "<color=#9BFF00>[ID]</color> 로 이미 선물을 발송하였습니다";
            case REALTIME.ALERT_ALREADY_LOAD_DATA   : return "이미 데이터를 로드하였습니다.";
            case REALTIME.ALERT_EMPTY_DATA          : return "로드할 데이터가 없습니다.";
            case REALTIME.ALERT_ALREADY_MOVE_DATA   : return "이미 데이터를 이동하였습니다.";
            case REALTIME.ALERT_LESS_STONE          : return "파워스톤이 부족합니다.";

            case REALTIME.ALERT_LOW_LEVEL_EMBLE     : return "현재 착용된 엠블럼 보다 낮은 레벨의 엠블럼은 착용이 불가능합니다.";
            case REALTIME.ALERT_BAG_MAX             : return "최고 레벨 입니다.";
            case REALTIME.ALERT_YET                 : return "준비 중입니다 ^^\n조금만 기다려 주세요.";
            case REALTIME.ALERT_EMPTY_VIDEO         : return "준비된 동영상이 없습니다.\n조금만 기다려 주세요.^^";

            // 900
            case REALTIME.WORD_UNLOCK               : return "잠금해제";
            case REALTIME.WORD_GET_2_5              : return "2~5개 획득";
            case REALTIME.WORD_GET_10               : return "10개 획득";
            case REALTIME.WORD_GET_110              : return "110개 획득";

            // 1000 - 캐시나이트 쿠폰
            case REALTIME.CASH_COUPON_ASK_FIRST     : return "캐시나이트 랭킹전 아이디를 가지고 계시나요?";
            case REALTIME.CASH_COUPON_ALREADY       : return "이미 <color=#9BFF00>캐시나이트 랭킹전 아이디</color>를 가지고 계시다면.";
            case REALTIME.CASH_COUPON_SEND_TO_ID    : return "해당 아이디로 선물을 발송합니다.";
            case REALTIME.CASH_COUPON_MAKE_TIP      : return "랭킹전 아이디는 캐시나이트 설치 후 튜토리얼 진행 시 위 아이콘을 터치하여 만드실 수 있습니다.";
            // The parenthetical reminds the user that the ID is case-sensitive.
            case REALTIME.CASH_COUPON_CHECK_ID      : return "<color=#9BFF00>캐시나이트 랭킹전 아이디</color>가 정확한지 확인해 주세요. ( 대소문자 구분 )";

            // 2000 - 설정
            case REALTIME.SETTING_MOVEDATA          : return "데이터 이동";
            case REALTIME.SETTING_ACHIEVE           : return "업적";
            case REALTIME.SETTING_RANKING           : return "랭킹";
            case REALTIME.SETTING_LOADDATA          : return "데이터 적용";
            case REALTIME.SETTING_SOUND             : return "사운드";
            case REALTIME.SETTING_MAIL              : return "문의";
            case REALTIME.SETTING_SHARE             : return "친구와 함께";
            case REALTIME.SETTING_FACEBOOK          : return "페이스북";
            // The newline escape splits the question from the parenthesized reset warning.
            case REALTIME.SETTING_TEXT_MOVEDATA     : return "다른 폰으로 데이터를 이동 하시겠습니까?\n(현재 폰 데이터는 초기화 됩니다.)";
            case REALTIME.SETTING_TEXT_LOADATA      : return "서버에 저장된 데이터를 불러오시겠습니까?\n(적용 후 게임이 재시작 됩니다.)";
            case REALTIME.SETTING_SUCCESS_LOADDATA  : return "데이터 적용 완료.\n안정적인 게임을 위해 재시작 합니다.";
            case REALTIME.SETTING_SUCCESS_MOVEDATA  : return "데이터 이동 완료.";

            // 3000 - 평가
            case REALTIME.RATE_TEXT_FIRST           : return "축하드립니다 ~!!\n새로운 코스튬을 획득하셨답니다.\n작은 선물을 하나 준비하였답니다.";
            case REALTIME.RATE_TEXT_LAST            : return "게임을 플레이 해주셔서 감사합니다.\n소중한 평가로 많은 응원 부탁드립니다.";

            // 3500 - 팁
            case REALTIME.TIP_ABILITY_RING          : return "오픈된 모든 반지의 능력은 중복 적용됩니다.";
            case REALTIME.TIP_VIDEO_GOLD            : return "10번째는 5배의 보상을 획득합니다.";
        
            // 4000 - 에러메세지
            case REALTIME.ERROR_COUPON_ALREADY   : return "해당 쿠폰은 한번만 사용할 수 있습니다.";
            case REALTIME.ERROR_COUPON_INVALID   : return "유효하지 않은 쿠폰입니다.";
            case REALTIME.ERROR_NO_EXIST            : return "존재하지 않는 ID 입니다.";
            
        }

        // Reached only by a value with no case above, such as (REALTIME)1003 or any other int cast
        // to REALTIME that matches no member. Callers get an empty string rather than null or an
        // exception.
        return "";
    }

    /// <summary>
    /// English counterpart of GetRealtime_Korean with the same shape. Every case returns directly,
    /// and unmatched values fall through to the empty string. It reads no fields, so it works
    /// before Init.
    /// </summary>
    public static string GetRealtime_English( REALTIME nTag ) {
        switch ( nTag ) {
            // 10
            case REALTIME.WORD_MAKE             : return "ENHANCE";
            case REALTIME.WORD_START            : return "START";
            // The English labels are independent of the Korean ones. For example, WORD_FIELD
            // returns a battle label here, so edits to one switch do not carry over to the other.
            case REALTIME.WORD_FIELD            : return "BATTLE";
            case REALTIME.WORD_OK               : return "OK"; 
            case REALTIME.WORD_YES              : return "YES"; 
            case REALTIME.WORD_NO               : return "NO"; 
            case REALTIME.WORD_SEND             : return "SEND";
            case REALTIME.WORD_SELL             : return "SELL"; 
            case REALTIME.WORD_EQUIP            : return "EQUIP";
            case REALTIME.WORD_FAIL             : return "FAIL";
            case REALTIME.WORD_BEST_RECORD      : return "BEST RECORD";
            case REALTIME.WORD_REWARD           : return "REWARD";
            case REALTIME.WORD_ATTACK           : return "DAMAGE";
            case REALTIME.WORD_ATTACK_SPD       : return "A-SPEED";
            case REALTIME.WORD_HP               : return "HP";
            case REALTIME.WORD_CRITICAL         : return "CRITICAL";
            case REALTIME.WORD_CRITICAL_RATE    : return "C-RATE";
            case REALTIME.WORD_SUCCESS_RATE     : return "SUCCESS";
            case REALTIME.WORD_ENHANCE_LEVEL    : return "ENHANCE";
            case REALTIME.WORD_SUCCESS          : return "SUCCESS";
            case REALTIME.WORD_DOWNLOAD         : return "DOWNLOAD";
            case REALTIME.WORD_SKILL_SPEED      : return "SPEED";
            case REALTIME.WORD_SKILL_COIN       : return "COIN";
            case REALTIME.WORD_SKILL_ITEM       : return "ITEM";
            case REALTIME.WORD_CALL_BOSS        : return "BOSS";
            case REALTIME.WORD_MAKEID           : return "MAKE";
            case REALTIME.WORD_GIFT             : return "GIFT";
            case REALTIME.WORD_MODIFY           : return "Modify";
            case REALTIME.WORD_GET              : return "GET";
            case REALTIME.WORD_MISSION          : return "MISSION";
            case REALTIME.WORD_NEXT_MONSTER     : return "NEXT MONSTER";
            case REALTIME.WORD_USE              : return "USE";
            case REALTIME.WORD_GET_X10          : return "GET X 10";
            case REALTIME.WORD_GET_X100         : return "GET X 100";
            case REALTIME.WORD_UPGRADE          : return "UPGRADE";
            case REALTIME.WORD_EHCHANCE         : return "ENHANCE";
            case REALTIME.WORD_EQUIP_FOCUS      : return "OFF";
            case REALTIME.WORD_ACQUIRE          : return "ACQUIRE";
            case REALTIME.WORD_EXCHANGE         : return "EXCHANGE";

            // 200
            case REALTIME.TEXT_SKILL_SELL       : return "Sell reward increase by 5 times during 5 min.";
            case REALTIME.TEXT_SKILL_FAIL       : return "Fail reward increase by 5 times during 5 min.";
            case REALTIME.TEXT_ASK_START_ENHANCE     : return "Select sword to start with.";
            case REALTIME.TEXT_ASK_CONTINUE     : return "Try to continue?";
            case REALTIME.TEXT_SKILL_SPEED      : return "Attack speed increase by 2 times during 10 min.";
            case REALTIME.TEXT_SKILL_COIN       : return "Gold getting from monster increase by 2 times during 10 min.";
            case REALTIME.TEXT_SKILL_WEAPON     : return "Item getting from monster increase by 2 times during 10 min.";
            case REALTIME.TEXT_COUPON_TIP       : return "More fun !! Let's get cashknight gems too.";
            // Same rich-text color tag and plus-level list as the Korean text. Only the
            // surrounding sentence differs.
            case REALTIME.TEXT_WEAPON_TIP       : return "Costume will be change at <color=#00faff>+5,+10,+15,+20,+25,+30</color> of each part.";

            // 300
            case REALTIME.TITLE_WEAPON          : return "Inventory";
            case REALTIME.TITLE_SHOP            : return "SHOP";
            case REALTIME.TITLE_GIFT_BOX        : return "GIFT BOX";
            case REALTIME.TITLE_EMBLEM          : return "Emblem";
            case REALTIME.TITLE_RING            : return "Knight's ring";

            // 400
            case REALTIME.SHOP_EVENT_RETRY      : return "1. EASY TO RETRY !!";
            // The label and the parenthesized mode are split onto two lines by the newline escape.
            case REALTIME.SHOP_VIDEO_SKIP_RETRY : return "SKIP VIDEO\n( RETRY )";
            case REALTIME.SHOP_TIP_EVENT_RETRY  : return "You can retry without video play\nduring enhancing sword.";
            case REALTIME.SHOP_EVENT_JUMP       : return "2. EASY TO JUMP !!";
            case REALTIME.SHOP_VIDEO_SKIP_JUMP  : return "SKIP VIDEO\n( JUMP )";
            case REALTIME.SHOP_TIP_EVENT_JUMP   : return "You can jump start without video play\nduring enhancing sword.";
            case REALTIME.SHOP_FREE_POP         : return "Free !! Pot of coins";
            case REALTIME.SHOP_COIN_POP         : return "Pot of coins";
            case REALTIME.SHOP_RUBY_POP         : return "Pot of Rubies"; 
            case REALTIME.SHOP_RUBY_BIG_BOX     : return "Treasure box of Rubies";

            // 500
            case REALTIME.MESSAGE_UPGRADE_ATTACK            : return "Upgrade attack.";
            case REALTIME.MESSAGE_UPGRADE_CRITICAL          : return "Upgrade critical.";
            case REALTIME.MESSAGE_UPGRADE_CRITICAL_RATE     : return "Upgrade critical rate.";
            case REALTIME.MESSAGE_UPGRADE_ATTACK_SPEED      : return "Upgrade attack speed.";
            case REALTIME.MESSAGE_UPGRADE_HP                : return "Upgrade hp.";
            case REALTIME.MESSAGE_UPGRADE_ITEM_LEVEL        : return "Upgrade getting item level.";
            case REALTIME.MESSAGE_UPGRADE_ITEM_MAKE_X2      : return "Increase Lv.2 during merging item by this rate.";
            case REALTIME.MESSAGE_UPGRADE_ITEM_MAKE_X3      : return "Increase Lv.3 level during merging item by this rate.";
            case REALTIME.MESSAGE_UPGRADE_ITEM_GET_X2       : return "Get items 2 times by this rate.";
            case REALTIME.MESSAGE_UPGRADE_ITEM_GET_X3       : return "Get items 3 times by this rate."; 
            case REALTIME.MESSAGE_FIRST_FILED               : return "You can get golds and items automatically in this field.";
            case REALTIME.MESSAGE_INPUT_COUPON              : return "Input coupon after tapping.";
            case REALTIME.MESSAGE_TAP_HERE                  : return "Please tap here.";
            // The [ID] token sits inside escaped quotes and a color tag, as in the Korean switch.
            case REALTIME.MESSAGE_SEND_GIFT                 : return "SEND GIFT to  <color=#00FFE4>\"[ID]\"</color>";
            case REALTIME.MESSAGE_GAME_OFF                  : return "Do you want to finish?";
            
            case REALTIME.MESSAGE_BAG_UPGRADE               : return "Increase bag size.";
            case REALTIME.MESSAGE_EXCLUDE_TAX               : return "Tax separated";

            // 700
            case REALTIME.NAME_UPGRADE_ITEM         : return "ITEM";
            case REALTIME.NAME_UPGRADE_STEPx2       : return "MERGE x2";
            case REALTIME.NAME_UPGRADE_STEPx3       : return "MERGE x3";
            case REALTIME.NAME_UPGRADE_GETx2        : return "GET RATE";
            case REALTIME.NAME_UPGRADE_GETx3        : return "GET x2";

            // 800
            case REALTIME.ALERT_LESS_COIN           : return "Need more coin.";
            case REALTIME.ALERT_LESS_CASH           : return "Need more ruby.";
            case REALTIME.ALERT_WAIT_MOVE           : return "You can move after finishing to battle with boss.";
            case REALTIME.ALERT_WAIT_OPEN           : return "You can open it after finishing to battle with boss.";
            case REALTIME.ALERT_WAIT_UPGRADE        : return "You can upgrade after finishing to battle with boss.";
            case REALTIME.ALERT_FINISH_PURCHASE     : return "SUCCCESS";
            case REALTIME.ALERT_FINISH_RATE         : return "Thank you for your rate.\nWe do the best to you ^^.";
            // Both gift alerts color [ID] with the same color code as the Korean switch.
            case REALTIME.ALERT_SEND_GIFT           : return "Send successfully this gift to <color=#9BFF00>[ID]</color>.";
            case REALTIME.ALERT_ALREADY_GIFT        : return "<color=#9BFF00>[ID]</color> have already got this gift.";
            case REALTIME.ALERT_ALREADY_LOAD_DATA   : return "You've already loaded your data.";
            case REALTIME.ALERT_EMPTY_DATA          : return "There is no data to load.";
            case REALTIME.ALERT_ALREADY_MOVE_DATA   : return "You've already moved data.";
            case REALTIME.ALERT_LESS_STONE          : return "Need more power stone.";

            case REALTIME.ALERT_LOW_LEVEL_EMBLE     : return "Emblem is lower than focusing emblem can't be selected.";
            case REALTIME.ALERT_BAG_MAX             : return "Max Level.";
            case REALTIME.ALERT_YET                 : return "We are preparing now ^^\nPlease wait.";
            case REALTIME.ALERT_EMPTY_VIDEO         : return "Have no ready video.\nPlease wait.^^";

            // 900
            case REALTIME.WORD_UNLOCK               : return "UNLOCK";
            case REALTIME.WORD_GET_2_5              : return "GET X 2~5";
            case REALTIME.WORD_GET_10               : return "GET X 10";
            case REALTIME.WORD_GET_110              : return "GET X 110";

            // 1000 - 캐시나이트 쿠폰
            case REALTIME.CASH_COUPON_ASK_FIRST     : return "Do you have a CASHKNIGHT's ranking ID?";
            // Unlike the Korean text for this tag, the English one already includes the
            // case-sensitivity note.
            case REALTIME.CASH_COUPON_ALREADY       : return "If you already have a <color=#9BFF00>CASHKNIGHT' ranking ID</color>. ( case sensitive )";
            case REALTIME.CASH_COUPON_SEND_TO_ID    : return "We will send gift to the ID.";
            case REALTIME.CASH_COUPON_MAKE_TIP      : return "You can make Cashknight' ranking ID by\ntapping the icon during tutorial in cashknight.";
            case REALTIME.CASH_COUPON_CHECK_ID      : return "Please check your <color=#9BFF00>CASHKNIGHT's rankig ID</color> is correct ( case sensitive )";

            // 2000 - 설정
            case REALTIME.SETTING_MOVEDATA          : return "MOVE DATA";
            case REALTIME.SETTING_ACHIEVE           : return "ACHIEVE";
            case REALTIME.SETTING_RANKING           : return "RANKING";
            case REALTIME.SETTING_LOADDATA          : return "LOAD DATA";
            case REALTIME.SETTING_SOUND             : return "SOUND";
            case REALTIME.SETTING_MAIL              : return "MAIL";
            case REALTIME.SETTING_SHARE             : return "SHARE";
            case REALTIME.SETTING_FACEBOOK          : return "FACEBOOK";
            // The newline escapes break this question into three lines, with the reset warning on
            // the last line.
            case REALTIME.SETTING_TEXT_MOVEDATA     : return "Do you want to move data\nto other phone?\n(now phone will be reset )";
            case REALTIME.SETTING_TEXT_LOADATA      : return "Do you want to load your data from server?\n(If you success to load data, game will be restarted)";
            case REALTIME.SETTING_SUCCESS_LOADDATA  : return "Success to load data\nIt will be restarted game to play safely.";
            case REALTIME.SETTING_SUCCESS_MOVEDATA  : return "Success to move data";

            // 3000 - - 평가
            case REALTIME.RATE_TEXT_FIRST           : return "Congraturation ~!!\nYou have a new costume\nWe are preparing gifts for you.";
            case REALTIME.RATE_TEXT_LAST            : return "Thank you for playing our game.\nWolud you please review our game?";

            // 3500 - 팁
            case REALTIME.TIP_ABILITY_RING          : return "All ability of opened rings are applied duplicately.";
            case REALTIME.TIP_VIDEO_GOLD            : return "Get reward 5 times at 10 th";

            // 4000 - 에러메세지
            case REALTIME.ERROR_COUPON_ALREADY   : return "The coupon is already used.";
            case REALTIME.ERROR_COUPON_INVALID   : return "The coupon is invalid.";
            case REALTIME.ERROR_NO_EXIST            : return "The ID doesn't exist.";
        }

        // Unmatched tags yield an empty string here, exactly as in the Korean switch.
        return "";
    }

    /// <summary>
    /// Picks the switch on every call by re-reading Application.systemLanguage. Nothing is cached
    /// and no field set by Init is used. Korean maps to GetRealtime_Korean and every other language
    /// to GetRealtime_English, using the same test as Init, so the two paths agree as long as the
    /// system language is unchanged.
    /// </summary>
    public static string GetRealtime( REALTIME nTag ) {
        // This is the same comparison as in Init, so the REALTIME texts and the static names come
        // out in one language unless Init_Korean or Init_English is called directly.
        if( SystemLanguage.Korean == Application.systemLanguage ) {
            return GetRealtime_Korean( nTag );
        }
        // Every non-Korean system language gets English text, matching the default branch in Init.
        return GetRealtime_English( nTag );
    }
}
