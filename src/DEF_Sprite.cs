/*
 * Loads sprites from Resources folders into static arrays and single fields, which other code then
 * reads by index. Load walks every sprite in each sheet and matches it by exact name. A sprite
 * whose name has no case is ignored, and a slot whose name is missing from its sheet stays null.
 * Several arrays are sized larger than the number of names mapped into them, and their extra slots
 * stay null. Load must run before anything reads these fields; calling it again reassigns the same
 * slots.
 */
using UnityEngine;


public class DEF_Sprite
{
    /// <summary>
    /// Sized 120, but only indices 0 to 100 are filled, from two sheets: 0 to 85 from new_sword and
    /// 86 to 100 from new_sword_2.
    /// </summary>
    public static Sprite[] gImageSword = new Sprite[120];
    /// <summary>
    /// Only indices 0 to 20 are filled; the other slots stay null.
    /// </summary>
    public static Sprite[] gImageMonster = new Sprite[100];
    /// <summary>
    /// Set from the ui sheet's sprite named ui_4; it stays null if that name is absent.
    /// </summary>
    public static Sprite gButtonON;
    /// <summary>
    /// Set from the ui sheet's sprite named ui_3.
    /// </summary>
    public static Sprite gButtonOFF;
    /// <summary>
    /// Filled from the monster sheet, not from a sheet of its own, at indices 0 to 20.
    /// </summary>
    public static Sprite[] gImageBoss = new Sprite[100];
    /// <summary>
    /// Each of the four costume arrays gets six sprites, in slots 0 to 5 of its ten.
    /// </summary>
    public static Sprite[] gImageHelmet = new Sprite[10];
    public static Sprite[] gImageArmor = new Sprite[10];
    public static Sprite[] gImageShield = new Sprite[10];
    public static Sprite[] gImageWing = new Sprite[10];
    /// <summary>
    /// Ten slots, all filled by emblem_1 to emblem_10 from the item sheet.
    /// </summary>
    public static Sprite[] gImageEmblem = new Sprite[10];
    /// <summary>
    /// Twelve slots, filled by ring_1 to ring_12, the same count as DEF_Ring.RING has values.
    /// </summary>
    public static Sprite[] gImageRing = new Sprite[12 ];

