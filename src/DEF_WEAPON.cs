/*
 * Static helpers keep four equipment bags, one per WEAPON kind, as int arrays held in DEF, where
 * each slot stores an item level and a negative value marks an empty slot. BAG_LEVEL and BAG_SIZE
 * decide how many slots are in use, and every read and write goes through GET_ITEM_FROM_BAG and
 * SET_ITEM_FROM_BAG, which pick the array for the kind. The counting, acquiring and merging
 * methods are built on those two. The remaining methods turn a kind and level into display text
 * and icon sprites, and all of them work on shared static state, including the gItemCount and
 * gTempStr scratch buffers.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using Spine;


public class DEF_WEAPON {
	public	enum WEAPON {
		HELMET,
		ARMOR,
		SHIELD,
		WING,
	}
	public	const	int	BAG_LEVEL_MAX		= 5;
	public	const	int	BAG_LEVEL_UP_CASH	= 500;

	/// <summary>
	/// Usable slots grow by 50 per bag level: level 0 gives 50 and the capped level 5 gives 300.
	/// The loops below use this as their bound, not the array length.
	/// </summary>
	public	static int BAG_SIZE(WEAPON nWeapon) {
		return 50 + 50 * BAG_LEVEL(nWeapon);
	}

	/// <summary>
	/// Reads the stored level for the kind; a value outside the four cases returns 0, which gives
	/// the smallest bag.
	/// </summary>
	public	static	int	BAG_LEVEL(WEAPON nWeapon) {
		switch ( nWeapon ) {
			case WEAPON.HELMET:
				return DEF.ITEM_HELMET_BAG_LEVEL;
			case WEAPON.ARMOR:
				return DEF.ITEM_ARMOR_BAG_LEVEL;
			case WEAPON.SHIELD:
				return DEF.ITEM_SHIELD_BAG_LEVEL;
			case WEAPON.WING:
				return DEF.ITEM_WING_BAG_LEVEL;
		}
		return 0;
    }
	/// <summary>
	/// Raises the kind's bag level by one and clamps it to BAG_LEVEL_MAX, so a call at level 5
	/// leaves it at 5.
	/// </summary>
	public	static	void	BAG_LEVEL_UP(WEAPON nWeapon) {
		switch ( nWeapon ) {
			case WEAPON.HELMET:
				DEF.ITEM_HELMET_BAG_LEVEL++;
				DEF.ITEM_HELMET_BAG_LEVEL	= DEF.ITEM_HELMET_BAG_LEVEL > BAG_LEVEL_MAX ? BAG_LEVEL_MAX : DEF.ITEM_HELMET_BAG_LEVEL;
				break;
			case WEAPON.ARMOR:
				DEF.ITEM_ARMOR_BAG_LEVEL++;
				DEF.ITEM_ARMOR_BAG_LEVEL	= DEF.ITEM_ARMOR_BAG_LEVEL > BAG_LEVEL_MAX ? BAG_LEVEL_MAX : DEF.ITEM_ARMOR_BAG_LEVEL;
				break;
			case WEAPON.SHIELD:
				DEF.ITEM_SHIELD_BAG_LEVEL++;
				DEF.ITEM_SHIELD_BAG_LEVEL	= DEF.ITEM_SHIELD_BAG_LEVEL > BAG_LEVEL_MAX ? BAG_LEVEL_MAX : DEF.ITEM_SHIELD_BAG_LEVEL;
				break;
			case WEAPON.WING:
				DEF.ITEM_WING_BAG_LEVEL++;
				DEF.ITEM_WING_BAG_LEVEL		= DEF.ITEM_WING_BAG_LEVEL > BAG_LEVEL_MAX ? BAG_LEVEL_MAX : DEF.ITEM_WING_BAG_LEVEL;
				break;
		}
    }

	/// <summary>
	/// Counts occupied slots, meaning those holding a level of 0 or more, within the current bag
	/// size only.
	/// </summary>
	public static int GET_ITEM_COUNT(WEAPON nWeapon) {
		int	nCount = 0;
        for (int ii = 0; ii < BAG_SIZE(nWeapon); ii++) {
            if (GET_ITEM_FROM_BAG(nWeapon, ii) >= 0) {
				nCount++;
            }
        }
		return nCount;
    }
	
	/// <summary>
	/// Callers must keep nIndex inside the array; a kind outside the four cases reads as -1, the
	/// same as an empty slot.
	/// </summary>
	public	static	int GET_ITEM_FROM_BAG(WEAPON nWeapon, int nIndex) {
		switch ( nWeapon ) {
			case WEAPON.HELMET:
				return DEF.ITEM_HELMET_BAG[nIndex];
			case WEAPON.ARMOR:
				return DEF.ITEM_ARMOR_BAG[nIndex];
			case WEAPON.SHIELD:
				return DEF.ITEM_SHIELD_BAG[nIndex];
			case WEAPON.WING:
				return DEF.ITEM_WING_BAG[nIndex];
		}
		return -1;
    }
	public	static	void	SET_ITEM_FROM_BAG(WEAPON nWeapon, int nIndex, int nLevel) {
		switch ( nWeapon ) {
			case WEAPON.HELMET:
				DEF.ITEM_HELMET_BAG[nIndex]	= nLevel;
				break;
			case WEAPON.ARMOR:
				DEF.ITEM_ARMOR_BAG[nIndex]	= nLevel;
				break;
			case WEAPON.SHIELD:
				DEF.ITEM_SHIELD_BAG[nIndex]	= nLevel;
				break;
			case WEAPON.WING:
				DEF.ITEM_WING_BAG[nIndex]	= nLevel;
				break;
		}
    }

	/// <summary>
	/// Stores nLevel in the first empty (negative) slot within the current bag size and returns
	/// true; a full bag returns false and changes nothing.
	/// </summary>
	public	static	bool	ACCQUIRE_ITEM(WEAPON nWeapon, int nLevel) {
		for ( int ii = 0; ii < BAG_SIZE(nWeapon); ii++ ) {
			if ( GET_ITEM_FROM_BAG(nWeapon, ii) < 0 ) {
				SET_ITEM_FROM_BAG(nWeapon, ii, nLevel);
				return true;
			}
		}
		return false;
    }

	/// <summary>
	/// Returns the highest level found, or -1 when every slot checked is empty.
	/// </summary>
	public static int	EquipLevel(WEAPON nWeapon) {
		int nLevel, nMax;

		nLevel	= 0;
		nMax	= -1;
		for ( int ii = 0; ii < DEF.ITEM_HELMET_BAG.Length; ii++ ) {
			nLevel	= GET_ITEM_FROM_BAG(nWeapon, ii);
			if ( nLevel > nMax ) {
				nMax	= nLevel;
			}
		}
		return nMax;
	}

	/// <summary>
	/// Scratch tally indexed by item level and shared across calls, so stored levels must stay
	/// below 100.
	/// </summary>
	public static	int[]	gItemCount	= new int[100];
	/// <summary>
	/// Tallies how many items sit at each level, then sums the tallies of levels held at least
	/// twice: levels {3, 3, 3, 5} give 3, because the lone 5 has no partner.
	/// </summary>
	public	static	int	GetCount_Can_Merge(WEAPON nWeapon) {
		int nLevel, nCount;
	
		for ( int ii = 0; ii < gItemCount.Length; ii++ ) {
			gItemCount[ii]	= 0;
		}
		for ( int ii = 0; ii < DEF.ITEM_HELMET_BAG.Length; ii++ ) {
			nLevel	= GET_ITEM_FROM_BAG(nWeapon, ii);
			if ( nLevel >= 0 ) {
				gItemCount[nLevel]++;
			}
		}
		nCount	= 0;
		for ( int ii = 0; ii < gItemCount.Length; ii++ ) {
			if ( gItemCount[ii] >= 2 ) {
				nCount	+= gItemCount[ii];
			}
		}
		return nCount;
    }

	/// <summary>
	/// Merges pairs of items at nLevel and returns the level they become, or -1 when fewer than two
	/// such items exist.
	/// </summary>
	public static int ASSEMBLE(WEAPON nWeapon, int nLevel) {
		int nCount	= 0;
		for ( int ii = 0; ii < BAG_SIZE(nWeapon); ii++ ) {
			if ( GET_ITEM_FROM_BAG(nWeapon, ii) == nLevel ) {
				nCount++;
			}
		}
		// nCount now holds the number of pairs, and each pair yields one item.
		nCount /= 2;
		if ( nCount < 1 ) {
			return -1;
		}

		int	nUpLevel	= 1;

		// Reducing the draw to 0–999 makes the DEF_HERO rates chances per thousand, so a rate of
		// 50 succeeds on 50 of 1000 draws. The three-level jump is tried first, and the two-level
		// jump only if that fails.
		int nRand = Random.Range( 0, 10000 ) % 1000;
		if ( DEF_HERO.GET_RATE_FOR_MAKING_JUMP_DOUBLE > nRand ) {
			nUpLevel = 3;
		}
		else {
			nRand = Random.Range( 0, 10000 ) % 1000;
			if ( DEF_HERO.GET_RATE_FOR_MAKING_JUMP > nRand ) {
				nUpLevel = 2;
			}
		}

		// The first pass upgrades nCount matching slots in place; since they no longer equal
		// nLevel, the second pass clears the next nCount matches. Five level-3 items with a step
		// of 1 give two pairs: the first two slots become 4, the next two become -1, and one
		// level-3 item stays.
		int	nCn	= 0;
		for ( int ii = 0; ii < BAG_SIZE(nWeapon); ii++ ) {
			if ( GET_ITEM_FROM_BAG(nWeapon, ii) == nLevel ) {
				if ( nCn < nCount ) {
					int	nNewLevel	= nLevel + nUpLevel;
					// Merged levels are capped at 29.
					nNewLevel = nNewLevel > 29 ? 29 : nNewLevel;
					SET_ITEM_FROM_BAG(nWeapon, ii, nNewLevel);
					nCn++;
				}
			}
		}
		
		nCn	= 0;
		for ( int ii = 0; ii < BAG_SIZE(nWeapon); ii++ ) {
			if ( GET_ITEM_FROM_BAG(nWeapon, ii) == nLevel ) {
				if ( nCn < nCount ) {
					SET_ITEM_FROM_BAG(nWeapon, ii, -1);
					nCn++;
				}
			}
		}
		
		int	nNewLevel2	= nLevel + nUpLevel;
		nNewLevel2 = nNewLevel2 > 29 ? 29 : nNewLevel2;
		return nNewLevel2;
    }

	
	/// <summary>
	/// Shared builder for Description; each use clears it and copies the text out to a string
	/// before the next use.
	/// </summary>
	public static System.Text.StringBuilder	gTempStr	= new System.Text.StringBuilder();
	public	static	string	IconText(WEAPON nWeapon) {
		switch ( nWeapon ) {
			case WEAPON.HELMET:
				return "HELMET";
			case WEAPON.ARMOR:
				return "ARMOR";
			case WEAPON.SHIELD:
				return "SHIELD";
			case WEAPON.WING:
				return "WING";
		}
		return "";
	}
	
	/// <summary>
	/// Fills the language template's [P1] and [P2] markers with stat values. Stats kept in tenths
	/// are printed with one decimal place, so 123 becomes "12.3".
	/// </summary>
	public	static	string	Description(WEAPON nWeapon, int nLevel) {
		switch ( nWeapon ) {
			case WEAPON.HELMET:
				gTempStr.Remove(0, gTempStr.Length);
				gTempStr.Append(DEF_HERO.HELMET_ABSORB(nLevel) / 10);
				gTempStr.Append(".");
				gTempStr.Append(DEF_HERO.HELMET_ABSORB(nLevel) % 10);
				string	strTemp1	= gTempStr.ToString();

				gTempStr.Remove(0, gTempStr.Length);
				gTempStr.Append(DEF_HERO.HELMET_ABSORB_RATE(nLevel) / 10);
				gTempStr.Append(".");
				gTempStr.Append(DEF_HERO.HELMET_ABSORB_RATE(nLevel) % 10);
				string	strTemp2	= gTempStr.ToString();
				
				return DEF_Language.HELMET_DESCRIPTION.Replace("[P1]", strTemp1).Replace("[P2]", strTemp2);
			case WEAPON.ARMOR:
				gTempStr.Remove(0, gTempStr.Length);
				gTempStr.Append(DEF_HERO.ARMOR_HP(nLevel));
				return	DEF_Language.ARMOR_DESCRIPTION.Replace("[P1]", gTempStr.ToString());
			case WEAPON.SHIELD:
				gTempStr.Remove(0, gTempStr.Length);
				gTempStr.Append(DEF_HERO.SHIELD_AVOID_RATE(nLevel) / 10);
				gTempStr.Append(".");
				gTempStr.Append(DEF_HERO.SHIELD_AVOID_RATE(nLevel) % 10);
				gTempStr.Append("%");
				DEF_HERO.SHIELD_AVOID_RATE(nLevel);
				return	DEF_Language.SHIELD_DESCRIPTION.Replace("[P1]", gTempStr.ToString());
			case WEAPON.WING:
				return	DEF_Language.WING_DESCRIPTION.Replace("[P1]", DEF_HERO.WING_SPEED(nLevel).ToString());
		}
		return "";
	}
	
	public static	Vector3	m_TempVec	= new Vector3();
	/// <summary>
	/// Sets the image to the kind's DEF_Sprite entry at CostumeLevel(nLevel), so each array needs
	/// an entry for every level in use.
	/// </summary>
	public	static	void	IconSprite(Image nImage, WEAPON nWeapon, int nLevel) {
		switch ( nWeapon ) {
			case WEAPON.HELMET:
				nImage.sprite = DEF_Sprite.gImageHelmet[CostumeLevel(nLevel)];
				break;
			case WEAPON.ARMOR:
				nImage.sprite = DEF_Sprite.gImageArmor[CostumeLevel(nLevel)];
				break;
			case WEAPON.SHIELD:
				nImage.sprite = DEF_Sprite.gImageShield[CostumeLevel(nLevel)];
				break;
			case WEAPON.WING:
				nImage.sprite = DEF_Sprite.gImageWing[CostumeLevel(nLevel)];
				break;
		}
    }
	/// <summary>
	/// Every five levels share one sprite: levels 0–4 map to 0, and 29, the merge cap, maps to 5.
	/// </summary>
	public	static	int	CostumeLevel(int nLevel) {
		return	nLevel / 5;
    }

}
