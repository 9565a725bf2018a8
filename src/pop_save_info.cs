/*
 * Shows a one-time info popup while DEF.MONSTER is negative and clears that marker on close. It
 * also keeps static per-type costume counters fed by GET_COSTUME.
 */
using UnityEngine;

using UnityEngine.UI;
using System.Text;

public class pop_save_info : MonoBehaviour
{
    private page_field m_PageField;

    private Move m_POPMotion;

    private Text m_TextLevel;
    private Text m_TextCoin;

    private Image m_IconMonster;

    StringBuilder m_TempStr = new StringBuilder();

    public void Open()
    {
        // Any zero or positive value hides the popup instead of showing it.
        if (DEF.MONSTER < 0)
        {
            gameObject.SetActive(true);
            m_POPMotion.StartMotion();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void OnClick_Close()
    {
        gameObject.SetActive(false);

        // Resetting to 0 and saving means later Open calls keep the popup hidden until the value
        // turns negative again.
        DEF.MONSTER = 0;
        DEF.SAVE();
    }

    public static long SAVE_GOLD = 0;
    public static long SAVE_JEWEL = 0;

    public static long SAVE_HELMET = 0;
    public static long SAVE_ARMOR = 0;
    public static long SAVE_SHEILD = 0;
    public static long SAVE_WING = 0;

    public static void GET_COSTUME(int nWeapon)
    {
        // Only the four costume types are counted; any other weapon value leaves every counter
        // unchanged.
        switch ((DEF_WEAPON.WEAPON)nWeapon)
        {
            case DEF_WEAPON.WEAPON.HELMET: SAVE_HELMET++; break;
            case DEF_WEAPON.WEAPON.ARMOR: SAVE_ARMOR++; break;
            case DEF_WEAPON.WEAPON.SHIELD: SAVE_SHEILD++; break;
            case DEF_WEAPON.WEAPON.WING: SAVE_WING++; break;
        }
    }

    public void Init(page_field nPageField)
    {
        m_PageField = nPageField;
        m_POPMotion = transform.Find("info").GetComponent<Move>();
        m_TextLevel = transform.Find("info").Find("level").GetComponent<Text>();
        m_TextCoin = transform.Find("info").Find("coin").GetComponent<Text>();

        m_IconMonster = transform.Find("info").Find("monster").GetComponent<Image>();
    }
}
