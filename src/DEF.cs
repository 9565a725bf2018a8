/*
 * Keeps the game's player state in static fields and turns it into one saved string and back. Init
 * fills the key array of EncryptedPlayerPrefs and sets the -1 defaults. SAVE then writes every
 * field in a fixed order as text followed by '+', under the key "gSaveExcalibur". LOAD reads that
 * string back by position in the same order, so the two field lists must always change together.
 * USE_GOLD, USE_JEWEL and USE_STONE change the BigInteger balances and keep running spend totals,
 * which are saved too. GetMoneyText formats a BigInteger with thousands commas, and DEBUG and
 * ERROR forward to Unity's log.
 */
using UnityEngine;
using System.Text;
using ScottGarland;

public class DEF
{
    public const string SERVER = "https://game-server.example/";

    /// <summary>
    /// Levels for the four bags, saved and loaded right after the bag arrays. Init does not set
    /// them, so they start at 0.
    /// </summary>
    public static int ITEM_HELMET_BAG_LEVEL;
    public static int ITEM_ARMOR_BAG_LEVEL;
    public static int ITEM_SHIELD_BAG_LEVEL;
    public static int ITEM_WING_BAG_LEVEL;

    public static int VIDEO_FREEGOLD_COUNT = 0;
    public static int VIDEO_FREEGOLD_TIME = 0;

    /// <summary>
    /// Running spend totals. USE_GOLD and USE_STONE add the size of each negative amount to
    /// USE_TOTAL_GOLD, and USE_JEWEL adds it to USE_TOTAL_CASH. For example, USE_GOLD(-300) raises
    /// USE_TOTAL_GOLD by 300, while a gain leaves both totals unchanged.
    /// </summary>
    public static long USE_TOTAL_GOLD = 0;
    public static long USE_TOTAL_CASH = 0;

    /// <summary>
    /// GetMoneyText sets this to the last value it formatted; nothing else in this class reads it.
    /// </summary>
    public static BigInteger gTempOffsetValue;


    #region CSV을 쓰기 전에 쓰던 데이터 관련

    /// <summary>
    /// Six entries each. DEF_Balance indexes UPGRADE_LEVEL with a SORT value cast to int, and SORT
    /// has six members. These lengths also fix how many fields SAVE writes and LOAD reads.
    /// </summary>
    public static int[] UPGRADE_LEVEL = new int[6];
    public static int[] UPGRADE_LEVEL_FIELD = new int[6];
    public static int[] UPGRADE_LEVEL_COSTUME = new int[6];

    public static int BEST_SWORD = 0;
    public static int BEST_HELMET = 0;
    public static int BEST_ARMOR = 0;
    public static int BEST_SHIELD = 0;
    public static int BEST_WING = 0;
    public static int MONSTER = -1;

    /// <summary>
    /// Held as a BigInteger so the balance can pass the long range. Within this class only USE_GOLD
    /// and LOAD change it. LOAD builds it from the saved decimal text.
    /// </summary>
    public static BigInteger gGOLD = new BigInteger("0");

    public static BigInteger GOLD
    {
        get { return gGOLD; }
    }

    /// <summary>
    /// Adds nCount to gold, so a negative nCount spends it. A spend is counted in USE_TOTAL_GOLD,
    /// not USE_TOTAL_CASH. BigInteger.ToInt64 needs nCount to fit in a long even when the balance
    /// does not.
    /// </summary>
    public static void USE_GOLD(BigInteger nCount)
    {
        gGOLD += nCount;

        if (nCount < 0)
        {
            USE_TOTAL_GOLD -= BigInteger.ToInt64(nCount);
        }
    }

    public static BigInteger gJEWEL = new BigInteger("0");
    public static BigInteger JEWEL
    {
        get { return gJEWEL; }
    }

    /// <summary>
    /// Adds nCount to jewels; a negative nCount spends them and is counted in USE_TOTAL_CASH.
    /// </summary>
    public static void USE_JEWEL(BigInteger nCount)
    {
        gJEWEL += nCount;

        if (nCount < 0)
        {
            USE_TOTAL_CASH -= BigInteger.ToInt64(nCount);
        }
    }

