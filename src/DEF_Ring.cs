/*
 * Reads and changes ring counts and plus levels kept in DEF's shared arrays, which are indexed by
 * the RING enum value. It also prices upgrades, counts down DEF.gRING_FREE_TIME, and builds each
 * ring's ability value and description. CHECK_FREE adds Time.deltaTime, so the countdown tracks
 * real seconds only if it is called every frame. TEXT_INFO asks ABILITY_RING for its value in text
 * mode, so a ring at level zero still shows its starting value.
 */
using UnityEngine;
using System.Text;

public class DEF_Ring
{
    /// <summary>
    /// Enum order sets each ring's index into DEF.gRING_COUNT and DEF.gRING_PLUS, from ATTACK at 0
    /// to SWORD_PLUS at 11, so reordering the values would remap saved counts and levels.
    /// </summary>
    public enum RING { ATTACK, CRITICAL, HP, GOLD, SUPER, SWORD, ATTACK_PLUS, CRITICAL_PLUS, HP_PLUS, GOLD_PLUS, SUPER_PLUS, SWORD_PLUS}
    public static StringBuilder gTempStr = new StringBuilder();

    /// <summary>
    /// Seconds gathered toward the next 0.1 second tick.
    /// </summary>
    public static float gFrame = 0;
    /// <summary>
    /// Tenth-second ticks counted toward one whole second.
    /// </summary>
    public static int gTic = 0;

    public static int RING_COUNT(int nIndex) { return DEF.gRING_COUNT[nIndex]; }
    public static int RING_PLUS(int nIndex) { return DEF.gRING_PLUS[nIndex]; }
    /// <summary>
    /// Adds nCount to the stored count, so a negative nCount lowers it.
    /// </summary>
    public static void RING_USE_COUNT(int nIndex, int nCount) { DEF.gRING_COUNT[nIndex] += nCount; }
    /// <summary>
    /// Post-increment returns the level before the upgrade: a stored 3 returns 3 and leaves 4.
    /// </summary>
    public static int RING_PLUS_UP(int nIndex) { return DEF.gRING_PLUS[nIndex]++; }

    public static int UPGRADE_NEED_GOLD(int nIndex)
    {
        // Gold cost rises linearly: an argument of 0 costs 5000 and an argument of 3 costs 20000.
        int nPlus = nIndex + 1;
        return nPlus * 5000;
    }

    public static int UPGRADE_NEED_COUNT(int nIndex)
    {
        // Rings needed: 5 for an argument of 0 and 11 for an argument of 3.
        int nPlus = nIndex;
        return 5 + (nPlus * 2);
    }

    public static void CHECK_FREE()
    {
        gFrame += Time.deltaTime;
        if (gFrame >= 0.1f)
        {
            // Subtracting 0.1 instead of zeroing carries the leftover time into the next frame,
            // but a frame longer than 0.2 seconds still yields only one tick.
            gFrame -= 0.1f;
            gTic++;
            if (gTic >= 10)
            {
                gTic = 0;
                // The timer stops at zero and does not go negative.
                if (DEF.gRING_FREE_TIME > 0)
                {
                    DEF.gRING_FREE_TIME--;
                }
            }
        }
    }

    public static void RESET_FREE_TIME()
    {
        // This is 600 one-second steps of CHECK_FREE, ten minutes in all.
        DEF.gRING_FREE_TIME = 600;
    }

