/*
 * Computes balance numbers from the player state in DEF. These are percentage bonuses from
 * DEF.UPGRADE_LEVEL, sword sell prices and fail payouts, the success chance of a try, upgrade
 * costs, and mission rewards and limits. The ability getters turn an upgrade level into a
 * percentage. The price methods apply those percentages one after another to a base value,
 * together with the DEF_Emblem and DEF_Ring bonuses. Several methods build their result in the
 * shared static gTempBigInteger, so its value changes on each of those calls.
 */
using UnityEngine;
using ScottGarland;

public class DEF_Balance
{
    public const int MAX_SWORD = 101;

    /// <summary>
    /// Each BASE_UP_ constant is the step per upgrade level; the ability getters multiply
    /// DEF.UPGRADE_LEVEL by it. The upgrade cost methods test the level against
    /// MAX_LEVEL_SUCCESS_RATE and MAX_LEVEL_START_LEVEL.
    /// </summary>
    public static int MAX_COUNT_CHANCE = 3;
    public const int BASE_UP_SELL_PRICE = 5;
    public static int MAX_LEVEL_SELL_PRICE = 1000;
    public const int BASE_UP_FAIL_BONUS = 5;
    public static int MAX_LEVEL_FAIL_BONUS = 1000;
    public const int BASE_UP_SUCCESS_RATE = 20;
    public static int MAX_LEVEL_SUCCESS_RATE = 199;
    public const int BASE_UP_START_LEVEL = 1;
    public static int MAX_LEVEL_START_LEVEL = 80;
    

    /// <summary>
    /// 31 prices, starting at 200 and rising by 400 each step up to 12200.
    /// </summary>
    public static long[] DATA_SELL_PRICE = {200,600,1000,1400,1800,2200,2600,3000,3400,3800,4200,4600,5000,5400,5800,6200,6600,7000,7400,7800,8200,8600,9000,9400,9800,10200,10600,11000,11400,11800,12200 };

    /// <summary>
    /// Each value is used as an index into DEF.UPGRADE_LEVEL, and its six members match that
    /// array's six entries.
    /// </summary>
    public enum SORT
    {
        SELL_PRICE,
        FAIL_BONUS,
        SUCCESS_RATE,
        START_LEVEL,
        ATTACK,
        CASHKNIGHT,
    };

    /// <summary>
    /// The price and cost methods below reassign this value, so between calls it holds whatever the
    /// last of them computed.
    /// </summary>
    public static BigInteger gTempBigInteger;

    /// <summary>
    /// Sell price level times 5, used as a percentage. Level 4 adds 20% in GET_SELL_PRICE.
    /// </summary>
    public static int GET_ABILITY_SELL_PRICE()
    {
        return DEF.UPGRADE_LEVEL[(int)SORT.SELL_PRICE] * BASE_UP_SELL_PRICE;
    }

    public static int GET_ABILITY_FAIL_BONUS()
    {
        return DEF.UPGRADE_LEVEL[(int)SORT.FAIL_BONUS] * BASE_UP_FAIL_BONUS;
    }

    public static int GET_ABILITY_SUCCESS_RATE()
    {
        return DEF.UPGRADE_LEVEL[(int)SORT.SUCCESS_RATE] * BASE_UP_SUCCESS_RATE;
    }

    /// <summary>
    /// Returns the raw level with no multiplier; GET_START_LEVEL exposes it.
    /// </summary>
    public static int GET_ABILITY_START_LEVEL()
    {
        return DEF.UPGRADE_LEVEL[(int)SORT.START_LEVEL];
    }

    /// <summary>
    /// These five return 0, so adding their results changes nothing.
    /// </summary>
    public static int GET_ABILITY_BEST_SWORD_SELL_PRICE()
    {
        return 0;
    }

    public static int GET_ABILITY_BEST_SWORD_FAIL_BONUS()
    {
        return 0;
    }

    public static int GET_ABILITY_BEST_SWORD_SUCCESS_RATE()
    {
        return 0;
    }

    public static int GET_ABILITY_BEST_SWORD_START_LEVEL()
    {
        return 0;
    }

    public static int GET_ABILITY_BEST_SWORD_MAKE_COIN()
    {
        return 0;
    }
    