    /// <summary>
    /// Four bags of 500 slots each. Init sets every slot to -1. SAVE writes all 2000 slots, so they
    /// make up most of the saved string.
    /// </summary>
    public static int[] ITEM_HELMET_BAG = new int[500];
    public static int[] ITEM_ARMOR_BAG = new int[500];
    public static int[] ITEM_SHIELD_BAG = new int[500];
    public static int[] ITEM_WING_BAG = new int[500];

    public static int MISSION_FAIL_LEVEL = 0;
    public static int MISSION_FAIL_COUNT = 0;

    public static int MISSION_STOP_LEVEL = 0;
    public static int MISSION_STOP_COUNT = 0;

    public static int MISSION_SWORD = 0;

    public static long LEVEL_SAVE_GOLD = 0;
    public static long SAVE_GOLD = 0;

    public static int SKILL_SPEED_TIME = 0;
    public static int SKILL_COIN_TIME = 0;
    public static int SKILL_WEAPON_TIME = 0;
    public static int SKILL_SELL_TIME = 0;
    public static int SKILL_FAIL_TIME = 0;

    public static int[] GET_GIFT = new int[10];
    /// <summary>
    /// String fields are saved as raw text between '+' separators, so they must not contain '+'.
    /// LOAD splits on that character, and every later field would shift by one. An empty value
    /// still takes exactly one field.
    /// </summary>
    public static string SEND_RANKING_ID = "";
    public static string GIFX_BOX_ID = "";
    public static string VIDEO_SKIP = "VIDEO_NO";
    public static int RATE = 0;
    public static long CHECK_GO_COUNT = 0;
    public static int SETTING_SOUND = 0;

    public static string CLOUD_SAVED_ID = "";
    public static int CONVERT_REGISTER = 0;
    /// <summary>
    /// Init sets each entry to "". A new string array holds nulls, and SAVE calls ToString on every
    /// entry, which would throw on a null.
    /// </summary>
    public static string[] GET_CASHKNIGHT_COUPON = new string[10];
    public static int PURCHASED_MONEY = 0;

    /// <summary>
    /// Init leaves gEMBLEM_PLUS at 0 for index 0 and -1 for indexes 1 to 9.
    /// </summary>
    public static int[] gEMBLEM_COUNT = new int[10];
    public static int[] gEMBLEM_PLUS = new int[10];

    public static BigInteger gStone = new BigInteger("0");
    public static BigInteger STONE
    {
        get { return gStone; }
    }

    /// <summary>
    /// Adds nCount to stones; as in USE_GOLD, a spend is counted in USE_TOTAL_GOLD.
    /// </summary>
    public static void USE_STONE(BigInteger nCount)
    {
        gStone += nCount;

        if (nCount < 0)
        {
            USE_TOTAL_GOLD -= BigInteger.ToInt64(nCount);
        }
    }
    
    public static int gEMBLEM_FOCUS = 0;
    public static int[] gRING_COUNT = new int[12];
    public static int[] gRING_PLUS = new int[12];
    public static int gRING_FREE_TIME = 0;
    public static long TOTAL_PLAY_TIME = 0;
    public static long TOTAL_VIDEO_COUNT = 0;

    /// <summary>
    /// Last field in the saved string. LOAD reads it only when the string has that many parts, so
    /// on older strings it keeps its current value.
    /// </summary>
    public static string VIDEO_SKIP_JUMP = "VIDEO_NO";

    #endregion

    #region 초기화

    /// <summary>
    /// Sets default values and the five EncryptedPlayerPrefs keys. Run it before LOAD, because it
    /// overwrites the bags, BEST_HELMET to BEST_WING, the coupons and the emblem pluses. Calling it
    /// after LOAD would discard those loaded values.
    /// </summary>
    public static void Init()
    {     
        EncryptedPlayerPrefs.keys = new string[5];
        EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_1";
        EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_2";
        EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_3";
        EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_4";
        EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_5";

        for (int i = 0; i < ITEM_HELMET_BAG.Length; ++i) { ITEM_HELMET_BAG[i] = -1; }
        for (int i = 0; i < ITEM_ARMOR_BAG.Length; ++i) { ITEM_ARMOR_BAG[i] = -1; }
        for (int i = 0; i < ITEM_SHIELD_BAG.Length; ++i) { ITEM_SHIELD_BAG[i] = -1; }
        for (int i = 0; i < ITEM_WING_BAG.Length; ++i) { ITEM_WING_BAG[i] = -1; }

        BEST_HELMET = -1;
        BEST_ARMOR = -1;
        BEST_SHIELD = -1;
        BEST_WING = -1;

        for (int i = 0; i < GET_CASHKNIGHT_COUPON.Length; ++i) { GET_CASHKNIGHT_COUPON[i] = ""; }

        for (int i = 0; i < gEMBLEM_PLUS.Length; ++i) { gEMBLEM_PLUS[i] = -1; }
        // Set after the loop so that index 0 ends at 0 while indexes 1 to 9 stay -1.
        gEMBLEM_PLUS[0] = 0;        
    }

