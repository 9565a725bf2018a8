/*
 * One confirmation popup serves two kinds of upgrade: field stats handled by page_field and
 * costume items handled by pop_weapon. Each Open overload records the kind and the enum value,
 * sets the message and the price label, and shows the popup. OnClick_Upgrade sends the
 * confirmation to the matching Confirm_ method, refreshes that owner's upgrade text and closes.
 * Init must supply both owners and cache the child texts before any Open.
 */
using UnityEngine;
using UnityEngine.UI;

public class pop_confirm_upgrade_field : MonoBehaviour {

    /// <summary>
    /// Picks whether OnClick_Upgrade reads m_Field or m_Costume; only the one set by the latest
    /// Open applies.
    /// </summary>
    private bool m_UpgradeField = true;

    private DEF_UPGRADE.FIELD m_Field = DEF_UPGRADE.FIELD.ATTACK;
    private DEF_UPGRADE.COSTUME m_Costume = DEF_UPGRADE.COSTUME.START;

    private page_field  m_PageField = null;
    private pop_weapon m_POPWeapon = null;

    private Move m_Motion = null;
    private Text m_Text = null;
    private Text m_TextGold = null;
    private Text m_TextCash = null;

    public void Open(DEF_UPGRADE.FIELD nField, long nGold) {
        this.m_Field = nField;
        this.m_UpgradeField = true;

        this.gameObject.SetActive(true);
        this.m_Motion.StartMotion();

        // Both price labels are hidden first so only the one picked by the case shows. A value
        // outside these cases leaves both hidden and keeps the previous message.
        this.m_TextGold.gameObject.SetActive(false);
        this.m_TextCash.gameObject.SetActive(false);

        switch(this.m_Field) {
            // ATTACK, CRITICAL and CRITICAL_RATE are priced in gold; SPEED and HP use the cash
            // label.
            case DEF_UPGRADE.FIELD.ATTACK:
                this.m_TextGold.gameObject.SetActive(true);
                this.m_Text.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_UPGRADE_ATTACK);
            break;
            case DEF_UPGRADE.FIELD.CRITICAL:
                this.m_TextGold.gameObject.SetActive(true);
                this.m_Text.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_UPGRADE_CRITICAL);
            break;
            case DEF_UPGRADE.FIELD.CRITICAL_RATE:
                this.m_TextGold.gameObject.SetActive(true);
                this.m_Text.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_UPGRADE_CRITICAL_RATE);
            break;
            case DEF_UPGRADE.FIELD.SPEED:
                this.m_TextCash.gameObject.SetActive(true);
                this.m_Text.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_UPGRADE_ATTACK_SPEED);
            break;
            case DEF_UPGRADE.FIELD.HP:
                this.m_TextCash.gameObject.SetActive(true);
                this.m_Text.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_UPGRADE_HP);
            break;
        }
        // Both labels get the same amount; only the visible one matters.
        this.m_TextGold.text = nGold.ToString();
        this.m_TextCash.text = nGold.ToString();
    }
    public void Open(DEF_UPGRADE.COSTUME nCostume, long nCash) {
        this.m_Costume = nCostume;
        this.m_UpgradeField = false;

        this.gameObject.SetActive(true);
        this.m_Motion.StartMotion();

        // A costume value outside these cases keeps the previous message text.
        switch(this.m_Costume) {
            case DEF_UPGRADE.COSTUME.START: 
                this.m_Text.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_UPGRADE_ITEM_LEVEL);
            break;
            case DEF_UPGRADE.COSTUME.JUMP_RATE: 
                this.m_Text.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_UPGRADE_ITEM_MAKE_X2);
            break;
            case DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE: 
                this.m_Text.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_UPGRADE_ITEM_MAKE_X3);
            break;
            case DEF_UPGRADE.COSTUME.GET_RATE: 
                this.m_Text.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_UPGRADE_ITEM_GET_X2);
            break;
            case DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE: 
                this.m_Text.text = DEF_Language.GetRealtime(DEF_Language.REALTIME.MESSAGE_UPGRADE_ITEM_GET_X3);
            break;
        }

        // Costume upgrades always show the cash label; the gold label is hidden because an earlier
        // field Open may have shown it.
        this.m_TextGold.gameObject.SetActive(false);
        this.m_TextCash.gameObject.SetActive(true);
        this.m_TextCash.text = nCash.ToString();
    }
    public void OnClick_Close() {
        this.gameObject.SetActive(false);
    }
    public void OnClick_Upgrade() {
        // Branches on the kind recorded by the most recent Open.
        if(this.m_UpgradeField) {
            switch(this.m_Field) {
                case DEF_UPGRADE.FIELD.ATTACK: 
                    this.m_PageField.Confirm_Upgrade_Attack();
                break;
                case DEF_UPGRADE.FIELD.CRITICAL: 
                    this.m_PageField.Confirm_Upgrade_Critical();
                break;
                case DEF_UPGRADE.FIELD.CRITICAL_RATE: 
                    this.m_PageField.Confirm_Upgrade_Critical_Rate();
                break;
                case DEF_UPGRADE.FIELD.SPEED: 
                    this.m_PageField.Confirm_Upgrade_Speed();
                break;
                case DEF_UPGRADE.FIELD.HP: 
                    this.m_PageField.Confirm_Upgrade_HP();
                break;
            }
            // Runs after whichever confirm method was called, including when no case matched.
            this.m_PageField.RefreshUpgradeText();
        } else {
            switch(this.m_Costume) {
                case DEF_UPGRADE.COSTUME.START:
                    this.m_POPWeapon.Confirm_UpgradeStart();
                break;
                case DEF_UPGRADE.COSTUME.JUMP_RATE:
                    this.m_POPWeapon.Confirm_UpgradeJump2Rate();
                break;
                case DEF_UPGRADE.COSTUME.DOUBLE_JUMP_RATE:
                    this.m_POPWeapon.Confirm_UpgradeJump3Rate();
                break;
                case DEF_UPGRADE.COSTUME.GET_RATE:
                    this.m_POPWeapon.Confirm_UpgradeGet2Rate();
                break;
                case DEF_UPGRADE.COSTUME.DOUBLE_GET_RATE:
                    this.m_POPWeapon.Confirm_UpgradeGet3Rate();
                break;
            }

            this.m_POPWeapon.RefreshUpgradeText();
        }
        // Closes the popup after every confirmation, whatever the Confirm_ call did.
        this.OnClick_Close();
    }

    //---------------- private ---------------------------------

    public void Init(page_field nPageField, pop_weapon nPOPWeapon) {
        this.m_PageField = nPageField;
        this.m_POPWeapon = nPOPWeapon;
        this.m_Motion = this.transform.Find("pop").GetComponent<Move>();
        this.m_Text = this.m_Motion.transform.Find("text").GetComponent<Text>();
        this.m_TextGold = this.m_Motion.transform.Find("button").Find("gold").GetComponent<Text>();
        this.m_TextCash = this.m_Motion.transform.Find("button").Find("cash").GetComponent<Text>();
    }
}