    /// <summary>
    /// Base price is 20 + level*40 + nGoCount, e.g. level 3 with 5 successes gives 145. The sell price
    /// upgrade, the emblem and the two ring bonuses are then applied one after another as percentages,
    /// each on the running total, and integer division drops the fraction at each step.
    /// </summary>
    public static BigInteger GET_SELL_PRICE(int nStartSword, int nGoCount)
    {
        gTempBigInteger = (20 + (nStartSword * 40 + nGoCount));     //( 20 + (레벨 * 40  + 성공횟수 )  )
        // Continuing the example: with sell price level 2 (10%), 145 plus 145*10/100=14 gives 159.
        gTempBigInteger += ((gTempBigInteger * GET_ABILITY_SELL_PRICE()) / 100);
        gTempBigInteger += ((gTempBigInteger * DEF_Emblem.ABILITY_EMBLE_SWORD_GOLD(DEF.gEMBLEM_FOCUS)) / 100);
        gTempBigInteger += ((gTempBigInteger * DEF_Ring.ABILITY_RING(DEF_Ring.RING.SWORD, false)) / 100);
        gTempBigInteger += ((gTempBigInteger * DEF_Ring.ABILITY_RING(DEF_Ring.RING.SWORD_PLUS, false)) / 100);

        return gTempBigInteger;
    }

    /// <summary>
    /// 스톤 테스트
    /// </summary>
    public static BigInteger GET_SELL_PRICE_STONE(int nStartSword, int nGoCount)
    {
        // 2 raised to nGoCount, doubled as a BigInteger so that no level overflows.
        gTempBigInteger = 1;
        for (int i = 0; i < nGoCount; i++) { gTempBigInteger *= 2; }

        // A nGoCount of 10 gives 1024, and 0 or a negative count gives 1; nStartSword does not
        // affect the result.
        return gTempBigInteger;
    }

    public static BigInteger GET_FAIL_BONUS(int nSword)
    {            
        // Half of 20 + level*40, rounded down, e.g. level 3 gives 70. It then gets the fail bonus
        // upgrade's percentage and the same emblem and ring percentages as GET_SELL_PRICE.
        gTempBigInteger = ((20 + (nSword * 40)) / 2);
        // With fail bonus level 1 (5%), 70 plus 70*5/100=3 gives 73, before the emblem and ring
        // steps.
        gTempBigInteger += ((gTempBigInteger * GET_ABILITY_FAIL_BONUS()) / 100);
        gTempBigInteger += ((gTempBigInteger * DEF_Emblem.ABILITY_EMBLE_SWORD_GOLD(DEF.gEMBLEM_FOCUS)) / 100);
        gTempBigInteger += ((gTempBigInteger * DEF_Ring.ABILITY_RING(DEF_Ring.RING.SWORD, false)) / 100);
        gTempBigInteger += ((gTempBigInteger * DEF_Ring.ABILITY_RING(DEF_Ring.RING.SWORD_PLUS, false)) / 100);

        return gTempBigInteger;
    }

    public static int GET_SUCCESS_PERCENT(int nGoCount)
    {
        
        // The result is on a scale that is capped at 10000. It starts at 10000 and drops 500 per
        // nGoCount below 20, so a nGoCount of 4 gives 8000.
        int nValue = 1 * 10000;

        if (nGoCount < 20)
        {
            //하나당 5%상승
            nValue -= (nGoCount * 500);
        }
        else
        {
            // A nGoCount of 20 or more goes straight to the 1000 floor; the floor on the next line
            // also lifts 19, which gives 500, up to 1000.
            nValue = (1 * 1000);
        }

        nValue = nValue < 1000 ? 1000 : nValue;
        //검 레벨 진화에 따른 추가 상승
        nValue += GET_ABILITY_SUCCESS_RATE();
        gTempBigInteger += GET_ABILITY_BEST_SWORD_SUCCESS_RATE();
        // The success rate bonus is added after the floor, so a nGoCount of 19 at level 3 gives
        // 1060. A negative nGoCount starts above 10000 and is capped here.
        nValue = nValue > (1 * 10000) ? (1 * 10000) : nValue;
        return nValue;
    }

    /// <summary>
    /// 500 plus 500 per level, so level 3 costs 2000; UPGRADE_GOLD_FAIL_BONUS uses the same
    /// formula.
    /// </summary>
    public static BigInteger UPGRADE_GOLD_SELL_PRICE()
    {
        gTempBigInteger = 5 * 100;
        return gTempBigInteger + (DEF.UPGRADE_LEVEL[(int)SORT.SELL_PRICE] * BASE_UP_SELL_PRICE * 100);
    }