    #endregion

    #region STRING

    /// <summary>
    /// Inserts a comma before every group of three digits, counted from the right. Values of up to
    /// three digits come back unchanged. A leading minus sign stays in front, so -1234 becomes
    /// -1,234.
    /// </summary>
    public static string GetMoneyText(BigInteger nValue)
    {
        string strResult = nValue.ToString();
        // Number of commas: 7 digits gives (7-1)/3 = 2 and 3 digits gives 0. A minus sign is not
        // counted as a digit.
        int nCount = (strResult.TrimStart('-').Length - 1) / 3;

        gTempOffsetValue = nValue;

        int nOffsetStack = 0;
        for (int i = 0; i < nCount; ++i)
        {
            // For 1234567, nCount is 2. The first insert goes at index 7-3-0=4, giving 1234,567.
            // nOffsetStack then grows by 4 (three digits plus the comma), so the second insert
            // goes at 8-3-4=1, giving 1,234,567.
            strResult = strResult.Insert(strResult.Length - 3 - nOffsetStack, ",");
            nOffsetStack += 4;
        }

        return strResult;
    }

    #endregion

    #region 저장&로드
    /// <summary>
    /// Holds "EMPTY" until SAVE builds a string or LOAD reads a non-empty one. After that it holds
    /// the whole saved text, including its final '+'.
    /// </summary>
    public static string gSaveData = "EMPTY";
    /// <summary>
    /// While true, SAVE returns at once and stores nothing; gLoadBlock does the same for LOAD.
    /// </summary>
    public static bool gSaveBlock = false;
    public static StringBuilder gTempStr = new StringBuilder();
    /// <summary>
    /// Appends each field as text followed by '+'. With the array sizes above this makes 2125
    /// fields, the last being VIDEO_SKIP_JUMP. LOAD assigns fields purely by position, so any field
    /// added, removed or moved here needs the same change in LOAD. A field appended at the end can
    /// be made optional the way VIDEO_SKIP_JUMP is.
    /// </summary>
    public static void SAVE()
    {
        if (gSaveBlock == true)
            return;

        // The builder is shared and kept between calls, so it must be emptied first, or the new
        // save would follow the old one.
        gTempStr.Remove(0, gTempStr.Length);

        for (int i = 0; i < UPGRADE_LEVEL.Length; ++i)
        {
            gTempStr.Append(UPGRADE_LEVEL[i].ToString());
            gTempStr.Append("+");
        }

        for (int i = 0; i < UPGRADE_LEVEL_FIELD.Length; ++i)
        {
            gTempStr.Append(UPGRADE_LEVEL_FIELD[i].ToString());
            gTempStr.Append("+");
        }

        for (int i = 0; i < UPGRADE_LEVEL_COSTUME.Length; ++i)
        {
            gTempStr.Append(UPGRADE_LEVEL_COSTUME[i].ToString());
            gTempStr.Append("+");
        }

        gTempStr.Append(BEST_SWORD.ToString());
        gTempStr.Append("+");
        gTempStr.Append(BEST_HELMET.ToString());
        gTempStr.Append("+");
        gTempStr.Append(BEST_ARMOR.ToString());
        gTempStr.Append("+");
        gTempStr.Append(BEST_SHIELD.ToString());
        gTempStr.Append("+");
        gTempStr.Append(BEST_WING.ToString());
        gTempStr.Append("+");
        gTempStr.Append(MONSTER.ToString());
        gTempStr.Append("+");
        
        // BigIntegers are written as decimal text and rebuilt in LOAD with the string constructor.
        gTempStr.Append(gGOLD.ToString());
        gTempStr.Append("+");
        gTempStr.Append(gJEWEL.ToString());
        gTempStr.Append("+");

        for (int i = 0; i < ITEM_HELMET_BAG.Length; ++i)
        {
            gTempStr.Append(ITEM_HELMET_BAG[i].ToString());
            gTempStr.Append("+");
        }
        for (int i = 0; i < ITEM_ARMOR_BAG.Length; ++i)
        {
            gTempStr.Append(ITEM_ARMOR_BAG[i].ToString());
            gTempStr.Append("+");
        }
        for (int i = 0; i < ITEM_SHIELD_BAG.Length; ++i)
        {
            gTempStr.Append(ITEM_SHIELD_BAG[i].ToString());
            gTempStr.Append("+");
        }
        for (int i = 0; i < ITEM_WING_BAG.Length; ++i)
        {
            gTempStr.Append(ITEM_WING_BAG[i].ToString());
            gTempStr.Append("+");
        }

        gTempStr.Append(ITEM_HELMET_BAG_LEVEL.ToString());
        gTempStr.Append("+");
        gTempStr.Append(ITEM_ARMOR_BAG_LEVEL.ToString());
        gTempStr.Append("+");
        gTempStr.Append(ITEM_SHIELD_BAG_LEVEL.ToString());
        gTempStr.Append("+");
        gTempStr.Append(ITEM_WING_BAG_LEVEL.ToString());
        gTempStr.Append("+");

        gTempStr.Append(MISSION_FAIL_LEVEL.ToString());
        gTempStr.Append("+");
        gTempStr.Append(MISSION_FAIL_COUNT.ToString());
        gTempStr.Append("+");
        gTempStr.Append(MISSION_STOP_LEVEL.ToString());
        gTempStr.Append("+");
        gTempStr.Append(MISSION_STOP_COUNT.ToString());
        gTempStr.Append("+");
        gTempStr.Append(MISSION_SWORD.ToString());
        gTempStr.Append("+");

        gTempStr.Append(LEVEL_SAVE_GOLD.ToString());
        gTempStr.Append("+");
        gTempStr.Append(SAVE_GOLD.ToString());
        gTempStr.Append("+");
        gTempStr.Append(SKILL_SPEED_TIME.ToString());
        gTempStr.Append("+");
        gTempStr.Append(SKILL_COIN_TIME.ToString());
        gTempStr.Append("+");
        gTempStr.Append(SKILL_WEAPON_TIME.ToString());
        gTempStr.Append("+");
        gTempStr.Append(SKILL_SELL_TIME.ToString());
        gTempStr.Append("+");
        gTempStr.Append(SKILL_FAIL_TIME.ToString());
        gTempStr.Append("+");
        
        for (int i = 0; i < GET_GIFT.Length; ++i)
        {
            gTempStr.Append(GET_GIFT[i].ToString());
            gTempStr.Append("+");
        }

        gTempStr.Append(SEND_RANKING_ID);
        gTempStr.Append("+");
        gTempStr.Append(GIFX_BOX_ID);
        gTempStr.Append("+");
        gTempStr.Append(VIDEO_SKIP);
        gTempStr.Append("+");
        gTempStr.Append(VIDEO_FREEGOLD_COUNT.ToString());
        gTempStr.Append("+");
        gTempStr.Append(VIDEO_FREEGOLD_TIME.ToString());
        gTempStr.Append("+");

        gTempStr.Append(RATE.ToString());
        gTempStr.Append("+");
        gTempStr.Append(CHECK_GO_COUNT.ToString());
        gTempStr.Append("+");
        gTempStr.Append(SETTING_SOUND.ToString());
        gTempStr.Append("+");

        gTempStr.Append(USE_TOTAL_GOLD.ToString());
        gTempStr.Append("+");
        gTempStr.Append(USE_TOTAL_CASH.ToString());
        gTempStr.Append("+");

        gTempStr.Append(CLOUD_SAVED_ID);
        gTempStr.Append("+");
        gTempStr.Append(CONVERT_REGISTER.ToString());
        gTempStr.Append("+");
        for (int i = 0; i < GET_CASHKNIGHT_COUPON.Length; ++i)
        {
            gTempStr.Append(GET_CASHKNIGHT_COUPON[i].ToString());
            gTempStr.Append("+");
        }

        gTempStr.Append(PURCHASED_MONEY.ToString());
        gTempStr.Append("+");

        for (int i = 0; i < gEMBLEM_COUNT.Length; ++i)
        {
            gTempStr.Append(gEMBLEM_COUNT[i].ToString());
            gTempStr.Append("+");
        }
        for (int i = 0; i < gEMBLEM_PLUS.Length; ++i)
        {
            gTempStr.Append(gEMBLEM_PLUS[i].ToString());
            gTempStr.Append("+");
        }
        gTempStr.Append(gStone.ToString());
        gTempStr.Append("+");
        gTempStr.Append(gEMBLEM_FOCUS.ToString());
        gTempStr.Append("+");

        for (int i = 0; i < gRING_COUNT.Length; ++i)
        {
            gTempStr.Append(gRING_COUNT[i].ToString());
            gTempStr.Append("+");
        }
        for (int i = 0; i < gRING_PLUS.Length; ++i)
        {
            gTempStr.Append(gRING_PLUS[i].ToString());
            gTempStr.Append("+");
        }
        gTempStr.Append(gRING_FREE_TIME.ToString());
        gTempStr.Append("+");
        gTempStr.Append(TOTAL_PLAY_TIME.ToString());
        gTempStr.Append("+");
        gTempStr.Append(TOTAL_VIDEO_COUNT.ToString());
        gTempStr.Append("+");
        gTempStr.Append(VIDEO_SKIP_JUMP);
        gTempStr.Append("+");
        
        // The same text goes to gSaveData and to EncryptedPlayerPrefs under "gSaveExcalibur", the
        // key LOAD checks.
        gSaveData = gTempStr.ToString();
        EncryptedPlayerPrefs.SetString("gSaveExcalibur", gTempStr.ToString());

        DEBUG("SAVE");
    }

