/*
 * Computes the hero's stats from item levels such as DEF.BEST_SWORD and the upgrade levels stored
 * in DEF. Attack, critical and HP each start from an item base value, then apply upgrade and ring
 * percentage bonuses one after another, so each bonus compounds on the previous total. Attack and
 * critical both start from SWORD_ATTACK, which recomputes only when the requested level changes.
 * The other properties use costume upgrade levels or simple per-level formulas.
 */
using ScottGarland;
using UnityEngine;
using UnityEngine.Purchasing;

public class DEF_HERO {
	public static BigInteger gAttack = new BigInteger("0");
	/// <summary>
	/// Last result of SWORD_ATTACK, valid for the level in gCheckBsetSword.
	/// </summary>
	public static BigInteger gSwordAttack;
	
	// 영웅의 공격력
	public static BigInteger ATTACK {
		get {
			// Each step adds a truncated percentage of the running total. For example, base 100
			// with a 10% upgrade gives 110, then a 20% ring gives 132.
			gAttack = SWORD_ATTACK(DEF.BEST_SWORD);
			gAttack += (gAttack * UPGRADE_ABILITY(DEF_UPGRADE.FIELD.ATTACK)) / 100;
			gAttack += (gAttack * DEF_Ring.ABILITY_RING(DEF_Ring.RING.ATTACK, false)) / 100;
			gAttack += (gAttack * DEF_Ring.ABILITY_RING(DEF_Ring.RING.ATTACK_PLUS, false)) / 100;
			return gAttack;
		}
	}

	// 최대 체력
	public static long HP {
		get {
			long nValue = ARMOR_HP(DEF.BEST_ARMOR);
			nValue += (nValue * UPGRADE_ABILITY(DEF_UPGRADE.FIELD.HP)) / 100;
			nValue += (nValue * DEF_Ring.ABILITY_RING(DEF_Ring.RING.HP, false)) / 100;
			nValue += (nValue * DEF_Ring.ABILITY_RING(DEF_Ring.RING.HP_PLUS, false)) / 100;
			return nValue;
		}
	}
	// 이동 속도
	public static float SPEED {
		get {
			// Subtracts the wing and upgrade terms from 1.1. For example, wing level 0 (0.015) and
			// speed upgrade level 5 (10, so 0.1) give 0.985.
			return 1.1f - WING_SPEED(DEF.BEST_WING) - (UPGRADE_ABILITY(DEF_UPGRADE.FIELD.SPEED) * 0.01f);
		}
	}
	// 치명타
	public static BigInteger CRITICAL {
		get {
			// Same compounding as ATTACK, but with the critical upgrade and ring bonuses.
			gCritical = SWORD_ATTACK(DEF.BEST_SWORD);
			gCritical += (gCritical * UPGRADE_ABILITY(DEF_UPGRADE.FIELD.CRITICAL)) / 100;
			gCritical += (gCritical * DEF_Ring.ABILITY_RING(DEF_Ring.RING.CRITICAL, false)) / 100;
			gCritical += (gCritical * DEF_Ring.ABILITY_RING(DEF_Ring.RING.CRITICAL_PLUS, false)) / 100;
			return gCritical;
		}
	}
	public static BigInteger gCritical = new BigInteger("0");
	// 치명타 확률
	public static int CRITICAL_RATE {
		get { return UPGRADE_ABILITY(DEF_UPGRADE.FIELD.CRITICAL_RATE); }
	}

	/// <summary>
	/// Converts a stored upgrade level to a percentage value. CRITICAL_RATE alone starts at 100 and
	/// adds 5 per level, and any other field gives 0.
	/// </summary>
	public static int UPGRADE_ABILITY(DEF_UPGRADE.FIELD nSort) {
		switch(nSort) {
			case DEF_UPGRADE.FIELD.ATTACK: return DEF.UPGRADE_LEVEL_FIELD[(int)DEF_UPGRADE.FIELD.ATTACK] * 10;
			case DEF_UPGRADE.FIELD.CRITICAL: return DEF.UPGRADE_LEVEL_FIELD[(int)DEF_UPGRADE.FIELD.CRITICAL] * 10;
			case DEF_UPGRADE.FIELD.CRITICAL_RATE: return 100 + DEF.UPGRADE_LEVEL_FIELD[(int)DEF_UPGRADE.FIELD.CRITICAL_RATE] * 5;
			case DEF_UPGRADE.FIELD.SPEED: return DEF.UPGRADE_LEVEL_FIELD[(int)DEF_UPGRADE.FIELD.SPEED] * 2;
			case DEF_UPGRADE.FIELD.HP: return DEF.UPGRADE_LEVEL_FIELD[(int)DEF_UPGRADE.FIELD.HP] * 50;
		}
		return 0;
	}
	