    public static BigInteger UPGRADE_GOLD_FAIL_BONUS()
    {
        gTempBigInteger = 5 * 100;
        return gTempBigInteger + (DEF.UPGRADE_LEVEL[(int)SORT.FAIL_BONUS] * BASE_UP_FAIL_BONUS * 100);
    }
    public static BigInteger UPGRADE_GOLD_SUCCESS_RATE()
    {
        //최대 아이템 레벨 도달
        if (DEF.UPGRADE_LEVEL[(int)SORT.SUCCESS_RATE] >= MAX_LEVEL_SUCCESS_RATE)
            return 9999999999999999999;

        // 2000 plus 2000 times 1+2+...+L, which is 2000 + 1000*L*(L+1). Level 2 costs 8000. At
        // level 199 or above, the method instead returns the fixed 9999999999999999999.
        gTempBigInteger = 20 * 100;

        for (int i = 0; i < DEF.UPGRADE_LEVEL[(int)SORT.SUCCESS_RATE]; ++i)
        {
            gTempBigInteger += BASE_UP_SUCCESS_RATE * (i + 1) * 100;
        }
        return gTempBigInteger;
    }

    public static BigInteger UPGRADE_RUBY_START_LEVEL()
    {
        //최대 아이템 레벨 도달
        if (DEF.UPGRADE_LEVEL[(int)SORT.START_LEVEL] >= MAX_LEVEL_START_LEVEL)
            return 9999999999999999999;

        // 200 plus 200 per level, so level 5 costs 1200. From level 14 on the cost stays at 3000,
        // and level 80 or above returns the fixed large value.
        gTempBigInteger = (200 + (200 * DEF.UPGRADE_LEVEL[(int)SORT.START_LEVEL]));
        gTempBigInteger = gTempBigInteger > 3000 ? 3000 : gTempBigInteger;
        return gTempBigInteger;
    }

    public static BigInteger SWORD_MISSON_REWARD(int nSword)
    {
        if (nSword < 10)
        {
            // Below 10 the reward is 20 + 20*nSword, so 4 gives 100 and 9 gives 200. A negative
            // value gives 0 or less.
            int nValue = 20 + (nSword * 20);
            nValue = nValue > 200 ? 200 : nValue;

            return nValue;
        }
        else
        {
            // Levels 10 to 16 rise by 100 from 300. Any other value of 10 or more gives 1000.
            switch (nSword)
            {
                case (10): return 300;
                case (11): return 400;
                case (12): return 500;
                case (13): return 600;
                case (14): return 700;
                case (15): return 800;
                case (16): return 900;
                default: return 1000;
            }
        }
    }

    public static BigInteger STOP_MISSON_REWARD(int nLevel)
    {
        // Levels 0 to 3 take the table values 20 to 80. Every other level uses this formula, which
        // reaches the 100 cap at level 4 and gives 0 for level -1. FAIL_MISSON_REWARD works the
        // same way.
        int nValue = 100 + ((nLevel - 4) * 20);
        nValue = nValue > 100 ? 100 : nValue;

        switch (nLevel)
        {
            case (0):
                return 20;
            case (1):
                return 40;
            case (2):
                return 60;
            case (3):
                return 80;
            default:
                return nValue;
        }
    }

    public static BigInteger FAIL_MISSON_REWARD(int nLevel)
    {
        int nValue = 100 + ((nLevel - 4) * 20);
        nValue = nValue > 100 ? 100 : nValue;

        switch (nLevel)
        {
            case (0):
                return 20;
            case (1):
                return 40;
            case (2):
                return 60;
            case (3):
                return 80;
            default:
                return nValue;
        }
    }

    public static int STOP_MISSON_MAX_COUT(int nLevel)
    {
        // 20 per level counting from level 0, capped at 100 from level 4 on; FAIL_MISSON_MAX_COUT
        // is identical.
        int nValue = ((nLevel + 1) * 20);
        nValue = nValue > 100 ? 100 : nValue;

        return nValue;
    }

    public static int FAIL_MISSON_MAX_COUT(int nLevel)
    {
        int nValue = ((nLevel + 1) * 20);
        nValue = nValue > 100 ? 100 : nValue;

        return nValue;
    }

    public static int GET_START_LEVEL
    {
        get { return GET_ABILITY_START_LEVEL(); }
    }

    public static void Init()
    {
    }
}