    public static bool gLoadBlock = false;
    /// <summary>
    /// Returns with every field unchanged when gLoadBlock is set, no key exists, or the stored
    /// string is empty. Otherwise it splits the string and walks the parts with nStackIndex in
    /// SAVE's order. A part that cannot be parsed, or a shortage of parts, throws partway through.
    /// Fields assigned before that point keep their new values.
    /// </summary>
    public static void LOAD()
    {
        if (gLoadBlock == true)
            return;

        if (EncryptedPlayerPrefs.HasKey("gSaveExcalibur") == false)
        {
            DEBUG("HAVE NO SAVE FILE"); ;
            return;
        }

        string strCondition = EncryptedPlayerPrefs.GetString("gSaveExcalibur");

        if (strCondition.Length == 0)
        {
            DEBUG("RESET SAVE FILE"); ;
            return;
        }

        // gSaveData takes the raw string before any parsing, so it is updated even if a later
        // parse throws.
        gSaveData = strCondition;
        // Removes only the final '+'. Without this step Split would add an empty last part. That
        // keeps the part count at 2125 for a full string and 2124 for one without VIDEO_SKIP_JUMP,
        // which the check at the end relies on.
        strCondition = strCondition.Remove(strCondition.Length - 1);

        // Split keeps empty entries, so an empty string field still uses its own index and later
        // fields stay aligned.
        string[] splitResult = strCondition.Split('+');
        int nStackIndex = 0;

        for (int i = 0; i < UPGRADE_LEVEL.Length; ++i)
        {
            UPGRADE_LEVEL[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }
        for (int i = 0; i < UPGRADE_LEVEL_FIELD.Length; ++i)
        {
            UPGRADE_LEVEL_FIELD[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }
        for (int i = 0; i < UPGRADE_LEVEL_COSTUME.Length; ++i)
        {
            UPGRADE_LEVEL_COSTUME[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }

        BEST_SWORD = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        BEST_HELMET = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        BEST_ARMOR = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        BEST_SHIELD = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        BEST_WING = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        MONSTER = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;

        gGOLD = new BigInteger(splitResult[nStackIndex]);
        ++nStackIndex;
        gJEWEL = new BigInteger(splitResult[nStackIndex]);
        ++nStackIndex;

        for (int i = 0; i < ITEM_HELMET_BAG.Length; ++i)
        {
            ITEM_HELMET_BAG[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }
        for (int i = 0; i < ITEM_ARMOR_BAG.Length; ++i)
        {
            ITEM_ARMOR_BAG[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }
        for (int i = 0; i < ITEM_SHIELD_BAG.Length; ++i)
        {
            ITEM_SHIELD_BAG[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }
        for (int i = 0; i < ITEM_WING_BAG.Length; ++i)
        {
            ITEM_WING_BAG[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }

        ITEM_HELMET_BAG_LEVEL = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        ITEM_ARMOR_BAG_LEVEL = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        ITEM_SHIELD_BAG_LEVEL = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        ITEM_WING_BAG_LEVEL = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;

        MISSION_FAIL_LEVEL = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        MISSION_FAIL_COUNT = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        MISSION_STOP_LEVEL = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        MISSION_STOP_COUNT = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        MISSION_SWORD = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;

        LEVEL_SAVE_GOLD = long.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        SAVE_GOLD = long.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        SKILL_SPEED_TIME = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        SKILL_COIN_TIME = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        SKILL_WEAPON_TIME = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        SKILL_SELL_TIME = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        SKILL_FAIL_TIME = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;

        for (int i = 0; i < GET_GIFT.Length; ++i)
        {
            GET_GIFT[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }

        // String fields are taken as they are, without parsing.
        SEND_RANKING_ID = splitResult[nStackIndex];
        ++nStackIndex;
        GIFX_BOX_ID = splitResult[nStackIndex];
        ++nStackIndex;
        VIDEO_SKIP = splitResult[nStackIndex];
        ++nStackIndex;
        VIDEO_FREEGOLD_COUNT = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        VIDEO_FREEGOLD_TIME = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;

        RATE = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        CHECK_GO_COUNT = long.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        SETTING_SOUND = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;

        USE_TOTAL_GOLD = long.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        USE_TOTAL_CASH = long.Parse(splitResult[nStackIndex]);
        ++nStackIndex;

        CLOUD_SAVED_ID = splitResult[nStackIndex];
        ++nStackIndex;
        CONVERT_REGISTER = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        for (int i = 0; i < GET_CASHKNIGHT_COUPON.Length; ++i)
        {
            GET_CASHKNIGHT_COUPON[i] = splitResult[nStackIndex];
            ++nStackIndex;
        }
        PURCHASED_MONEY = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;

        for (int i = 0; i < gEMBLEM_COUNT.Length; ++i)
        {
            gEMBLEM_COUNT[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }
        for (int i = 0; i < gEMBLEM_PLUS.Length; ++i)
        {
            gEMBLEM_PLUS[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }

        gStone = new BigInteger(splitResult[nStackIndex]);
        ++nStackIndex;
        gEMBLEM_FOCUS = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;

        for (int i = 0; i < gRING_COUNT.Length; ++i)
        {
            gRING_COUNT[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }
        for (int i = 0; i < gRING_PLUS.Length; ++i)
        {
            gRING_PLUS[i] = int.Parse(splitResult[nStackIndex]);
            ++nStackIndex;
        }
        gRING_FREE_TIME = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        
        TOTAL_PLAY_TIME = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;
        TOTAL_VIDEO_COUNT = int.Parse(splitResult[nStackIndex]);
        ++nStackIndex;

        //이 변수만 저장파일에 없어서 체크함
        if(splitResult.Length > nStackIndex)
        {
            // With 2124 parts, nStackIndex is already 2124 here, so the check fails and this line
            // is skipped. With 2125 parts it reads part 2124.
            VIDEO_SKIP_JUMP = splitResult[nStackIndex]; ;
            ++nStackIndex;
        }
        
        DEBUG("LOAD");
    }

    #endregion

    #region 함수

    /// <summary>
    /// DEBUG and ERROR pass the text to UnityEngine.Debug.Log and Debug.LogError. SAVE and LOAD
    /// report through DEBUG.
    /// </summary>
    public static void DEBUG(string nStr)
    {
        Debug.Log(nStr);
    }

    public static void ERROR(string nStr)
    {
        Debug.LogError(nStr);
    }

    #endregion

};
