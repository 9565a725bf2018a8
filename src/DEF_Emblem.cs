/*
 * Reads and changes per-index emblem counts and plus levels held in DEF arrays, and derives
 * enhancement costs, success chances and gold rewards from them. ENHANCE_PERCENT and both gold
 * methods read the plus level through EMBLEM_PLUS, so a change made by EMBLEM_PLUS_UP shows in
 * their next results. TEXT_INFO fills the [P] placeholder of DEF_Language strings with those gold
 * values, using one shared StringBuilder.
 */
using System.Text;
using UnityEngine;

public class DEF_Emblem {
    /// <summary>
    /// Shared buffer reused by TEXT_INFO on every call, so the returned string must be taken before
    /// the next call.
    /// </summary>
    public static StringBuilder gTempStr = new StringBuilder();

    public static int EMBLEM_COUNT(int nIndex) {
        return DEF.gEMBLEM_COUNT[nIndex];
    }
    public static int EMBLEM_PLUS(int nIndex) {
        return DEF.gEMBLEM_PLUS[nIndex];
    }
    /// <summary>
    /// Adds nCount as given, so a negative count lowers the stored count.
    /// </summary>
    public static void EMBLEM_USE_COUNT(int nIndex, int nCount) {
        DEF.gEMBLEM_COUNT[nIndex] += nCount;
    }
    /// <summary>
    /// Postfix increment: returns the plus level as it was before the increment.
    /// </summary>
    public static int EMBLEM_PLUS_UP(int nIndex) {
        return DEF.gEMBLEM_PLUS[nIndex]++;
    }

    /// <summary>
    /// Cost grows linearly with the index, e.g. index 0 needs 2000 and index 9 needs 20000.
    /// </summary>
    public static int ENHANCE_NEEDSTONE(int nIndex) {
        return (nIndex + 1) * 2000;
    }
    /// <summary>
    /// Drops 10 points per plus level with a floor of 10, e.g. plus 3 gives 70 and plus 9 or more
    /// gives 10.
    /// </summary>
    public static int ENHANCE_PERCENT(int nIndex) {
        int nPercent = 100 - (EMBLEM_PLUS(nIndex) * 10);
        nPercent = nPercent < 10 ? 10 : nPercent;
        return nPercent;
    }

    public static string TEXT_INFO(int nIndex) {
        // Clears text left by the previous call.
        gTempStr.Remove(0, gTempStr.Length);

        gTempStr.Append(DEF_Language.ABILITY_EMBLE_SUCCESS_GOLD.Replace("[P]", ABILITY_EMBLE_SWORD_GOLD(nIndex).ToString()));
        gTempStr.Append("\n");
        gTempStr.Append(DEF_Language.ABILITY_EMBLE_FAIL_GOLD.Replace("[P]", ABILITY_EMBLE_SWORD_GOLD(nIndex).ToString()));
        // Indexes 5 and up show the monster line, as ABILITY_EMBLE_MONSTER_GOLD pays from index 5.
        if(nIndex >= 5) {
            gTempStr.Append("\n");
            gTempStr.Append(DEF_Language.ABILITY_EMBLE_MONSTER_GOLD.Replace("[P]", ABILITY_EMBLE_MONSTER_GOLD(nIndex).ToString()));
        }

        return gTempStr.ToString();
    }
    /// <summary>
    /// Each index has a base value, and each plus level adds a tenth of that base. For example,
    /// index 4 at plus 3 gives 150 + 45 = 195. A negative plus level counts as 0, and an index
    /// outside 0 to 9 gives 0.
    /// </summary>
    public static int ABILITY_EMBLE_SWORD_GOLD(int nIndex) {
        int nPlus = EMBLEM_PLUS(nIndex);
        nPlus = nPlus < 0 ? 0 : nPlus;
        switch (nIndex) {
            case 0: return 10 + (nPlus * 1);
            case 1: return 20 + (nPlus * 2);
            case 2: return 40 + (nPlus * 4);
            case 3: return 80 + (nPlus * 8);
            case 4: return 150 + (nPlus * 15);
            case 5: return 300 + (nPlus * 30);
            case 6: return 500 + (nPlus * 50);
            case 7: return 700 + (nPlus * 70);
            case 8: return 1000 + (nPlus * 100);
            case 9: return 1500 + (nPlus * 150);
        }
        return 0;
    }
    /// <summary>
    /// Indexes 0 to 4 pay nothing. From index 5, each plus level adds a tenth of the base, e.g.
    /// index 5 at plus 2 gives 120.
    /// </summary>
    public static int ABILITY_EMBLE_MONSTER_GOLD(int nIndex) {
        int nPlus = EMBLEM_PLUS(nIndex);
        nPlus = nPlus < 0 ? 0 : nPlus;
        switch (nIndex) {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4: return 0;
            case 5: return 100 + (nPlus * 10);
            case 6: return 200 + (nPlus * 20);
            case 7: return 300 + (nPlus * 30);
            case 8: return 400 + (nPlus * 40);
            case 9: return 500 + (nPlus * 50);
        }
        return 0;
    }

    /// <summary>
    /// Returns a hex RGB string; levels outside 5 to 9 get white.
    /// </summary>
    public static string LEVEL_COLOR_STRING(int nLevel) {
        if(nLevel == 5) return "FBFF00"; // 노랑색
        if(nLevel == 6) return "39FF00"; // 진초록
        if(nLevel == 7) return "FF00B0";
        if(nLevel == 8) return "00FFEE"; // 파랑색
        if(nLevel == 9) return "FF0000"; // 빨강색
        return "FFFFFF";
    }
}
