/*
 * Static helpers for two upgrade tracks, hero field stats and costumes, whose current levels live
 * in DEF.UPGRADE_LEVEL_FIELD and DEF.UPGRADE_LEVEL_COSTUME, indexed by the enum value cast to int.
 * For each track there is a level cap, an increment guarded by that cap, display text and a price
 * for the next level. UPGRADE only bumps the stored level; charging coins or jewels is left to the
 * caller, who reads NEED_COIN or NEED_JEWEL separately. Both TEXT_TITLE overloads share one
 * StringBuilder, clearing it before use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DEF_UPGRADE : MonoBehaviour
{
    /// <summary>
    /// Each value is cast to int and used as an index into DEF.UPGRADE_LEVEL_FIELD, so reordering
    /// these members changes which stored level each one reads.
    /// </summary>
    public enum FIELD { ATTACK = 0, CRITICAL, CRITICAL_RATE, SPEED, HP };
    public enum COSTUME { START = 0, JUMP_RATE, DOUBLE_JUMP_RATE, GET_RATE, DOUBLE_GET_RATE };

    /// <summary>
    /// Shared scratch buffer for both TEXT_TITLE overloads; the text is returned through ToString,
    /// so callers hold their own string, not the buffer.
    /// </summary>
    public static System.Text.StringBuilder gTempStr = new System.Text.StringBuilder();

    /// <summary>
    /// Unknown values get a cap of 0, so IsMax reports them as maxed and UPGRADE refuses them.
    /// </summary>
    public static int MAX_FIELD_LEVEL(FIELD nField)
    {
        switch (nField)
        {
            case FIELD.ATTACK: return 1000;
            case FIELD.CRITICAL: return 1000;
            case FIELD.CRITICAL_RATE: return 100;
            case FIELD.SPEED: return 30;
            case FIELD.HP: return 1000;
            default: return 0;
        }
    }

    public static bool IsMax(FIELD nSort)
    {
        int nLevel = DEF.UPGRADE_LEVEL_FIELD[(int)nSort];

        if (MAX_FIELD_LEVEL(nSort) <= nLevel)
            return true;

        return false;
    }

    /// <summary>
    /// Raises the level by one only while below the cap and returns false at the cap; no currency
    /// is checked or deducted here.
    /// </summary>
    public static bool UPGRADE(FIELD nSort)
    {
        if (MAX_FIELD_LEVEL(nSort) > DEF.UPGRADE_LEVEL_FIELD[(int)nSort])
        {
            DEF.UPGRADE_LEVEL_FIELD[(int)nSort]++;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Shows the level the next upgrade would reach, not the current one: a stored level of 4 is
    /// formatted as FORMAL_LEVEL(5).
    /// </summary>
    public static String TEXT_LEVEL(FIELD nSort)
    {
        int nLevel = DEF.UPGRADE_LEVEL_FIELD[(int)nSort];

        if (MAX_FIELD_LEVEL(nSort) <= nLevel)
            return "LV.MAX";

        return DEF_UTILITY.FORMAL_LEVEL(nLevel + 1);
    }

    /// <summary>
    /// The value shown comes from DEF_HERO.UPGRADE_ABILITY, not from the stored level directly.
    /// </summary>
    public static String TEXT_TITLE(FIELD nSort)
    {
        gTempStr.Remove(0, gTempStr.Length);

        int nLevel = DEF.UPGRADE_LEVEL_FIELD[(int)nSort];

        // CRITICAL_RATE is held in tenths of a percent, so 125 is split into 125 / 10 and 125 % 10
        // and shown as "12.5%".
        if (nSort == FIELD.CRITICAL_RATE)
        {
            gTempStr.Append(DEF_HERO.UPGRADE_ABILITY(nSort) / 10);
            gTempStr.Append(".");
            gTempStr.Append(DEF_HERO.UPGRADE_ABILITY(nSort) % 10);
        }
        else
        {
            gTempStr.Append("+");
            gTempStr.Append(DEF_HERO.UPGRADE_ABILITY(nSort));
        }

        gTempStr.Append("%");

        return gTempStr.ToString();
    }

    /// <summary>
    /// Price in coins of the next level, using the current stored level; unlike NEED_JEWEL there is
    /// no max-level check, so a maxed field still gets a price.
    /// </summary>
    public static long NEED_COIN(FIELD nSort)
    {
        int nLevel = DEF.UPGRADE_LEVEL_FIELD[(int)nSort];

        switch (nSort)
        {
            // Linear with no cap: at level 3 this is 2000 * 4 = 8000.
            case FIELD.ATTACK: return 2000 * (nLevel + 1);
            case FIELD.CRITICAL: return 2000 * (nLevel + 1);
            case FIELD.CRITICAL_RATE: return 5000 * (nLevel + 1);
            case FIELD.SPEED:
                {
                    // At level 5 this is 100 + 50 = 150; the 500 ceiling would only apply from
                    // level 40.
                    int nCoin = (100 + (10 * nLevel));
                    nCoin = nCoin > 500 ? 500 : nCoin;

                    return nCoin;
                }
            case FIELD.HP:
                {
                    // Level 2 costs 150; from level 5 on the 50 * 6 = 300 ceiling holds the price
                    // at 300.
                    int nCoin = (50 * (nLevel + 1));
                    nCoin = nCoin > 300 ? 300 : nCoin;

                    return nCoin;
                }

            default: return -1;
        }
    }

    public static int MAX_LEVEL(COSTUME nCostume)
    {
        switch (nCostume)
        {
            case COSTUME.START: return 20;
            case COSTUME.JUMP_RATE: return 50;
            case COSTUME.DOUBLE_JUMP_RATE: return 50;
            case COSTUME.GET_RATE: return 50;
            case COSTUME.DOUBLE_GET_RATE: return 50;
            default: return 0;
        }
    }

    /// <summary>
    /// Same guarded increment as the field overload, against the costume caps.
    /// </summary>
    public static bool UPGRADE(COSTUME nSort)
    {
        if (MAX_LEVEL(nSort) > DEF.UPGRADE_LEVEL_COSTUME[(int)nSort])
        {
            DEF.UPGRADE_LEVEL_COSTUME[(int)nSort]++;
            return true;
        }
        return false;
    }
    public static String TEXT_LEVEL(COSTUME nSort)
    {
        int nLevel = DEF.UPGRADE_LEVEL_COSTUME[(int)nSort];

        if (MAX_LEVEL(nSort) <= nLevel)
            return "LV.MAX";

        return DEF_UTILITY.FORMAL_LEVEL(nLevel + 1);
    }

    /// <summary>
    /// Each case reads a DEF_HERO value rather than the costume level; START shows a plain "+n"
    /// without a percent sign, the rate cases show tenths as "x.y%", and any other value yields an
    /// empty string.
    /// </summary>
    public static String TEXT_TITLE(COSTUME nSort)
    {
        gTempStr.Remove(0, gTempStr.Length);

        int nLevel = DEF.UPGRADE_LEVEL_COSTUME[(int)nSort];

        switch (nSort)
        {
            case COSTUME.START:
                {
                    gTempStr.Append("+");
                    gTempStr.Append(DEF_HERO.ACCQUIRE_ITEM_LEVEL);
                }
                break;
            case COSTUME.JUMP_RATE:
                {
                    gTempStr.Append(DEF_HERO.GET_RATE_FOR_MAKING_JUMP / 10);
                    gTempStr.Append(".");
                    gTempStr.Append(DEF_HERO.GET_RATE_FOR_MAKING_JUMP % 10);
                    gTempStr.Append("%");
                }
                break;
            case COSTUME.DOUBLE_JUMP_RATE:
                {
                    gTempStr.Append(DEF_HERO.GET_RATE_FOR_MAKING_JUMP_DOUBLE / 10);
                    gTempStr.Append(".");
                    gTempStr.Append(DEF_HERO.GET_RATE_FOR_MAKING_JUMP_DOUBLE % 10);
                    gTempStr.Append("%");
                }
                break;
            case COSTUME.GET_RATE:
                {
                    gTempStr.Append(DEF_HERO.GET_RATE_COSTUME / 10);
                    gTempStr.Append(".");
                    gTempStr.Append(DEF_HERO.GET_RATE_COSTUME % 10);
                    gTempStr.Append("%");
                }
                break;
            case COSTUME.DOUBLE_GET_RATE:
                {
                    gTempStr.Append(DEF_HERO.GET_RATE_COSTUME_DOUBLE / 10);
                    gTempStr.Append(".");
                    gTempStr.Append(DEF_HERO.GET_RATE_COSTUME_DOUBLE % 10);
                    gTempStr.Append("%");
                }
                break;
        }

        return gTempStr.ToString();
    }

    public static int NEED_JEWEL(COSTUME nCostume)
    {
        int nLevel = DEF.UPGRADE_LEVEL_COSTUME[(int)nCostume];

        // 9999999 acts as an unaffordable price once the costume is maxed.
        if (MAX_LEVEL(nCostume) <= nLevel) return 9999999;

        switch (nCostume)
        {
            case COSTUME.START:
                {
                    // Level 0 costs 200 and level 4 costs 1000; from level 9 the price stays at
                    // 2000.
                    int nCost = (200 + (nLevel * 200));
                    nCost = nCost >= 2000 ? 2000 : nCost;

                    return nCost;
                }
            case COSTUME.JUMP_RATE:
                {
                    // 100, 200, 300, 400, then 500 from level 4 onward.
                    int nCost = (100 + (nLevel * 100));
                    nCost = nCost >= 500 ? 500 : nCost;

                    return nCost;
                }
            case COSTUME.GET_RATE:
                {
                    int nCost = (100 + (nLevel * 100));
                    nCost = nCost >= 500 ? 500 : nCost;

                    return nCost;
                }
            case COSTUME.DOUBLE_JUMP_RATE:
                {
                    // 200 per level step, reaching the 1000 ceiling at level 4.
                    int nCost = (200 + (nLevel * 200));
                    nCost = nCost >= 1000 ? 1000 : nCost;

                    return nCost;
                }
            case COSTUME.DOUBLE_GET_RATE:
                {
                    int nCost = (200 + (nLevel * 200));
                    nCost = nCost >= 1000 ? 1000 : nCost;

                    return nCost;
                }

            default: return -1;

        }
    }

}
