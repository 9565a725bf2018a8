/*
 * Static formulas turn a monster index into its attack, hit points, gold, speed and ruby reward,
 * with each value growing or shrinking as the index rises.
 */
using UnityEngine;
using ScottGarland;


public class DEF_MONSTER
{
	public const int IMAGE_COUNT = 10;

	public static long ATTACK(int nMonster)
	{
		return 100 + 130 * nMonster;
	}

	public static BigInteger gHP = new BigInteger("0");

	public static BigInteger HP(int nMonster)
	{
		gHP = new BigInteger(1000);
		// Each pass multiplies by 12 and then divides by 10, so the division truncates; index 2
		// gives 1000, then 1200, then 1440.
		for(int i=0;i<nMonster;i++)
		{
			gHP *= new BigInteger(12);
			gHP /= new BigInteger(10);
		}
		return gHP;
	}

	public static int GOLD(int nMonster)
	{
		int nGold = 1 + nMonster * 2;
		return nGold + (nGold * DEF_Emblem.ABILITY_EMBLE_MONSTER_GOLD(DEF.gEMBLEM_FOCUS)) / 100;
	}

	public static float SPEED(int nMonster)
	{
		float fSpeed = 1f - (0.01f * nMonster);
		fSpeed = (fSpeed < 0.1f) ? 0.1f : fSpeed;
		return fSpeed;
	}

	public static int REWARD_RUBY(int nMonster)
	{
		int nRuby = 10 + (nMonster * 2);
		nRuby = (nRuby > 100) ? 100 : nRuby;
		return nRuby;
	}
}