	// 회피 가능 확률
	public static int AVOID_RATE {
		get { return SHIELD_AVOID_RATE(DEF.BEST_SHIELD); }
	}
	// 이도 가능 확률
	public static int ABSORB {
		get { return HELMET_ABSORB(DEF.BEST_HELMET); }
	}
	// 이도 확률
	public static int ABSORB_RATE {
		get { return HELMET_ABSORB_RATE(DEF.BEST_HELMET); }
	}
	// 아이템 획득 가능 층수
	public static int ACCQUIRE_ITEM_LEVEL {
		get { return DEF.UPGRADE_LEVEL_COSTUME[(int)DEF_UPGRADE.COSTUME.START]; }
	}
	// 소환사 아이템 또는 점프 성공시
	public static int GET_RATE_COSTUME {
		get {
			return 20 + (DEF.UPGRADE_LEVEL_COSTUME[(int)DEF_UPGRADE.COSTUME.GET_RATE] * 2);
		}
	}
	public static int GET_RATE_COSTUME_DOUBLE {
		get { return DEF.UPGRADE_LEVEL_COSTUME[(int)DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE] * 2; }
	}
	// 점프 성공
	public static int GET_RATE_FOR_MAKING_JUMP {
		get { return DEF.UPGRADE_LEVEL_COSTUME[(int)DEF_UPGRADE.COSTUME.JUMP_RATE] * 2; }
	}
	public static int GET_RATE_FOR_MAKING_JUMP_DOUBLE { // 점프 성공
		get { return DEF.UPGRADE_LEVEL_COSTUME[(int)DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE] * 2; }
	}

	/// <summary>
	/// Starts at -1 so the first SWORD_ATTACK call always computes.
	/// </summary>
	public static int gCheckBsetSword = -1;
	/// <summary>
	/// Starts at 100 and multiplies by 1.4 per level, truncating at each step, e.g. level 2 gives
	/// 196 and level 3 gives 274.
	/// </summary>
	public static BigInteger SWORD_ATTACK(int nLevel){
		if(gCheckBsetSword != nLevel){
			gCheckBsetSword = nLevel;
			gSwordAttack = new BigInteger("100");
			for(int i = 0; i < nLevel; i++) {
				gSwordAttack *= 14;
				gSwordAttack /= 10;
			}
		}
		return gSwordAttack;
	}
	/// <summary>
	/// Level 0 gives 4000, and each level adds 2000.
	/// </summary>
	public static long ARMOR_HP(int nLevel) {
		return 2000 + (2000 * (nLevel + 1));
	}
	public static float WING_SPEED(int nLevel) {
		return (nLevel + 1) * 0.015f;
	}
	public static int SHIELD_AVOID_RATE(int nLevel) {
		return 10 + ((nLevel + 1) * 10);
	}
	public static int HELMET_ABSORB(int nLevel) {
		return 10 + ((nLevel + 1) * 20);
	}
	public static int HELMET_ABSORB_RATE(int nLevel) {
		return 10 + ((nLevel + 1) * 10);
	}
	public static long GOLD_BOX_MAX {
		get { return 1000 + (DEF.LEVEL_SAVE_GOLD * 1000); }
	}
	public static long GOLD_BOX_UPGRADE_CASH {
		get {
			// Rises by 100 per level and is capped at 500 from level 4 upward.
			long nCash = 100 + (100 * DEF.LEVEL_SAVE_GOLD);
			nCash = nCash > 500 ? 500 : nCash;
			return nCash;
		}
	}
}