    /// <summary>
    /// Sheets are loaded in a fixed order, and each switch writes only the slots its names map to,
    /// so no sheet overwrites another's entries.
    /// </summary>
    public static void Load()
    {
        // One local array is reused for every sheet, and each LoadAll result replaces the previous
        // one.
        Sprite[] array;
        // An empty result makes the loop below run zero times, leaving both button fields unset.
        array = Resources.LoadAll<Sprite>("ui");
        for (int i = 0; i < array.Length; i++)
        {
            // Names must match exactly and with the same case, so renaming a sprite in the sheet
            // leaves its slot null without any error.
            switch (array[i].name)
            {
                // ui_4 goes to the ON field and ui_3 to the OFF field.
                case "ui_4": gButtonON = array[i]; break;
                case "ui_3": gButtonOFF = array[i]; break;
            }
        }

        // The first sword sheet supplies the names new_sword_0 through new_sword_85.
        array = Resources.LoadAll<Sprite>("new_sword");
        for (int i = 0; i < array.Length; i++)
        {
            switch (array[i].name)
            {
                // The number after new_sword_ equals the slot index for every sword, so
                // new_sword_42 goes to gImageSword[42].
                case "new_sword_0": gImageSword[0] = array[i]; break;
                case "new_sword_1": gImageSword[1] = array[i]; break;
                case "new_sword_2": gImageSword[2] = array[i]; break;
                case "new_sword_3": gImageSword[3] = array[i]; break;
                case "new_sword_4": gImageSword[4] = array[i]; break;
                case "new_sword_5": gImageSword[5] = array[i]; break;
                case "new_sword_6": gImageSword[6] = array[i]; break;
                case "new_sword_7": gImageSword[7] = array[i]; break;
                case "new_sword_8": gImageSword[8] = array[i]; break;
                case "new_sword_9": gImageSword[9] = array[i]; break;
                case "new_sword_10": gImageSword[10] = array[i]; break;
                case "new_sword_11": gImageSword[11] = array[i]; break;
                case "new_sword_12": gImageSword[12] = array[i]; break;
                case "new_sword_13": gImageSword[13] = array[i]; break;
                case "new_sword_14": gImageSword[14] = array[i]; break;
                case "new_sword_15": gImageSword[15] = array[i]; break;
                case "new_sword_16": gImageSword[16] = array[i]; break;
                case "new_sword_17": gImageSword[17] = array[i]; break;
                case "new_sword_18": gImageSword[18] = array[i]; break;
                case "new_sword_19": gImageSword[19] = array[i]; break;
                case "new_sword_20": gImageSword[20] = array[i]; break;
                case "new_sword_21": gImageSword[21] = array[i]; break;
                case "new_sword_22": gImageSword[22] = array[i]; break;
                case "new_sword_23": gImageSword[23] = array[i]; break;
                case "new_sword_24": gImageSword[24] = array[i]; break;
                case "new_sword_25": gImageSword[25] = array[i]; break;
                case "new_sword_26": gImageSword[26] = array[i]; break;
                case "new_sword_27": gImageSword[27] = array[i]; break;
                case "new_sword_28": gImageSword[28] = array[i]; break;
                case "new_sword_29": gImageSword[29] = array[i]; break;
                case "new_sword_30": gImageSword[30] = array[i]; break;
                case "new_sword_31": gImageSword[31] = array[i]; break;
                case "new_sword_32": gImageSword[32] = array[i]; break;
                case "new_sword_33": gImageSword[33] = array[i]; break;
                case "new_sword_34": gImageSword[34] = array[i]; break;
                case "new_sword_35": gImageSword[35] = array[i]; break;
                case "new_sword_36": gImageSword[36] = array[i]; break;
                case "new_sword_37": gImageSword[37] = array[i]; break;
                case "new_sword_38": gImageSword[38] = array[i]; break;
                case "new_sword_39": gImageSword[39] = array[i]; break;
                case "new_sword_40": gImageSword[40] = array[i]; break;
                case "new_sword_41": gImageSword[41] = array[i]; break;
                case "new_sword_42": gImageSword[42] = array[i]; break;
                case "new_sword_43": gImageSword[43] = array[i]; break;
                case "new_sword_44": gImageSword[44] = array[i]; break;
                case "new_sword_45": gImageSword[45] = array[i]; break;
                case "new_sword_46": gImageSword[46] = array[i]; break;
                case "new_sword_47": gImageSword[47] = array[i]; break;
                case "new_sword_48": gImageSword[48] = array[i]; break;
                case "new_sword_49": gImageSword[49] = array[i]; break;
                case "new_sword_50": gImageSword[50] = array[i]; break;
                case "new_sword_51": gImageSword[51] = array[i]; break;
                case "new_sword_52": gImageSword[52] = array[i]; break;
                case "new_sword_53": gImageSword[53] = array[i]; break;
                case "new_sword_54": gImageSword[54] = array[i]; break;
                case "new_sword_55": gImageSword[55] = array[i]; break;
                case "new_sword_56": gImageSword[56] = array[i]; break;
                case "new_sword_57": gImageSword[57] = array[i]; break;
                case "new_sword_58": gImageSword[58] = array[i]; break;
                case "new_sword_59": gImageSword[59] = array[i]; break;
                case "new_sword_60": gImageSword[60] = array[i]; break;
                case "new_sword_61": gImageSword[61] = array[i]; break;
                case "new_sword_62": gImageSword[62] = array[i]; break;
                case "new_sword_63": gImageSword[63] = array[i]; break;
                case "new_sword_64": gImageSword[64] = array[i]; break;
                case "new_sword_65": gImageSword[65] = array[i]; break;
                case "new_sword_66": gImageSword[66] = array[i]; break;
                case "new_sword_67": gImageSword[67] = array[i]; break;
                case "new_sword_68": gImageSword[68] = array[i]; break;
                case "new_sword_69": gImageSword[69] = array[i]; break;
                case "new_sword_70": gImageSword[70] = array[i]; break;
                case "new_sword_71": gImageSword[71] = array[i]; break;
                case "new_sword_72": gImageSword[72] = array[i]; break;
                case "new_sword_73": gImageSword[73] = array[i]; break;
                case "new_sword_74": gImageSword[74] = array[i]; break;
                case "new_sword_75": gImageSword[75] = array[i]; break;
                case "new_sword_76": gImageSword[76] = array[i]; break;
                case "new_sword_77": gImageSword[77] = array[i]; break;
                case "new_sword_78": gImageSword[78] = array[i]; break;
                case "new_sword_79": gImageSword[79] = array[i]; break;
                case "new_sword_80": gImageSword[80] = array[i]; break;
                case "new_sword_81": gImageSword[81] = array[i]; break;
                case "new_sword_82": gImageSword[82] = array[i]; break;
                case "new_sword_83": gImageSword[83] = array[i]; break;
                case "new_sword_84": gImageSword[84] = array[i]; break;
                // new_sword_85 is the last name matched in this sheet, and any higher-numbered
                // sprite in it is ignored.
                case "new_sword_85": gImageSword[85] = array[i]; break;
            }
        }

        // The second sheet continues the numbering at 86, so the two sheets together cover slots 0
        // to 100 without overlap.
        array = Resources.LoadAll<Sprite>("new_sword_2");
        for (int i = 0; i < array.Length; i++)
        {
            switch (array[i].name)
            {
                // This switch lists only 86 to 100, so a lower-numbered sword in this sheet would
                // be ignored.
                case "new_sword_86": gImageSword[86] = array[i]; break;
                case "new_sword_87": gImageSword[87] = array[i]; break;
                case "new_sword_88": gImageSword[88] = array[i]; break;
                case "new_sword_89": gImageSword[89] = array[i]; break;
                case "new_sword_90": gImageSword[90] = array[i]; break;
                case "new_sword_91": gImageSword[91] = array[i]; break;
                case "new_sword_92": gImageSword[92] = array[i]; break;
                case "new_sword_93": gImageSword[93] = array[i]; break;
                case "new_sword_94": gImageSword[94] = array[i]; break;
                case "new_sword_95": gImageSword[95] = array[i]; break;
                case "new_sword_96": gImageSword[96] = array[i]; break;
                case "new_sword_97": gImageSword[97] = array[i]; break;
                case "new_sword_98": gImageSword[98] = array[i]; break;
                case "new_sword_99": gImageSword[99] = array[i]; break;
                // Slot 100 is the last one filled; indices 101 to 119 stay null.
                case "new_sword_100": gImageSword[100] = array[i]; break;
            }
        }

        // Monster and boss sprites share one sheet and are told apart by their monster_ and boss_
        // prefixes.
        array = Resources.LoadAll<Sprite>("monster");
        for (int i = 0; i < array.Length; i++)
        {
            switch (array[i].name)
            {
                // monster_N goes to gImageMonster[N] for N from 0 to 20.
                case "monster_0": gImageMonster[0] = array[i]; break;
                case "monster_1": gImageMonster[1] = array[i]; break;
                case "monster_2": gImageMonster[2] = array[i]; break;
                case "monster_3": gImageMonster[3] = array[i]; break;
                case "monster_4": gImageMonster[4] = array[i]; break;
                case "monster_5": gImageMonster[5] = array[i]; break;
                case "monster_6": gImageMonster[6] = array[i]; break;
                case "monster_7": gImageMonster[7] = array[i]; break;
                case "monster_8": gImageMonster[8] = array[i]; break;
                case "monster_9": gImageMonster[9] = array[i]; break;
                case "monster_10": gImageMonster[10] = array[i]; break;
                case "monster_11": gImageMonster[11] = array[i]; break;
                case "monster_12": gImageMonster[12] = array[i]; break;
                case "monster_13": gImageMonster[13] = array[i]; break;
                case "monster_14": gImageMonster[14] = array[i]; break;
                case "monster_15": gImageMonster[15] = array[i]; break;
                case "monster_16": gImageMonster[16] = array[i]; break;
                case "monster_17": gImageMonster[17] = array[i]; break;
                case "monster_18": gImageMonster[18] = array[i]; break;
                case "monster_19": gImageMonster[19] = array[i]; break;
                // Slot 20 is the highest monster slot filled; indices 21 to 99 stay null.
                case "monster_20": gImageMonster[20] = array[i]; break;

                // boss_N goes to gImageBoss[N] over the same 0 to 20 range, leaving slots 21 to 99
                // null.
                case "boss_0": gImageBoss[0] = array[i]; break;
                case "boss_1": gImageBoss[1] = array[i]; break;
                case "boss_2": gImageBoss[2] = array[i]; break;
                case "boss_3": gImageBoss[3] = array[i]; break;
                case "boss_4": gImageBoss[4] = array[i]; break;
                case "boss_5": gImageBoss[5] = array[i]; break;
                case "boss_6": gImageBoss[6] = array[i]; break;
                case "boss_7": gImageBoss[7] = array[i]; break;
                case "boss_8": gImageBoss[8] = array[i]; break;
                case "boss_9": gImageBoss[9] = array[i]; break;
                case "boss_10": gImageBoss[10] = array[i]; break;
                case "boss_11": gImageBoss[11] = array[i]; break;
                case "boss_12": gImageBoss[12] = array[i]; break;
                case "boss_13": gImageBoss[13] = array[i]; break;
                case "boss_14": gImageBoss[14] = array[i]; break;
                case "boss_15": gImageBoss[15] = array[i]; break;
                case "boss_16": gImageBoss[16] = array[i]; break;
                case "boss_17": gImageBoss[17] = array[i]; break;
                case "boss_18": gImageBoss[18] = array[i]; break;
                case "boss_19": gImageBoss[19] = array[i]; break;
                case "boss_20": gImageBoss[20] = array[i]; break;
            }
        }


        // One costume sheet is split into four arrays by consecutive blocks of six names.
        array = Resources.LoadAll<Sprite>("costume");
        for (int i = 0; i < array.Length; i++)
        {
            switch (array[i].name)
            {
                // costume_0 to costume_5 fill helmet slots 0 to 5 one to one.
                case "costume_0": gImageHelmet[0] = array[i]; break;
                case "costume_1": gImageHelmet[1] = array[i]; break;
                case "costume_2": gImageHelmet[2] = array[i]; break;
                case "costume_3": gImageHelmet[3] = array[i]; break;
                case "costume_4": gImageHelmet[4] = array[i]; break;
                case "costume_5": gImageHelmet[5] = array[i]; break;

                // Armor starts at costume_6, so its slot is the number minus 6: costume_9 goes to
                // slot 3.
                case "costume_6": gImageArmor[0] = array[i]; break;
                case "costume_7": gImageArmor[1] = array[i]; break;
                case "costume_8": gImageArmor[2] = array[i]; break;
                case "costume_9": gImageArmor[3] = array[i]; break;
                case "costume_10": gImageArmor[4] = array[i]; break;
                case "costume_11": gImageArmor[5] = array[i]; break;

                // A shield's slot is the number minus 12: costume_15 goes to slot 3.
                case "costume_12": gImageShield[0] = array[i]; break;
                case "costume_13": gImageShield[1] = array[i]; break;
                case "costume_14": gImageShield[2] = array[i]; break;
                case "costume_15": gImageShield[3] = array[i]; break;
                case "costume_16": gImageShield[4] = array[i]; break;
                case "costume_17": gImageShield[5] = array[i]; break;

                // A wing's slot is the number minus 18: costume_23 goes to slot 5, the last one
                // filled.
                case "costume_18": gImageWing[0] = array[i]; break;
                case "costume_19": gImageWing[1] = array[i]; break;
                case "costume_20": gImageWing[2] = array[i]; break;
                case "costume_21": gImageWing[3] = array[i]; break;
                case "costume_22": gImageWing[4] = array[i]; break;
                case "costume_23": gImageWing[5] = array[i]; break;
            }
        }

        // Emblem names start at 1, so emblem_N goes to slot N minus 1.
        array = Resources.LoadAll<Sprite>("item");
        for (int i = 0; i < array.Length; i++)
        {
            switch (array[i].name)
            {
                case "emblem_1": gImageEmblem[0] = array[i]; break;
                case "emblem_2": gImageEmblem[1] = array[i]; break;
                case "emblem_3": gImageEmblem[2] = array[i]; break;
                case "emblem_4": gImageEmblem[3] = array[i]; break;
                case "emblem_5": gImageEmblem[4] = array[i]; break;
                case "emblem_6": gImageEmblem[5] = array[i]; break;
                case "emblem_7": gImageEmblem[6] = array[i]; break;
                case "emblem_8": gImageEmblem[7] = array[i]; break;
                case "emblem_9": gImageEmblem[8] = array[i]; break;
                // emblem_10 fills slot 9, the last of the ten.
                case "emblem_10": gImageEmblem[9] = array[i]; break;
            }
        }
        // The item sheet is loaded again and scanned a second time, this pass matching only ring
        // names.
        array = Resources.LoadAll<Sprite>("item");
        for (int i = 0; i < array.Length; i++)
        {
            switch (array[i].name)
            {
                // ring_N goes to slot N minus 1.
                case "ring_1": gImageRing[0] = array[i]; break;
                case "ring_2": gImageRing[1] = array[i]; break;
                case "ring_3": gImageRing[2] = array[i]; break;
                case "ring_4": gImageRing[3] = array[i]; break;
                case "ring_5": gImageRing[4] = array[i]; break;
                case "ring_6": gImageRing[5] = array[i]; break;
                case "ring_7": gImageRing[6] = array[i]; break;
                case "ring_8": gImageRing[7] = array[i]; break;
                case "ring_9": gImageRing[8] = array[i]; break;
                case "ring_10": gImageRing[9] = array[i]; break;
                case "ring_11": gImageRing[10] = array[i]; break;
                // ring_12 fills slot 11, the last of the twelve.
                case "ring_12": gImageRing[11] = array[i]; break;
            }
        }
    }
}