    public static string TEXT_INFO(RING nSort)
    {
        // Each base kind and its _PLUS kind share one template. The [P] placeholder is replaced by
        // the ABILITY_RING value in text mode.
        switch (nSort)
        {
            case RING.ATTACK:
            case RING.ATTACK_PLUS:
                return DEF_Language.ABILITY_RING_ATTACK.Replace("[P]", ABILITY_RING(nSort, true).ToString());
            case RING.CRITICAL:
            case RING.CRITICAL_PLUS:
                return DEF_Language.ABILITY_RING_CRITICAL.Replace("[P]", ABILITY_RING(nSort, true).ToString());
            case RING.HP:
            case RING.HP_PLUS:
                return DEF_Language.ABILITY_RING_HP.Replace("[P]", ABILITY_RING(nSort, true).ToString());
            case RING.GOLD:
            case RING.GOLD_PLUS:
                return DEF_Language.ABILITY_RING_GOLD.Replace("[P]", ABILITY_RING(nSort, true).ToString());
            case RING.SUPER:
            case RING.SUPER_PLUS:
                return DEF_Language.ABILITY_RING_SUPER.Replace("[P]", ABILITY_RING(nSort, true).ToString());
            case RING.SWORD:
            case RING.SWORD_PLUS:
                return DEF_Language.ABILITY_RING_SWORD.Replace("[P]", ABILITY_RING(nSort, true).ToString());
        }
        // Reached only by a value cast outside the twelve enum members.
        return "";
    }

    public static int ABILITY_RING(RING nSort, bool nText)
    {
        int nLevel = RING_PLUS((int)nSort);

        // Outside text mode, a ring at level zero or below gives nothing. In text mode the formula
        // runs anyway, so descriptions show a base value.
        if(nLevel <= 0 && !nText) { return 0; }

        int nPlus = 0;

        // Each kind starts at a base and adds step times i for i from 0 to level minus 1, giving
        // base plus step times level times (level minus 1) over 2. ATTACK at level 3 is 50 + 0 +
        // 25 + 50 = 125.
        switch (nSort)
        {
            case RING.ATTACK:
                nPlus = 50;
                for(int i=0;i<nLevel;i++)
                {
                    nPlus += 25 * i;
                }
                break;
            case RING.CRITICAL:
                nPlus = 50;
                for (int i = 0; i < nLevel; i++)
                {
                    nPlus += 25 * i;
                }
                break;
            case RING.HP:
                nPlus = 50;
                for (int i = 0; i < nLevel; i++)
                {
                    nPlus += 25 * i;
                }
                break;
            case RING.GOLD:
                nPlus = 100;
                for (int i = 0; i < nLevel; i++)
                {
                    nPlus += 50 * i;
                }
                break;
            case RING.SUPER:
                nPlus = 100;
                for (int i = 0; i < nLevel; i++)
                {
                    nPlus += 50 * i;
                }
                break;
            case RING.SWORD:
                nPlus = 10;
                for (int i = 0; i < nLevel; i++)
                {
                    nPlus += 5 * i;
                }
                break;
            // The _PLUS kinds use larger bases, and in every kind the step is half the base.
            // ATTACK_PLUS at level 2 is 300 + 0 + 150 = 450.
            case RING.ATTACK_PLUS:
                nPlus = 300;
                for (int i = 0; i < nLevel; i++)
                {
                    nPlus += 150 * i;
                }
                break;
            case RING.CRITICAL_PLUS:
                nPlus = 300;
                for (int i = 0; i < nLevel; i++)
                {
                    nPlus += 150 * i;
                }
                break;
            case RING.HP_PLUS:
                nPlus = 600;
                for (int i = 0; i < nLevel; i++)
                {
                    nPlus += 300 * i;
                }
                break;
            case RING.GOLD_PLUS:
                nPlus = 600;
                for (int i = 0; i < nLevel; i++)
                {
                    nPlus += 300 * i;
                }
                break;
            case RING.SUPER_PLUS:
                nPlus = 600;
                for (int i = 0; i < nLevel; i++)
                {
                    nPlus += 300 * i;
                }
                break;
            case RING.SWORD_PLUS:
                nPlus = 60;
                for (int i = 0; i < nLevel; i++)
                {
                    nPlus += 30 * i;
                }
                break;
        }

        // Level 1 returns the bare base because the first loop pass adds step times 0. Level 0 in
        // text mode also returns the base because the loop does not run.
        return nPlus;
    }
}
