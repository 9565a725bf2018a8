/*
 * Runs the field screen: its UI wiring, the money, upgrade and equipment displays, normal kills
 * and boss fights. Init must run first, because it looks up every UI reference and fills the
 * pooled effect arrays that the rest of the class uses. Some outside caller invokes RealTimeUpdate
 * each frame. That call turns elapsed Time.deltaTime into attack periods, and each period either
 * collects a normal kill through GetItem or damages the boss through AttackBoss. FixedUpdate polls
 * the balances, the coin-box effect, the static skill-grant flags and the ring arrow. A boss fight
 * is marked only by the boss and hero panels being active, and most buttons answer with an alert
 * while it lasts. Progress and balances live in static DEF fields, which this page changes and
 * then persists with DEF.SAVE.
 */
using ScottGarland;
using Spine.Unity;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MonoBehaviour for the field page. Its state is split between instance fields for the current
/// fight and static DEF values for saved progress.
/// </summary>
public class page_field : MonoBehaviour {
   /// <summary>
   /// Enters the page. It starts the field music, shows the page, hides the five upgrade bursts,
   /// redraws every section, starts in normal mode and opens the save-info popup.
   /// </summary>
   public void Open() {
      MySound.GetInstance().PlayBGM(MySound.BGM.FIELD);
      this.gameObject.SetActive(true);
      // The upgrade particle objects are switched off here and switched on again only by a
      // successful Confirm_Upgrade_* call, so only upgrades bought during this visit show a burst.
      this.m_EffectAttack.gameObject.SetActive(false);
      this.m_EffectCritical.gameObject.SetActive(false);
      this.m_EffectCriticalRate.gameObject.SetActive(false);
      this.m_EffectSpeed.gameObject.SetActive(false);
      this.m_EffectHP.gameObject.SetActive(false);
      DEF_UTILITY.ChangeCostume(this.m_SpineHero);
      this.RefreshEquipInfo();
      this.RefreshCoinInfo();
      this.RefreshJewelInfo();
      this.RefreshMastInfo();
      this.RefreshGoldSaveBox();
      this.RefreshUpgradeText();
      this.RefreshUpgradeButton();
      // Called with false on every entry, so reopening the page always leaves any boss fight that
      // was running and resets to the normal-monster view.
      this.RefreshMonster(false);
      this.m_POPSaveInfo.Open();
   }

   /// <summary>
   /// Applies the hero's costume, then counts changes in armour grade while DEF.RATE is 0. A grade
   /// is the best level divided by 5 with integer division. For example, helmet levels 10 to 14 are
   /// all grade 2, so only crossing a multiple of 5 counts as a change.
   /// </summary>
   public void ChangeCostume() {
      DEF_UTILITY.ChangeCostume(this.m_SpineHero);
      if (DEF.RATE == 0) {
         // One call adds at most one to the counter, even if several slots changed grade at once.
         // All four stored grades are resynced together.
         if (this.m_HelmetGrade != DEF.BEST_HELMET / 5 || this.m_ArmorGrade != DEF.BEST_ARMOR / 5 || this.m_ShieldGrade != DEF.BEST_SHIELD / 5 || this.m_WingGrade != DEF.BEST_WING / 5) {
            this.m_HelmetGrade = DEF.BEST_HELMET / 5;
            this.m_ArmorGrade = DEF.BEST_ARMOR / 5;
            this.m_ShieldGrade = DEF.BEST_SHIELD / 5;
            this.m_WingGrade = DEF.BEST_WING / 5;
            this.m_CostumeChageCount++;
         }

         // Each popup is shown once. The first change takes the counter from 0 to 1, opens the
         // first popup and jumps it to 2. The next change takes it to 3, opens the rate popup and
         // jumps it to 4. Later changes go 5, 6 and on, and match neither branch. The counter is
         // held only in this instance.
         if (this.m_CostumeChageCount == 1) {
            this.m_POPRate.OpenFirstPOP();
            this.m_CostumeChageCount = 2;
         } else if (this.m_CostumeChageCount == 3) {
            this.m_POPRate.OpenRatePOP();
            this.m_CostumeChageCount = 4;
         }
      }
   }

   /// <summary>
   /// Leaving for the sword page is refused during a boss fight. Otherwise the page hides itself
   /// and hands navigation to the RootInit given in Init.
   /// </summary>
   public void OnClick_GoSword() {
      if (this.m_BossInfo.gameObject.activeSelf) {
         pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_MOVE));
      } else {
         this.gameObject.SetActive(false);
         this.m_Root.MovePageInfo(false);
      }
   }

   /// <summary>
   /// The four weapon handlers differ only in the slot they pass. Each refuses during a boss fight,
   /// because the weapon popup is the place where equipment can change.
   /// </summary>
   public void OnClick_OpenWeaponHelmet() {
      if (this.m_BossInfo.gameObject.activeSelf) {
         pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_OPEN));
      } else {
         this.m_POPWeapon.Open(DEF_WEAPON.WEAPON.HELMET);
      }
   }

   public void OnClick_OpenWeaponArmor() {
      if (this.m_BossInfo.gameObject.activeSelf) {
         pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_OPEN));
      } else {
         this.m_POPWeapon.Open(DEF_WEAPON.WEAPON.ARMOR);
      }
   }

   public void OnClick_OpenWeaponShield() {
      if (this.m_BossInfo.gameObject.activeSelf) {
         pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_OPEN));
      } else {
         this.m_POPWeapon.Open(DEF_WEAPON.WEAPON.SHIELD);
      }
   }

   public void OnClick_OpenWeaponWing() {
      if (this.m_BossInfo.gameObject.activeSelf) {
         pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_OPEN));
      } else {
         this.m_POPWeapon.Open(DEF_WEAPON.WEAPON.WING);
      }
   }

   /// <summary>
   /// Enters boss mode for the current stage. RefreshMonster(true) resets both HP pools and the
   /// monster attack timer.
   /// </summary>
   public void OnClick_WaffBoss() {
      this.RefreshMonster(true);
   }

   /// <summary>
   /// Leaves boss mode without a result popup. The boss and hero HP are simply abandoned and reset
   /// the next time a fight starts.
   /// </summary>
   public void OnClick_OutBoss() {
      this.RefreshMonster(false);
   }

   /// <summary>
   /// The boss panel's active flag is the only boss-fight state. Every guard in this class reads
   /// this flag or the hero panel flag, and RefreshMonster always sets both together.
   /// </summary>
   public bool IsBoss() {
      return this.m_BossInfo.gameObject.activeSelf;
   }

   /// <summary>
   /// Upgrades are done in two steps. OnClick_* checks boss mode and the balance, then opens the
   /// confirm popup with the price. The matching Confirm_* applies the upgrade. Attack, critical
   /// and critical-rate are paid in gold, while speed and HP are paid in jewels.
   /// </summary>
   public void OnClick_Upgrade_Attack() {
      MySound.GetInstance().Play("touch");
      if (this.m_BossInfo.gameObject.activeSelf) {
         pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_UPGRADE));
      } else {
         long nNeed = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.ATTACK);
         // The test is strict, so a balance equal to the price is enough. With a price of 500 and
         // gold of 500, the confirm popup opens.
         if (nNeed > DEF.GOLD) {
            pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_COIN));
         } else {
            this.OpenConfirmPOP(DEF_UPGRADE.FIELD.ATTACK, nNeed);
         }
      }
   }

   /// <summary>
   /// Runs after the player accepts the confirm popup. The balance is not checked again here, so
   /// the check in OnClick_Upgrade_Attack is the only affordability guard.
   /// </summary>
   public void Confirm_Upgrade_Attack() {
      MySound.GetInstance().Play("touch");
      // The price is captured before UPGRADE runs. The charge is therefore the price computed for
      // the level being bought, even if UPGRADE changes the level that NEED_COIN reads.
      long nNeed = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.ATTACK);
      if (DEF_UPGRADE.UPGRADE(DEF_UPGRADE.FIELD.ATTACK)) {
         this.m_EffectAttack.gameObject.SetActive(true);
         this.m_EffectAttack.Play();
         // USE_GOLD takes a signed amount, negative to spend. GetItem passes +1 to USE_JEWEL to
         // add a jewel. Gold is taken only when UPGRADE returned true.
         DEF.USE_GOLD(-nNeed);
         DEF.SAVE();
         // The balance label and buy buttons are not redrawn here. The next FixedUpdate sees that
         // DEF.GOLD differs from m_Coin and refreshes both through RefreshCoinInfo.
         this.RefreshUpgradeText();
      }
   }

   public void OnClick_Upgrade_Critical() {
      MySound.GetInstance().Play("touch");
      if (this.m_BossInfo.gameObject.activeSelf) {
         pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_UPGRADE));
      } else {
         long nNeed = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.CRITICAL);
         if (nNeed > DEF.GOLD) {
            pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_COIN));
         } else {
            this.OpenConfirmPOP(DEF_UPGRADE.FIELD.CRITICAL, nNeed);
         }
      }
   }

   public void Confirm_Upgrade_Critical() {
      MySound.GetInstance().Play("touch");
      long nNeed = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.CRITICAL);
      if (DEF_UPGRADE.UPGRADE(DEF_UPGRADE.FIELD.CRITICAL)) {
         this.m_EffectCritical.gameObject.SetActive(true);
         this.m_EffectCritical.Play();
         DEF.USE_GOLD(-nNeed);
         DEF.SAVE();
         this.RefreshUpgradeText();
      }
   }

   public void OnClick_Upgrade_Critical_Rate() {
      // Once the stored critical-rate level reaches MAX_FIELD_LEVEL, the click is ignored
      // completely: no sound, no alert and no popup.
      if (DEF_UPGRADE.MAX_FIELD_LEVEL(DEF_UPGRADE.FIELD.CRITICAL_RATE) > DEF.UPGRADE_LEVEL_FIELD[(int)DEF_UPGRADE.FIELD.CRITICAL_RATE]) {
         MySound.GetInstance().Play("touch");
         if (this.m_BossInfo.gameObject.activeSelf) {
            pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_UPGRADE));
         } else {
            long nNeed = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.CRITICAL_RATE);
            if (nNeed > DEF.GOLD) {
               pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_COIN));
            } else {
               this.OpenConfirmPOP(DEF_UPGRADE.FIELD.CRITICAL_RATE, nNeed);
            }
         }
      }
   }

   public void Confirm_Upgrade_Critical_Rate() {
      MySound.GetInstance().Play("touch");
      long nNeed = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.CRITICAL_RATE);
      if (DEF_UPGRADE.UPGRADE(DEF_UPGRADE.FIELD.CRITICAL_RATE)) {
         this.m_EffectCriticalRate.gameObject.SetActive(true);
         this.m_EffectCriticalRate.Play();
         DEF.USE_GOLD(-nNeed);
         DEF.SAVE();
         this.RefreshUpgradeText();
      }
   }

   public void OnClick_Upgrade_Speed() {
      MySound.GetInstance().Play("touch");
      if (this.m_BossInfo.gameObject.activeSelf) {
         pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_UPGRADE));
      } else if (!DEF_UPGRADE.IsMax(DEF_UPGRADE.FIELD.SPEED)) {
         long nNeed = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.SPEED);
         // Speed is priced in jewels, so a shortfall shows the cash alert instead of the coin
         // alert.
         if (nNeed > DEF.JEWEL) {
            pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
         } else {
            this.OpenConfirmPOP(DEF_UPGRADE.FIELD.SPEED, nNeed);
         }
      }
   }

   public void Confirm_Upgrade_Speed() {
      // The confirm step checks the level cap again, so confirming at the maximum does nothing and
      // spends nothing.
      if (DEF_UPGRADE.MAX_FIELD_LEVEL(DEF_UPGRADE.FIELD.SPEED) > DEF.UPGRADE_LEVEL_FIELD[(int)DEF_UPGRADE.FIELD.SPEED]) {
         MySound.GetInstance().Play("touch");
         long nNeed = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.SPEED);
         if (DEF_UPGRADE.UPGRADE(DEF_UPGRADE.FIELD.SPEED)) {
            this.m_EffectSpeed.gameObject.SetActive(true);
            this.m_EffectSpeed.Play();
            DEF.USE_JEWEL(-nNeed);
            DEF.SAVE();
            this.RefreshUpgradeText();
         }
      }
   }

   /// <summary>
   /// HP is paid in jewels like speed, but no cap is checked here. Whether a maxed HP upgrade is
   /// refused depends on DEF_UPGRADE.UPGRADE returning false.
   /// </summary>
   public void OnClick_Upgrade_HP() {
      MySound.GetInstance().Play("touch");
      if (this.m_BossInfo.gameObject.activeSelf) {
         pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_WAIT_UPGRADE));
      } else {
         long nNeed = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.HP);
         if (nNeed > DEF.JEWEL) {
            pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
         } else {
            this.OpenConfirmPOP(DEF_UPGRADE.FIELD.HP, nNeed);
         }
      }
   }

   public void Confirm_Upgrade_HP() {
      MySound.GetInstance().Play("touch");
      long nNeed = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.HP);
      if (DEF_UPGRADE.UPGRADE(DEF_UPGRADE.FIELD.HP)) {
         this.m_EffectHP.gameObject.SetActive(true);
         this.m_EffectHP.Play();
         DEF.USE_JEWEL(-nNeed);
         DEF.SAVE();
         this.RefreshUpgradeText();
      }
   }

   /// <summary>
   /// The three skill handlers open the same confirm popup and activate exactly one of its three
   /// text labels. That active label is the only record of which skill was picked, and both confirm
   /// handlers read it back. Clearing the static flag means only a grant made after this choice is
   /// applied.
   /// </summary>
   public void OnClick_UseSkill_Speed() {
      this.m_POPSkill.gameObject.SetActive(true);
      this.m_POPSkill.StartMotion();
      this.m_POPSkillTextSpeed.gameObject.SetActive(true);
      this.m_POPSkillTextGold.gameObject.SetActive(false);
      this.m_POPSkillTextWeapon.gameObject.SetActive(false);
      page_field.gSkillSpeed = false;
   }

   public void OnClick_UseSkill_Coin() {
      page_field.gSkillCoin = false;
      this.m_POPSkill.gameObject.SetActive(true);
      this.m_POPSkill.StartMotion();
      this.m_POPSkillTextSpeed.gameObject.SetActive(false);
      this.m_POPSkillTextGold.gameObject.SetActive(true);
      this.m_POPSkillTextWeapon.gameObject.SetActive(false);
   }

   public void OnClick_UseSkill_Costume() {
      page_field.gSkillCostume = false;
      this.m_POPSkill.gameObject.SetActive(true);
      this.m_POPSkill.StartMotion();
      this.m_POPSkillTextSpeed.gameObject.SetActive(false);
      this.m_POPSkillTextGold.gameObject.SetActive(false);
      this.m_POPSkillTextWeapon.gameObject.SetActive(true);
   }

   /// <summary>
   /// The popup is hidden before the rewarded ad is requested. Branches are checked in the order
   /// speed, then gold. If neither label is active, the weapon ad is requested.
   /// </summary>
   public void OnClick_UseSkill_Confirm() {
      this.m_POPSkill.gameObject.SetActive(false);
      if (this.m_POPSkillTextSpeed.gameObject.activeSelf) {
         MyUnityADS.GetInstance().ShowRewardedAd(MyUnityADS.FROM.SKILL_SPEED);
      } else if (this.m_POPSkillTextGold.gameObject.activeSelf) {
         MyUnityADS.GetInstance().ShowRewardedAd(MyUnityADS.FROM.SKILL_COIN);
      } else {
         MyUnityADS.GetInstance().ShowRewardedAd(MyUnityADS.FROM.SKILL_WEAPON);
      }
   }

   /// <summary>
   /// Buys the picked skill with jewels instead of an ad. It costs 100, and exactly 100 jewels are
   /// enough. Setting the static flag defers the grant: CheckVideoResult adds the time and saves on
   /// the next FixedUpdate.
   /// </summary>
   public void OnClick_UseSkill_ByCash_Confirm() {
      this.m_POPSkill.gameObject.SetActive(false);
      if (DEF.JEWEL < 100) {
         pop_alert.GetInstance().Open(DEF_Language.GetRealtime(DEF_Language.REALTIME.ALERT_LESS_CASH));
      } else {
         DEF.USE_JEWEL(-100);
         if (this.m_POPSkillTextSpeed.gameObject.activeSelf) {
            page_field.gSkillSpeed = true;
         } else if (this.m_POPSkillTextGold.gameObject.activeSelf) {
            page_field.gSkillCoin = true;
         } else {
            page_field.gSkillCostume = true;
         }
      }
   }

   /// <summary>
   /// Forwards an upgrade row and its price to the shared confirm popup. The other overload below
   /// does the same for a DEF_UPGRADE.COSTUME value.
   /// </summary>
   public void OpenConfirmPOP(DEF_UPGRADE.FIELD nField, long nNeed) {
      this.m_POPConfrimUpgrade.Open(nField, nNeed);
   }

   public void OpenConfirmPOP(DEF_UPGRADE.COSTUME nCostume, long nNeed) {
      this.m_POPConfrimUpgrade.Open(nCostume, nNeed);
   }

   /// <summary>
   /// While the save-box popup is open, RealTimeUpdate stops all combat and reward timing.
   /// </summary>
   public void OnClick_GoldBox() {
      this.m_POPSaveBox.Open();
   }

   /// <summary>
   /// Writes the level, title and price for all five upgrade rows. Prices are shown as the plain
   /// ToString of NEED_COIN, without the money formatting used for balances.
   /// </summary>
   public void RefreshUpgradeText() {
      this.m_TextAttackLevel.text = DEF_UPGRADE.TEXT_LEVEL(DEF_UPGRADE.FIELD.ATTACK);
      this.m_TextCriticalLevel.text = DEF_UPGRADE.TEXT_LEVEL(DEF_UPGRADE.FIELD.CRITICAL);
      this.m_TextCriticalRateLevel.text = DEF_UPGRADE.TEXT_LEVEL(DEF_UPGRADE.FIELD.CRITICAL_RATE);
      this.m_TextSpeedLevel.text = DEF_UPGRADE.TEXT_LEVEL(DEF_UPGRADE.FIELD.SPEED);
      this.m_TextHPLevel.text = DEF_UPGRADE.TEXT_LEVEL(DEF_UPGRADE.FIELD.HP);
      this.m_TextAttackTitle.text = DEF_UPGRADE.TEXT_TITLE(DEF_UPGRADE.FIELD.ATTACK);
      this.m_TextCriticalTitle.text = DEF_UPGRADE.TEXT_TITLE(DEF_UPGRADE.FIELD.CRITICAL);
      this.m_TextCriticalRateTitle.text = DEF_UPGRADE.TEXT_TITLE(DEF_UPGRADE.FIELD.CRITICAL_RATE);
      this.m_TextSpeedTitle.text = DEF_UPGRADE.TEXT_TITLE(DEF_UPGRADE.FIELD.SPEED);
      this.m_TextHPTitle.text = DEF_UPGRADE.TEXT_TITLE(DEF_UPGRADE.FIELD.HP);
      this.m_TextAttackCoin.text = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.ATTACK).ToString();
      this.m_TextCriticalCoin.text = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.CRITICAL).ToString();
      this.m_TextCriticalRateCoin.text = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.CRITICAL_RATE).ToString();
      this.m_TextSpeedCoin.text = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.SPEED).ToString();
      this.m_TextHPCoin.text = DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.HP).ToString();
   }

   public void RefreshMonster(bool nBoss) {
      // A negative DEF.MONSTER is clamped to 0 for labels, rewards and sprite lookup. The
      // displayed level is the index plus one, so stage 4 shows as level 5.
      int nMonster = DEF.MONSTER;
      nMonster = ((nMonster < 0) ? 0 : nMonster);
      // Because this label is emptied here, the boss title copied from it in the boss branch is
      // empty as well.
      this.m_LevelMonster.text = "";
      this.m_LevelMonsterInWaff.text = DEF_UTILITY.FORMAL_LEVEL(nMonster + 1);
      this.m_LevelMonsterInBoss.text = DEF_UTILITY.FORMAL_LEVEL(nMonster + 1);
      this.m_TextMonsterGold.text = DEF_UTILITY.GetMoneyText(DEF_MONSTER.REWARD_RUBY(nMonster));
      if (nBoss) {
         // The sprite index wraps with the modulus, so stage IMAGE_COUNT uses sprite 0 again and
         // the picture set cycles.
         this.m_ImageMonster.sprite = DEF_Sprite.gImageBoss[nMonster % DEF_MONSTER.IMAGE_COUNT];
         this.m_BossInfo.gameObject.SetActive(true);
         this.m_HeroInfo.gameObject.SetActive(true);
         this.m_RewardInfo.gameObject.SetActive(true);
         this.m_RewardInfoJewel.text = DEF_MONSTER.REWARD_RUBY(nMonster).ToString();
         this.m_ButtonWaff.gameObject.SetActive(false);
         this.m_ButtonWaffTutorialArrow.gameObject.SetActive(false);
         this.m_IconGoldSaveBox.gameObject.SetActive(false);
         this.m_TextBossTitle.text = this.m_LevelMonster.text;
         // A fight always starts at full HP on both sides. The maximum values stay fixed for the
         // fight and act as the denominators of the HP gauges.
         this.m_BossHP = DEF_MONSTER.HP(nMonster);
         this.m_BossHPMax = DEF_MONSTER.HP(nMonster);
         this.m_HeroHP = DEF_HERO.HP;
         this.m_HeroHPMax = DEF_HERO.HP;
         // A quick pop-in that scales the monster to 1.1 and back to 1, 0.1 seconds each way.
         LeanTween.scale(this.m_Monster.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 0.1f).setOnComplete(() => {
            LeanTween.scale(this.m_Monster.gameObject, new Vector3(1f, 1f, 1f), 0.1f).setOnComplete(() => {

               return;

            });

            return;

         });
         // With m_Count at 0, AttackBoss computes 0 base damage. The ring bonuses are fractions of
         // 0 and the critical adds 0 times CRITICAL. This call therefore only draws the boss gauge
         // and HP label and deals no damage.
         this.m_Count = 0;
         this.AttackBoss();
         // The monster timer is reset, and DamageFromMonster then adds this frame's deltaTime. The
         // first monster strike therefore comes after about DEF_MONSTER.SPEED seconds.
         this.m_FrameMonster = 0f;
         this.m_HeroGage.fillAmount = 1f;
         this.m_TextHeroHP.text = DEF_UTILITY.ShortString(this.m_HeroHP.ToString());
         this.DamageFromMonster();
      } else {
         this.m_ImageMonster.sprite = DEF_Sprite.gImageMonster[nMonster % DEF_MONSTER.IMAGE_COUNT];
         this.m_ButtonWaff.gameObject.SetActive(true);
         this.m_ButtonWaffTutorialArrow.gameObject.SetActive(false);
         // The tutorial arrow reads the raw DEF.MONSTER, so it shows for stages 0, 1 and 2 and for
         // any negative value.
         if (DEF.MONSTER < 3) {
            this.m_ButtonWaffTutorialArrow.gameObject.SetActive(true);
         }

         this.m_BossInfo.gameObject.SetActive(false);
         this.m_HeroInfo.gameObject.SetActive(false);
         this.m_RewardInfo.gameObject.SetActive(false);
         this.m_IconGoldSaveBox.gameObject.SetActive(true);
      }
   }

   /// <summary>
   /// Heals the hero by the amount the last absorb roll stored in m_DrainHP, then redraws the hero
   /// gauge and HP text. The value is not compared with m_HeroHPMax here.
   /// </summary>
   public void DrainMonsterHP() {
      this.m_HeroHP += this.m_DrainHP;
      this.MakeEffectGetHPText(this.m_DrainHP);
      // Whatever DEF_UTILITY.Gage returns is scaled by 0.95. A full gauge therefore fills 95
      // percent of the image, the same convention used for the boss gauge.
      this.m_HeroGage.fillAmount = DEF_UTILITY.Gage(this.m_HeroHP, this.m_HeroHPMax) * 0.95f;
      this.m_TextHeroHP.text = DEF_UTILITY.ShortString(this.m_HeroHP.ToString());
   }

   /// <summary>
   /// Arms the coin-box effect. MakeGetCoinEffectFromBox then advances it once per FixedUpdate.
   /// </summary>
   public void StartGetCoinEffectFromBox() {
      this.m_CountGetCoinEffectFromBox = 1;
   }

   /// <summary>
   /// Spawns the box effects one after another, using counter divided by 10 as the index. Counts 2
   /// to 9 call element 0, 10 to 19 call element 1, and so on. At count 50 the index reaches 5,
   /// which equals the pool length, and the counter goes back to 0, the idle value.
   /// </summary>
   private void MakeGetCoinEffectFromBox() {
      if (this.m_CountGetCoinEffectFromBox > 0) {
         this.m_CountGetCoinEffectFromBox++;
         int nIndex = this.m_CountGetCoinEffectFromBox / 10;
         if (nIndex < this.m_EffectCoinBox.Length) {
            this.m_EffectCoinBox[nIndex].Make();
         } else {
            this.m_CountGetCoinEffectFromBox = 0;
         }
      }
   }

   /// <summary>
   /// Wires the page and must be called once before Open or any update. Each path uses
   /// Transform.Find, which returns null for a missing child, so a renamed object makes the
   /// following GetComponent throw NullReferenceException.
   /// </summary>
   public void Init(RootInit nRoot) {
      this.m_Root = nRoot;
      this.m_POPWeapon = this.transform.Find("pop_weapon").GetComponent<pop_weapon>();
      this.m_POPWeapon.Init(this);
      this.m_POPSaveInfo = this.transform.Find("pop_save_info").GetComponent<pop_save_info>();
      this.m_POPSaveInfo.Init(this);
      this.m_SpineHero = this.transform.Find("spine").GetComponent<SkeletonAnimation>();
      this.m_POPMotion = this.transform.GetComponent<Move>();
      this.m_TextCoin = this.transform.Find("coin").GetComponent<Text>();
      this.m_TextJewel = this.transform.Find("jewel").GetComponent<Text>();
      this.m_TextAttackLevel = this.transform.Find("upgrade_list").Find("attack").Find("pop").Find("level").GetComponent<Text>();
      this.m_TextCriticalLevel = this.transform.Find("upgrade_list").Find("critical").Find("pop").Find("level").GetComponent<Text>();
      this.m_TextCriticalRateLevel = this.transform.Find("upgrade_list").Find("critical_rate").Find("pop").Find("level").GetComponent<Text>();
      this.m_TextSpeedLevel = this.transform.Find("upgrade_list").Find("speed").Find("pop").Find("level").GetComponent<Text>();
      this.m_TextHPLevel = this.transform.Find("upgrade_list").Find("hp").Find("pop").Find("level").GetComponent<Text>();
      this.m_TextAttackTitle = this.transform.Find("upgrade_list").Find("attack").Find("pop").Find("title").GetComponent<Text>();
      this.m_TextCriticalTitle = this.transform.Find("upgrade_list").Find("critical").Find("pop").Find("title").GetComponent<Text>();
      this.m_TextCriticalRateTitle = this.transform.Find("upgrade_list").Find("critical_rate").Find("pop").Find("title").GetComponent<Text>();
      this.m_TextSpeedTitle = this.transform.Find("upgrade_list").Find("speed").Find("pop").Find("title").GetComponent<Text>();
      this.m_TextHPTitle = this.transform.Find("upgrade_list").Find("hp").Find("pop").Find("title").GetComponent<Text>();
      this.m_TextAttackCoin = this.transform.Find("upgrade_list").Find("attack").Find("pop").Find("coin").GetComponent<Text>();
      this.m_TextCriticalCoin = this.transform.Find("upgrade_list").Find("critical").Find("pop").Find("coin").GetComponent<Text>();
      this.m_TextCriticalRateCoin = this.transform.Find("upgrade_list").Find("critical_rate").Find("pop").Find("coin").GetComponent<Text>();
      this.m_TextSpeedCoin = this.transform.Find("upgrade_list").Find("speed").Find("pop").Find("coin").GetComponent<Text>();
      this.m_TextHPCoin = this.transform.Find("upgrade_list").Find("hp").Find("pop").Find("coin").GetComponent<Text>();
      this.m_EffectAttack = this.transform.Find("upgrade_list").Find("attack").Find("pop").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
      this.m_EffectCritical = this.transform.Find("upgrade_list").Find("critical").Find("pop").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
      this.m_EffectCriticalRate = this.transform.Find("upgrade_list").Find("critical_rate").Find("pop").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
      this.m_EffectSpeed = this.transform.Find("upgrade_list").Find("speed").Find("pop").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
      this.m_EffectHP = this.transform.Find("upgrade_list").Find("hp").Find("pop").Find("MagicExplosionBlue").GetComponent<ParticleSystem>();
      this.m_ButtonBuyAttack = this.transform.Find("upgrade_list").Find("attack").Find("pop").Find("button_buy").GetComponent<Image>();
      this.m_ButtonBuyCritical = this.transform.Find("upgrade_list").Find("critical").Find("pop").Find("button_buy").GetComponent<Image>();
      this.m_ButtonBuyCriticalRate = this.transform.Find("upgrade_list").Find("critical_rate").Find("pop").Find("button_buy").GetComponent<Image>();
      this.m_ButtonBuySpeed = this.transform.Find("upgrade_list").Find("speed").Find("pop").Find("button_buy").GetComponent<Image>();
      this.m_ButtonBuyHP = this.transform.Find("upgrade_list").Find("hp").Find("pop").Find("button_buy").GetComponent<Image>();
      this.m_ButtonYetAttack = this.transform.Find("upgrade_list").Find("attack").Find("pop").Find("button_yet").GetComponent<Image>();
      this.m_ButtonYetCritical = this.transform.Find("upgrade_list").Find("critical").Find("pop").Find("button_yet").GetComponent<Image>();
      this.m_ButtonYetCriticalRate = this.transform.Find("upgrade_list").Find("critical_rate").Find("pop").Find("button_yet").GetComponent<Image>();
      this.m_ButtonYetSpeed = this.transform.Find("upgrade_list").Find("speed").Find("pop").Find("button_yet").GetComponent<Image>();
      this.m_ButtonYetHP = this.transform.Find("upgrade_list").Find("hp").Find("pop").Find("button_yet").GetComponent<Image>();
      // The monster-level label is the parent of the emblem, the waff button and the boss, hero
      // and reward panels. Hiding this label would hide all of them.
      this.m_LevelMonster = this.transform.Find("level").GetComponent<Text>();
      this.m_iconMask = this.m_LevelMonster.transform.Find("icon_mark").Find("icon").GetComponent<Image>();
      this.m_MaskLevel = this.m_LevelMonster.transform.Find("icon_mark").Find("level").GetComponent<Text>();
      this.m_ButtonWaff = this.m_LevelMonster.transform.Find("button_waff").GetComponent<Image>();
      this.m_TextMonsterGold = this.m_ButtonWaff.transform.Find("monster_gold").GetComponent<Text>();
      this.m_LevelMonsterInWaff = this.m_ButtonWaff.transform.Find("level").GetComponent<Text>();
      this.m_ButtonWaffTutorialArrow = this.m_ButtonWaff.transform.Find("arrow").GetComponent<Image>();
      this.m_BossInfo = this.m_LevelMonster.transform.Find("boss").GetComponent<Image>();
      this.m_BossGage = this.m_BossInfo.transform.Find("gage").GetComponent<Image>();
      this.m_TextBossHP = this.m_BossInfo.transform.Find("hp").GetComponent<Text>();
      this.m_TextBossTitle = this.m_BossInfo.transform.Find("title").GetComponent<Text>();
      this.m_HeroInfo = this.m_LevelMonster.transform.Find("hero").GetComponent<Image>();
      this.m_HeroGage = this.m_HeroInfo.transform.Find("gage").GetComponent<Image>();
      this.m_TextHeroHP = this.m_HeroInfo.transform.Find("hp").GetComponent<Text>();
      this.m_TextHeroTitle = this.m_HeroInfo.transform.Find("title").GetComponent<Text>();
      this.m_RewardInfo = this.m_LevelMonster.transform.Find("reward_info").GetComponent<Image>();
      this.m_RewardInfoJewel = this.m_RewardInfo.transform.Find("jewel").GetComponent<Text>();
      this.m_LevelMonsterInBoss = this.m_RewardInfo.transform.Find("level").GetComponent<Text>();
      this.m_MonsterMotion = this.transform.Find("monster").GetComponent<Move>();
      this.m_Monster = this.transform.Find("monster").GetComponent<Image>();
      this.m_ImageMonster = this.transform.Find("monster").Find("image").GetComponent<SpriteRenderer>();
      this.m_IconSword = this.transform.Find("weapon_list").Find("sword").Find("icon").GetComponent<SpriteRenderer>();
      this.m_IconHelmet = this.transform.Find("weapon_list").Find("helmet").Find("icon").GetComponent<Image>();
      this.m_IconArmor = this.transform.Find("weapon_list").Find("armor").Find("icon").GetComponent<Image>();
      this.m_IconShield = this.transform.Find("weapon_list").Find("shield").Find("icon").GetComponent<Image>();
      this.m_IconWing = this.transform.Find("weapon_list").Find("wing").Find("icon").GetComponent<Image>();
      this.m_TextSwordLevel = this.transform.Find("weapon_list").Find("sword").Find("plus").GetComponent<Text>();
      this.m_TextHelmetLevel = this.transform.Find("weapon_list").Find("helmet").Find("plus").GetComponent<Text>();
      this.m_TextArmortLevel = this.transform.Find("weapon_list").Find("armor").Find("plus").GetComponent<Text>();
      this.m_TextShieldtLevel = this.transform.Find("weapon_list").Find("shield").Find("plus").GetComponent<Text>();
      this.m_TextWingtLevel = this.transform.Find("weapon_list").Find("wing").Find("plus").GetComponent<Text>();
      this.m_ImageHelmetCount = this.transform.Find("weapon_list").Find("helmet").Find("count").GetComponent<Image>();
      this.m_ImageArmorCount = this.transform.Find("weapon_list").Find("armor").Find("count").GetComponent<Image>();
      this.m_ImageShieldCount = this.transform.Find("weapon_list").Find("shield").Find("count").GetComponent<Image>();
      this.m_ImageWingCount = this.transform.Find("weapon_list").Find("wing").Find("count").GetComponent<Image>();
      this.m_TextHelmetCount = this.transform.Find("weapon_list").Find("helmet").Find("count").Find("text").GetComponent<Text>();
      this.m_TextArmorCount = this.transform.Find("weapon_list").Find("armor").Find("count").Find("text").GetComponent<Text>();
      this.m_TextShieldCount = this.transform.Find("weapon_list").Find("shield").Find("count").Find("text").GetComponent<Text>();
      this.m_TextWingCount = this.transform.Find("weapon_list").Find("wing").Find("count").Find("text").GetComponent<Text>();
      // The page starts with the waff button visible and the boss and hero panels hidden, so
      // IsBoss is false until RefreshMonster(true) runs.
      this.m_ButtonWaff.gameObject.SetActive(true);
      this.m_BossInfo.gameObject.SetActive(false);
      this.m_HeroInfo.gameObject.SetActive(false);
      // Each effect pool is built the same way. The scene template is cloned once per array slot
      // under the template's own parent. Each clone is hidden and given this page, and the
      // template is then hidden so only clones are ever shown. The pool sizes set how many of each
      // effect can be shown at once.
      effect_get_coin effect_get_coin = this.transform.Find("effect_get_coin").GetComponent<effect_get_coin>();
      for (int i = 0; i < this.m_EffectGetCoin.Length; i++) {
         this.m_EffectGetCoin[i] = UnityEngine.Object.Instantiate<effect_get_coin>(effect_get_coin, effect_get_coin.transform.parent);
         // Coin and jewel clones are drawn at 0.8 scale, and every other pool at 1.
         this.m_EffectGetCoin[i].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
         this.m_EffectGetCoin[i].gameObject.SetActive(false);
         this.m_EffectGetCoin[i].Init(this);
      }

      effect_get_coin.gameObject.SetActive(false);
      effect_get_jewel effect_get_jewel = this.transform.Find("effect_get_jewel").GetComponent<effect_get_jewel>();
      for (int i = 0; i < this.m_EffectGetJewel.Length; i++) {
         this.m_EffectGetJewel[i] = UnityEngine.Object.Instantiate<effect_get_jewel>(effect_get_jewel, effect_get_jewel.transform.parent);
         this.m_EffectGetJewel[i].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
         this.m_EffectGetJewel[i].gameObject.SetActive(false);
         this.m_EffectGetJewel[i].Init(this);
      }

      effect_get_jewel.gameObject.SetActive(false);
      effect_get_weapon effect_get_weapon = this.transform.Find("effect_get_weapon").GetComponent<effect_get_weapon>();
      for (int i = 0; i < this.m_EffectGetWeapon.Length; i++) {
         this.m_EffectGetWeapon[i] = UnityEngine.Object.Instantiate<effect_get_weapon>(effect_get_weapon, effect_get_weapon.transform.parent);
         this.m_EffectGetWeapon[i].transform.localScale = new Vector3(1f, 1f, 1f);
         this.m_EffectGetWeapon[i].gameObject.SetActive(false);
         this.m_EffectGetWeapon[i].Init(this);
      }

      effect_get_weapon.gameObject.SetActive(false);
      effect_get_coin_count effect_get_coin_count = this.transform.Find("effect_get_coin_count").GetComponent<effect_get_coin_count>();
      for (int i = 0; i < this.m_EffectGetCoinCount.Length; i++) {
         this.m_EffectGetCoinCount[i] = UnityEngine.Object.Instantiate<effect_get_coin_count>(effect_get_coin_count, effect_get_coin_count.transform.parent);
         this.m_EffectGetCoinCount[i].transform.localScale = new Vector3(1f, 1f, 1f);
         this.m_EffectGetCoinCount[i].gameObject.SetActive(false);
         this.m_EffectGetCoinCount[i].Init(this);
      }

      effect_get_coin_count.gameObject.SetActive(false);
      effect_damage effect_damage = this.transform.Find("effect_damage").GetComponent<effect_damage>();
      for (int i = 0; i < this.m_EffectDamageToMonster.Length; i++) {
         this.m_EffectDamageToMonster[i] = UnityEngine.Object.Instantiate<effect_damage>(effect_damage, effect_damage.transform.parent);
         this.m_EffectDamageToMonster[i].transform.localScale = new Vector3(1f, 1f, 1f);
         this.m_EffectDamageToMonster[i].gameObject.SetActive(false);
         this.m_EffectDamageToMonster[i].Init(this);
      }

      effect_damage.gameObject.SetActive(false);
      effect_damage_hero effect_damage_hero = this.transform.Find("effect_damage_hero").GetComponent<effect_damage_hero>();
      for (int i = 0; i < this.m_EffectDamageToHero.Length; i++) {
         this.m_EffectDamageToHero[i] = UnityEngine.Object.Instantiate<effect_damage_hero>(effect_damage_hero, effect_damage_hero.transform.parent);
         this.m_EffectDamageToHero[i].transform.localScale = new Vector3(1f, 1f, 1f);
         this.m_EffectDamageToHero[i].gameObject.SetActive(false);
         this.m_EffectDamageToHero[i].Init(this);
      }

      effect_damage_hero.gameObject.SetActive(false);
      effect_miss_hero effect_miss_hero = this.transform.Find("effect_miss_hero").GetComponent<effect_miss_hero>();
      for (int i = 0; i < this.m_EffectMissToHero.Length; i++) {
         this.m_EffectMissToHero[i] = UnityEngine.Object.Instantiate<effect_miss_hero>(effect_miss_hero, effect_miss_hero.transform.parent);
         this.m_EffectMissToHero[i].transform.localScale = new Vector3(1f, 1f, 1f);
         this.m_EffectMissToHero[i].gameObject.SetActive(false);
         this.m_EffectMissToHero[i].Init(this);
      }

      effect_miss_hero.gameObject.SetActive(false);
      effect_get_hp effect_get_hp = this.transform.Find("effect_get_hp").GetComponent<effect_get_hp>();
      for (int i = 0; i < this.m_EffectGetHP.Length; i++) {
         this.m_EffectGetHP[i] = UnityEngine.Object.Instantiate<effect_get_hp>(effect_get_hp, effect_get_hp.transform.parent);
         this.m_EffectGetHP[i].transform.localScale = new Vector3(1f, 1f, 1f);
         this.m_EffectGetHP[i].gameObject.SetActive(false);
         this.m_EffectGetHP[i].Init(this);
      }

      effect_get_hp.gameObject.SetActive(false);
      effect_absorb_hero effect_absorb_hero = this.transform.Find("effect_absorb_hero").GetComponent<effect_absorb_hero>();
      for (int i = 0; i < this.m_EffectGetHPText.Length; i++) {
         this.m_EffectGetHPText[i] = UnityEngine.Object.Instantiate<effect_absorb_hero>(effect_absorb_hero, effect_absorb_hero.transform.parent);
         this.m_EffectGetHPText[i].transform.localScale = new Vector3(1f, 1f, 1f);
         this.m_EffectGetHPText[i].gameObject.SetActive(false);
         this.m_EffectGetHPText[i].Init(this);
      }

      effect_absorb_hero.gameObject.SetActive(false);
      effect_get_coin_box effect_get_coin_box = this.transform.Find("effect_get_coin_box").GetComponent<effect_get_coin_box>();
      for (int i = 0; i < this.m_EffectCoinBox.Length; i++) {
         this.m_EffectCoinBox[i] = UnityEngine.Object.Instantiate<effect_get_coin_box>(effect_get_coin_box, effect_get_coin_box.transform.parent);
         this.m_EffectCoinBox[i].transform.localScale = new Vector3(1f, 1f, 1f);
         this.m_EffectCoinBox[i].gameObject.SetActive(false);
         // The coin-box clones are the one pool initialised without a reference to this page.
         this.m_EffectCoinBox[i].Init();
      }

      effect_get_coin_box.gameObject.SetActive(false);
      this.m_POPEmblem = this.transform.Find("pop_emblem").GetComponent<pop_emblem>();
      this.m_POPEmblem.Init(this);
      this.m_POPRing = this.transform.Find("pop_ring").GetComponent<pop_ring>();
      this.m_POPRing.Init(this);
      this.m_POPSaveBox = this.transform.Find("pop_save_box").GetComponent<pop_save_box>();
      this.m_POPSaveBox.Init(this);
      this.m_POPResultBattle = this.transform.Find("pop_battle_result").GetComponent<pop_battle_result>();
      this.m_POPResultBattle.Init(this);
      this.m_IconGoldSaveBox = this.transform.Find("icon_gold_save_box").GetComponent<icon_gold_save_box>();
      this.m_IconGoldSaveBox.Init();
      this.m_IconGoldSaveBoxMotion = this.m_IconGoldSaveBox.transform.Find("icon").GetComponent<Move>();
      this.m_POPConfrimUpgrade = this.transform.Find("pop_confirm_upgrade_field").GetComponent<pop_confirm_upgrade_field>();
      // The confirm popup is given both this page and the weapon popup, so it can report back to
      // either.
      this.m_POPConfrimUpgrade.Init(this, this.m_POPWeapon);
      this.m_TimeSkillSpeed = this.m_ButtonWaff.transform.Find("skill_speed").Find("time").GetComponent<Text>();
      this.m_TimeSkillCoin = this.m_ButtonWaff.transform.Find("skill_coin").Find("time").GetComponent<Text>();
      this.m_TimeSkillWeapon = this.m_ButtonWaff.transform.Find("skill_weapon").Find("time").GetComponent<Text>();
      this.m_ButtonSkillSpeed = this.m_ButtonWaff.transform.Find("skill_speed").Find("button").GetComponent<Image>();
      this.m_ButtonSkillCoin = this.m_ButtonWaff.transform.Find("skill_coin").Find("button").GetComponent<Image>();
      this.m_ButtonSkillWeapon = this.m_ButtonWaff.transform.Find("skill_weapon").Find("button").GetComponent<Image>();
      this.m_EffectSpeedSkill_1 = this.m_ButtonWaff.transform.Find("MagicAuraBlue").gameObject;
      this.m_EffectSpeedSkill_2 = this.m_ButtonWaff.transform.Find("MagicZoneBlue").gameObject;
      this.m_EffectGoldSkill_1 = this.m_ButtonWaff.transform.Find("MagicAuraGold").gameObject;
      this.m_EffectGoldSkill_2 = this.m_ButtonWaff.transform.Find("MagicZoneGold").gameObject;
      this.m_POPSkill = this.transform.Find("pop_skill_confirm").GetComponent<Move>();
      this.m_POPSkillTextSpeed = this.m_POPSkill.transform.Find("pop").Find("text_speed").GetComponent<Text>();
      this.m_POPSkillTextGold = this.m_POPSkill.transform.Find("pop").Find("text_gold").GetComponent<Text>();
      this.m_POPSkillTextWeapon = this.m_POPSkill.transform.Find("pop").Find("text_weapon").GetComponent<Text>();
      this.m_POPRate = this.transform.Find("pop_rate").GetComponent<pop_rate>();
      this.m_POPRate.Init();
      // The grades are seeded from the current bests, so ChangeCostume counts only changes made
      // after Init. A best of -1, meaning none, gives grade 0 because C# integer division
      // truncates toward zero.
      this.m_HelmetGrade = DEF.BEST_HELMET / 5;
      this.m_ArmorGrade = DEF.BEST_ARMOR / 5;
      this.m_ShieldGrade = DEF.BEST_SHIELD / 5;
      this.m_WingGrade = DEF.BEST_WING / 5;
      // The arrow on the ring button, which CheckRingFree switches every FixedUpdate.
      this.m_ArrowRing = this.transform.Find("level").Find("button_waff").Find("button_ring").Find("arrow").GetComponent<Image>();
   }

   /// <summary>
   /// Spine completion callback, subscribed once in FixedUpdate. When an attack animation finishes
   /// in slow mode (SPEED 0.35 or more), this is where one attack resolves. Against the boss it
   /// deals m_Count periods of damage and may roll an absorb. Otherwise it bounces the monster and
   /// grants one kill.
   /// </summary>
   private void AnimationCompletedEventHandler(Spine.TrackEntry nEntry) {
      if (nEntry.Animation.Name.StartsWith("attack")) {
         if (!this.m_POPResultBattle.gameObject.activeSelf) {
            MySound.GetInstance().Play("attack");
         }

         // AttackBoss reads the m_Count left by RealTimeUpdate. Outside a boss fight it returns
         // false without touching m_Count.
         if (!this.AttackBoss()) {
            this.m_MonsterMotion.StartMotion();
            // In fast mode RealTimeUpdate already calls GetItem on every batch, so this speed test
            // keeps a looping attack's completions from granting a second kill.
            if (DEF_HERO.SPEED >= 0.35f) {
               this.GetItem(true);
            }
         } else if (UnityEngine.Random.Range(0, 1001) < DEF_HERO.ABSORB_RATE) {
            this.m_DrainHP = DEF_MONSTER.ATTACK(DEF.MONSTER) * DEF_HERO.ABSORB / 1000L;
            // Only the HP effect is started here. m_DrainHP is kept so that DrainMonsterHP can
            // apply the same amount.
            this.MakeEffectGetHP(this.m_DrainHP);
         }

         // This tests the SkeletonAnimation's own loop setting, not the finished track. When that
         // setting is off, the hero falls back to a non-looping wait at normal speed.
         if (!this.m_SpineHero.loop) {
            this.m_SpineHero.state.SetAnimation(0, "wait", false);
            this.m_SpineHero.state.TimeScale = 1f;
         }
      } else if (nEntry.Animation.Name.StartsWith("damage")) {
         this.m_SpineHero.state.SetAnimation(0, "wait", true);
         this.m_SpineHero.state.TimeScale = 1f;
      }
   }

   /// <summary>
   /// Unity calls FixedUpdate only while the component is enabled and its object active, so all the
   /// polling below stops while the page is hidden. Static skill flags set in the meantime wait
   /// until the page is shown again.
   /// </summary>
   private void FixedUpdate() {
      // m_InitSpine ensures the completion handler is subscribed exactly once, on the first tick
      // after Init set the skeleton.
      if (this.m_SpineHero != null && !this.m_InitSpine) {
         this.m_InitSpine = true;
         this.m_SpineHero.state.SetAnimation(0, "wait", true);
         this.m_SpineHero.state.TimeScale = 1f;
         this.m_SpineHero.state.Complete += this.AnimationCompletedEventHandler;
      }

      this.RefreshCoinInfo();
      this.RefreshJewelInfo();
      this.MakeGetCoinEffectFromBox();
      this.CheckVideoResult();
      this.CheckRingFree();
   }

   /// <summary>
   /// Advances combat by Time.deltaTime. It does nothing when DEF.MONSTER is negative, the save box
   /// is open or a battle result is showing. An attack period lasts DEF_HERO.SPEED seconds, and the
   /// speed skill doubles time accumulation outside boss fights.
   /// </summary>
   public void RealTimeUpdate() {
      if (DEF.MONSTER >= 0 && !this.m_POPSaveBox.gameObject.activeSelf) {
         if (!this.m_POPResultBattle.gameObject.activeSelf) {
            this.UpdateSkillTime();
            this.CheckGettingRuby();
            this.m_Frame += Time.deltaTime;
            if (!this.m_BossInfo.gameObject.activeSelf && DEF.SKILL_SPEED_TIME > 0) {
               this.m_Frame += Time.deltaTime;
            }

            if (this.m_Frame >= DEF_HERO.SPEED) {
               // Every whole period that has elapsed is batched into m_Count, and the remainder is
               // carried over. With SPEED 0.5 and m_Frame 1.3, m_Count is 2 and 0.3 carries to the
               // next call. The minimum of 1 covers float rounding at the boundary.
               this.m_Count = (int)(this.m_Frame / DEF_HERO.SPEED);
               this.m_Count = ((this.m_Count < 1) ? 1 : this.m_Count);
               this.m_Frame -= DEF_HERO.SPEED * this.m_Count;
               if (this.gameObject.activeSelf) {
                  // Fast mode loops the attack animation with a time scale of 1 + (0.35 - SPEED) *
                  // 2. A SPEED of 0.25 gives 1.2. The scale is written only when it changes, so
                  // the animation is not disturbed on every batch.
                  if (DEF_HERO.SPEED < 0.35f) {
                     // Restarts the looping attack if another animation, such as a damage flinch,
                     // has replaced it.
                     if (this.m_SpineHero.AnimationName != "attack") {
                        this.m_SpineHero.state.SetAnimation(0, "attack", true);
                     }

                     // On the first fast-mode batch, the attack is forced and m_ChangeSpeed is set
                     // to -1 so the time-scale test below must fire. The flag is never cleared in
                     // this class.
                     if (!this.m_ChangeMotionToAuto) {
                        this.m_ChangeMotionToAuto = true;
                        this.m_SpineHero.state.SetAnimation(0, "attack", true);
                        this.m_ChangeSpeed = -1f;
                     }

                     if (this.m_ChangeSpeed != 1f + (0.35f - DEF_HERO.SPEED) * 2f) {
                        this.m_ChangeSpeed = 1f + (0.35f - DEF_HERO.SPEED) * 2f;
                        this.m_SpineHero.state.TimeScale = this.m_ChangeSpeed;
                     }

                     // In fast mode each batch resolves here: as batched boss damage, or as a
                     // single GetItem(true) however large m_Count is.
                     if (!this.AttackBoss()) {
                        this.GetItem(true);
                     }
                  } else {
                     // Slow mode starts one non-looping attack per batch. Damage and rewards wait
                     // for AnimationCompletedEventHandler.
                     this.m_SpineHero.state.SetAnimation(0, "attack", false);
                     this.m_SpineHero.state.TimeScale = 1f;
                  }
               } else {
                  // While the page object is inactive, each batch grants one GetItem(false), which
                  // gives rewards without effects. There are no attack animations and no boss
                  // damage.
                  this.GetItem(false);
               }
            }

            // Runs on every unpaused update, but only has an effect while the hero panel is shown,
            // that is, during a boss fight.
            this.DamageFromMonster();
         }
      }
   }

   /// <summary>
   /// Returns false outside a boss fight. Otherwise it deals m_Count periods of damage and redraws
   /// the boss gauge, then opens the win result when HP reaches 0 or below. It always returns true
   /// in a fight, which callers use to suppress normal kill rewards.
   /// </summary>
   private bool AttackBoss() {
      if (this.m_BossInfo.gameObject.activeSelf) {
         bool isCritical = false;
         // The damage math uses BigInteger so large attack values cannot overflow. For example, 2
         // periods at an ATTACK of 100 give 200 base damage.
         this.tDamage = (BigInteger)this.m_Count * DEF_HERO.ATTACK;
         // Each ring roll succeeds on 10 of 1001 values, about 1 percent, and adds the ring's
         // ability as a percentage of the damage so far. Continuing the example, a SUPER ring of
         // 50 turns 200 into 300, and BigInteger division truncates.
         if (UnityEngine.Random.Range(0, 1001) < 10) {
            this.tDamage += this.tDamage * DEF_Ring.ABILITY_RING(DEF_Ring.RING.SUPER, false) / 100;
         }

         if (UnityEngine.Random.Range(0, 1001) < 10) {
            this.tDamage += this.tDamage * DEF_Ring.ABILITY_RING(DEF_Ring.RING.SUPER_PLUS, false) / 100;
         }

         if (UnityEngine.Random.Range(0, 1001) < DEF_HERO.CRITICAL_RATE) {
            isCritical = true;
            // The critical adds a flat m_Count times CRITICAL after the ring bonuses, so it is not
            // scaled by them. With CRITICAL 80, 300 becomes 460.
            this.tDamage += (BigInteger)this.m_Count * DEF_HERO.CRITICAL;
         }

         this.m_BossHP -= this.tDamage;
         if (this.tDamage > 0) {
            this.MakeEffectDamageToMonster(this.tDamage, isCritical);
            // The hit shake runs only when no tween is active on the monster, so rapid hits do not
            // stack offsets. It shifts the monster 10 to the right and then snaps it back by 10 in
            // the callback, using the shared m_TempVec.
            if (!LeanTween.isTweening(this.m_Monster.gameObject)) {
               this.m_TempVec = this.m_Monster.transform.localPosition;
               this.m_TempVec.x += 10f;
               LeanTween.scale(this.m_Monster.gameObject, new Vector3(0.95f, 0.95f, 0.95f), 0.05f).setOnComplete(() => {
                  LeanTween.scale(this.m_Monster.gameObject, new Vector3(1f, 1f, 1f), 0.05f);

                  return;

               });
               LeanTween.moveLocal(this.m_Monster.gameObject, this.m_TempVec, 0.05f).setEaseOutBack().setOnComplete(() => {
                  this.m_TempVec.x -= 10f;
                  this.m_Monster.transform.localPosition = this.m_TempVec;

                  return;

               });
            }
         }

         this.m_BossGage.fillAmount = DEF_UTILITY.Gage(this.m_BossHP, this.m_BossHPMax) * 0.95f;
         this.m_TextBossHP.text = DEF_UTILITY.ShortString(this.m_BossHP.ToString());
         // The batch is consumed, so a later completion callback cannot apply the same periods
         // again.
         this.m_Count = 0;
         // On a win, the result popup opens first and then boss mode is left. The boss HP is not
         // used again until the next RefreshMonster(true).
         if (this.m_BossHP <= 0) {
            MySound.GetInstance().Play("result_success");
            this.m_POPResultBattle.Open(true);
            this.RefreshMonster(false);
         }

         return true;
      }

      return false;
   }

   /// <summary>
   /// Runs the monster's attack timer while the hero panel is shown. When the timer reaches the
   /// monster's SPEED, it resets to 0 and any remainder is dropped. One roll then decides the
   /// attack: values at or above AVOID_RATE hit, so an AVOID_RATE of 100 dodges on 100 of 1001
   /// outcomes.
   /// </summary>
   private void DamageFromMonster() {
      if (this.m_HeroInfo.gameObject.activeSelf) {
         this.m_FrameMonster += Time.deltaTime;
         if (this.m_FrameMonster >= DEF_MONSTER.SPEED(DEF.MONSTER)) {
            this.m_FrameMonster = 0f;
            int nRoll = UnityEngine.Random.Range(0, 1001);
            long nDamage = DEF_MONSTER.ATTACK(DEF.MONSTER);
            if (nRoll >= DEF_HERO.AVOID_RATE) {
               this.m_HeroHP -= nDamage;
               this.MakeEffectDamageToHero(nDamage);
            } else {
               this.MakeEffectMissToHero();
            }

            // Any monster tween is cancelled, including a hit shake, and the monster is snapped to
            // its resting x. It then lunges to 74 and returns by adding 100, ending again at 174,
            // before the hero flinches.
            LeanTween.cancel(this.m_Monster.gameObject);
            this.m_TempVec = this.m_Monster.transform.localPosition;
            this.m_TempVec.x = MONSTER_POSITION_X;
            this.m_Monster.transform.localPosition = this.m_TempVec;
            this.m_TempVec.x = 74f;
            LeanTween.moveLocal(this.m_Monster.gameObject, this.m_TempVec, 0.05f).setEaseOutBack().setOnComplete(() => {
               this.m_TempVec.x += 100f;
               LeanTween.moveLocal(this.m_Monster.gameObject, this.m_TempVec, 0.05f);
               this.MotionDamageHero();

               return;

            });
            this.m_HeroGage.fillAmount = DEF_UTILITY.Gage(this.m_HeroHP, this.m_HeroHPMax) * 0.95f;
            this.m_TextHeroHP.text = DEF_UTILITY.ShortString(this.m_HeroHP.ToString());
            // On a loss, boss mode is left first and then the result popup opens with false. The
            // hero HP is not restored until the next fight.
            if (this.m_HeroHP <= 0) {
               MySound.GetInstance().Play("result");
               this.RefreshMonster(false);
               this.m_POPResultBattle.Open(false);
            }
         }
      }
   }

   /// <summary>
   /// The flinch is skipped while the hero is in any attack animation, so attacks are not cut
   /// short. Otherwise it plays damage at 2x speed and nudges the hero 10 to the left and back.
   /// </summary>
   private void MotionDamageHero() {
      if (!this.m_SpineHero.AnimationName.StartsWith("attack")) {
         this.m_SpineHero.state.SetAnimation(0, "damage", false);
         this.m_SpineHero.state.TimeScale = 2f;
         this.m_TempVec = this.m_SpineHero.transform.localPosition;
         this.m_TempVec.x -= 10f;
         LeanTween.moveLocal(this.m_SpineHero.gameObject, this.m_TempVec, 0.05f).setEaseOutBack().setOnComplete(() => {
            this.m_TempVec.x += 10f;
            LeanTween.moveLocal(this.m_SpineHero.gameObject, this.m_TempVec, 0.05f);

            return;

         });
      }
   }

   /// <summary>
   /// Arms the jewel drop after more than 10 seconds of unpaused time. While armed, the timer does
   /// not run. It starts again only after GetItem spends the drop.
   /// </summary>
   private void CheckGettingRuby() {
      if (!this.m_GetReadyRuby) {
         this.m_FrameRuby += Time.deltaTime;
         if (this.m_FrameRuby > 10f) {
            this.m_FrameRuby = 0f;
            this.m_GetReadyRuby = true;
         }
      }
   }

   /// <summary>
   /// Grants one normal kill: gold into the save box, a chance of a jewel and a chance of
   /// equipment. nEffect only controls the visual effects, never the rewards.
   /// </summary>
   private void GetItem(bool nEffect) {
      int nGold = DEF_MONSTER.GOLD(DEF.MONSTER);
      // The coin skill adds the base gold a second time. For example, 40 becomes 80.
      if (DEF.SKILL_COIN_TIME > 0) {
         nGold += DEF_MONSTER.GOLD(DEF.MONSTER);
      }

      // These rolls use Range(0, 1000), so each succeeds on 10 of 1000 values. Each adds a
      // percentage of the current gold with int division. A GOLD ring of 25 turns 80 into 100.
      if (UnityEngine.Random.Range(0, 1000) < 10) {
         nGold += nGold * DEF_Ring.ABILITY_RING(DEF_Ring.RING.GOLD, false) / 100;
      }

      if (UnityEngine.Random.Range(0, 1000) < 10) {
         nGold += nGold * DEF_Ring.ABILITY_RING(DEF_Ring.RING.GOLD_PLUS, false) / 100;
      }

      // Gold piles in the save box only while the saved amount is below the box cap. Beyond
      // that, kills still show their effects but add no gold.
      if (DEF.SAVE_GOLD < DEF_HERO.GOLD_BOX_MAX) {
         // The cap is tested only before adding, so one kill can overshoot it. With a cap of 1000,
         // 990 saved and 100 earned, the box ends at 1090.
         DEF.SAVE_GOLD += nGold;
      }

      if (nEffect) {
         this.MakeEffectGetCoin();
         this.MakeEffectGetCoinCount(nGold);
      }

      // When armed, a kill drops a jewel on 20 of 1001 rolls. A drop disarms the chance, so at
      // most one jewel falls per 10-second arming. The jewel goes straight into DEF via
      // USE_JEWEL(1) and is also counted for the save-info popup.
      if (this.m_GetReadyRuby && UnityEngine.Random.Range(0, 1001) < 20) {
         this.m_GetReadyRuby = false;
         DEF.USE_JEWEL(1);
         pop_save_info.SAVE_JEWEL++;
         if (nEffect) {
            this.MakeEffectGetJewel();
         }
      }

      // No equipment drops while the weapon popup is open. One roll picks both the chance and the
      // slot. With GET_RATE_COSTUME 30, a roll of 17 drops an item into slot 17 % 4, which is 1.
      if (!this.m_POPWeapon.gameObject.activeSelf) {
         int nRoll = UnityEngine.Random.Range(0, 1001);
         int nSlot = nRoll % 4;
         if (nRoll < DEF_HERO.GET_RATE_COSTUME) {
            DEF_WEAPON.ACCQUIRE_ITEM((DEF_WEAPON.WEAPON)nSlot, DEF_HERO.ACCQUIRE_ITEM_LEVEL);
            // The weapon skill grants a second copy of the same item. GET_COSTUME is still
            // reported once, and one effect is shown.
            if (DEF.SKILL_WEAPON_TIME > 0) {
               DEF_WEAPON.ACCQUIRE_ITEM((DEF_WEAPON.WEAPON)nSlot, DEF_HERO.ACCQUIRE_ITEM_LEVEL);
            }

            pop_save_info.GET_COSTUME(nSlot);
            if (nEffect) {
               this.MakeEffectGetWeapon((DEF_WEAPON.WEAPON)nSlot);
            }

            // The bonus drop is rolled only after a first drop succeeded. It takes its slot from
            // its own roll, so it can land in a different slot.
            int nRollDouble = UnityEngine.Random.Range(0, 1001);
            nSlot = nRollDouble % 4;
            if (nRollDouble < DEF_HERO.GET_RATE_COSTUME_DOUBLE) {
               DEF_WEAPON.ACCQUIRE_ITEM((DEF_WEAPON.WEAPON)nSlot, DEF_HERO.ACCQUIRE_ITEM_LEVEL);
               pop_save_info.GET_COSTUME(nSlot);
               if (nEffect) {
                  this.MakeEffectGetWeapon((DEF_WEAPON.WEAPON)nSlot);
               }
            }
         }
      }
   }

   /// <summary>
   /// Labels are rebuilt only when the balance changes. Gold and gem changes also refresh the buy
   /// buttons, because they decide which upgrades are affordable.
   /// </summary>
   public void RefreshCoinInfo() {
      if (this.m_Coin != DEF.GOLD) {
         this.m_Coin = DEF.GOLD;
         this.m_TextCoin.text = DEF_UTILITY.GetMoneyText(this.m_Coin);
         this.RefreshUpgradeButton();
      }
   }

   /// <summary>
   /// Same change-gated refresh as RefreshCoinInfo, for jewels. A jewel change can flip the speed
   /// and HP buttons.
   /// </summary>
   public void RefreshJewelInfo() {
      if (this.m_Jewel != DEF.JEWEL) {
         this.m_Jewel = DEF.JEWEL;
         this.m_TextJewel.text = DEF_UTILITY.GetMoneyText(this.m_Jewel);
         this.RefreshUpgradeButton();
      }
   }

   /// <summary>
   /// Shows the focused emblem at half its native size with a level label that is one-based. A
   /// focus of 0 shows "LV.1".
   /// </summary>
   public void RefreshMastInfo() {
      this.m_iconMask.sprite = null;
      this.m_iconMask.sprite = DEF_Sprite.gImageEmblem[DEF.gEMBLEM_FOCUS];
      this.m_iconMask.SetNativeSize();
      this.m_TempVec.Set(0.5f, 0.5f, 0.5f);
      this.m_iconMask.transform.localScale = this.m_TempVec;
      // Remove(0, Length) empties the shared StringBuilder before it is reused, so no earlier
      // label text leaks in.
      this.m_TempStr.Remove(0, this.m_TempStr.Length);
      this.m_TempStr.Append("LV.");
      this.m_TempStr.Append(DEF.gEMBLEM_FOCUS + 1);
      this.m_MaskLevel.text = this.m_TempStr.ToString();
   }

   /// <summary>
   /// Redraws the gold save-box icon and restarts its motion. Open calls this once, and nothing in
   /// this class calls it after a kill.
   /// </summary>
   public void RefreshGoldSaveBox() {
      this.m_IconGoldSaveBox.Refresh();
      this.m_IconGoldSaveBoxMotion.StartMotion();
   }

   /// <summary>
   /// Hides all ten buy and "yet" images, then shows exactly one per row. "Yet" appears when the
   /// price is above the balance, otherwise "buy". The first three rows compare against gold and
   /// the last two against jewels. Level caps are not considered here.
   /// </summary>
   public void RefreshUpgradeButton() {
      DEF_UTILITY.GameObjectSetEnable(this.m_ButtonBuyAttack.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ButtonBuyCritical.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ButtonBuyCriticalRate.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ButtonBuySpeed.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ButtonBuyHP.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ButtonYetAttack.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ButtonYetCritical.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ButtonYetCriticalRate.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ButtonYetSpeed.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ButtonYetHP.gameObject, false);
      if (DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.ATTACK) > DEF.GOLD) {
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonYetAttack.gameObject, true);
      } else {
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonBuyAttack.gameObject, true);
      }

      if (DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.CRITICAL) > DEF.GOLD) {
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonYetCritical.gameObject, true);
      } else {
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonBuyCritical.gameObject, true);
      }

      if (DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.CRITICAL_RATE) > DEF.GOLD) {
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonYetCriticalRate.gameObject, true);
      } else {
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonBuyCriticalRate.gameObject, true);
      }

      if (DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.SPEED) > DEF.JEWEL) {
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonYetSpeed.gameObject, true);
      } else {
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonBuySpeed.gameObject, true);
      }

      if (DEF_UPGRADE.NEED_COIN(DEF_UPGRADE.FIELD.HP) > DEF.JEWEL) {
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonYetHP.gameObject, true);
      } else {
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonBuyHP.gameObject, true);
      }
   }

   public void RefreshEquipInfo() {
      // A negative best means the slot is unset. It is recomputed from the equipped level, and a
      // value that is still negative hides that slot below.
      if (DEF.BEST_HELMET < 0) {
         DEF.BEST_HELMET = DEF_WEAPON.EquipLevel(DEF_WEAPON.WEAPON.HELMET);
      }

      if (DEF.BEST_ARMOR < 0) {
         DEF.BEST_ARMOR = DEF_WEAPON.EquipLevel(DEF_WEAPON.WEAPON.ARMOR);
      }

      if (DEF.BEST_SHIELD < 0) {
         DEF.BEST_SHIELD = DEF_WEAPON.EquipLevel(DEF_WEAPON.WEAPON.SHIELD);
      }

      if (DEF.BEST_WING < 0) {
         DEF.BEST_WING = DEF_WEAPON.EquipLevel(DEF_WEAPON.WEAPON.WING);
      }

      // The sword index is used directly, with no negative check, and shown one-based. Index 4
      // shows "+5". The other slots show their stored best as is, so a helmet best of 4 shows
      // "+4".
      this.m_IconSword.sprite = DEF_Sprite.gImageSword[DEF.BEST_SWORD];
      this.m_TempStr.Remove(0, this.m_TempStr.Length);
      this.m_TempStr.Append("+");
      this.m_TempStr.Append(DEF.BEST_SWORD + 1);
      this.m_TextSwordLevel.text = this.m_TempStr.ToString();
      if (DEF.BEST_HELMET < 0) {
         this.m_TextHelmetLevel.text = "";
         this.m_IconHelmet.gameObject.SetActive(false);
      } else {
         this.m_TempStr.Remove(0, this.m_TempStr.Length);
         this.m_TempStr.Append("+");
         this.m_TempStr.Append(DEF.BEST_HELMET);
         this.m_TextHelmetLevel.text = this.m_TempStr.ToString();
         this.m_IconHelmet.gameObject.SetActive(true);
         DEF_WEAPON.IconSprite(this.m_IconHelmet, DEF_WEAPON.WEAPON.HELMET, DEF.BEST_HELMET);
      }

      if (DEF.BEST_ARMOR < 0) {
         this.m_TextArmortLevel.text = "";
         this.m_IconArmor.sprite = null;
         this.m_IconArmor.gameObject.SetActive(false);
      } else {
         this.m_TempStr.Remove(0, this.m_TempStr.Length);
         this.m_TempStr.Append("+");
         this.m_TempStr.Append(DEF.BEST_ARMOR);
         this.m_TextArmortLevel.text = this.m_TempStr.ToString();
         this.m_IconArmor.gameObject.SetActive(true);
         DEF_WEAPON.IconSprite(this.m_IconArmor, DEF_WEAPON.WEAPON.ARMOR, DEF.BEST_ARMOR);
      }

      if (DEF.BEST_SHIELD < 0) {
         this.m_TextShieldtLevel.text = "";
         this.m_IconShield.sprite = null;
         this.m_IconShield.gameObject.SetActive(false);
      } else {
         this.m_TempStr.Remove(0, this.m_TempStr.Length);
         this.m_TempStr.Append("+");
         this.m_TempStr.Append(DEF.BEST_SHIELD);
         this.m_TextShieldtLevel.text = this.m_TempStr.ToString();
         this.m_IconShield.gameObject.SetActive(true);
         DEF_WEAPON.IconSprite(this.m_IconShield, DEF_WEAPON.WEAPON.SHIELD, DEF.BEST_SHIELD);
      }

      if (DEF.BEST_WING < 0) {
         this.m_TextWingtLevel.text = "";
         this.m_IconWing.sprite = null;
         this.m_IconWing.gameObject.SetActive(false);
      } else {
         this.m_TempStr.Remove(0, this.m_TempStr.Length);
         this.m_TempStr.Append("+");
         this.m_TempStr.Append(DEF.BEST_WING);
         this.m_TextWingtLevel.text = this.m_TempStr.ToString();
         this.m_IconWing.gameObject.SetActive(true);
         DEF_WEAPON.IconSprite(this.m_IconWing, DEF_WEAPON.WEAPON.WING, DEF.BEST_WING);
      }

      // Every merge badge is hidden first and then shown again only when its slot has at least one
      // merge available. This clears counts left from an earlier refresh.
      DEF_UTILITY.GameObjectSetEnable(this.m_ImageHelmetCount.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ImageArmorCount.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ImageShieldCount.gameObject, false);
      DEF_UTILITY.GameObjectSetEnable(this.m_ImageWingCount.gameObject, false);
      int count_Can_Merge = DEF_WEAPON.GetCount_Can_Merge(DEF_WEAPON.WEAPON.HELMET);
      if (count_Can_Merge > 0) {
         DEF_UTILITY.GameObjectSetEnable(this.m_ImageHelmetCount.gameObject, true);
         this.m_TextHelmetCount.text = count_Can_Merge.ToString();
      }

      count_Can_Merge = DEF_WEAPON.GetCount_Can_Merge(DEF_WEAPON.WEAPON.ARMOR);
      if (count_Can_Merge > 0) {
         DEF_UTILITY.GameObjectSetEnable(this.m_ImageArmorCount.gameObject, true);
         this.m_TextArmorCount.text = count_Can_Merge.ToString();
      }

      count_Can_Merge = DEF_WEAPON.GetCount_Can_Merge(DEF_WEAPON.WEAPON.SHIELD);
      if (count_Can_Merge > 0) {
         DEF_UTILITY.GameObjectSetEnable(this.m_ImageShieldCount.gameObject, true);
         this.m_TextShieldCount.text = count_Can_Merge.ToString();
      }

      count_Can_Merge = DEF_WEAPON.GetCount_Can_Merge(DEF_WEAPON.WEAPON.WING);
      if (count_Can_Merge > 0) {
         DEF_UTILITY.GameObjectSetEnable(this.m_ImageWingCount.gameObject, true);
         this.m_TextWingCount.text = count_Can_Merge.ToString();
      }
   }

   /// <summary>
   /// Each pooled Make* method offers the effect to the pool in order and stops at the first
   /// instance whose Make returns true. When every instance declines, no effect is shown. This
   /// method also passes a running counter to Make.
   /// </summary>
   private void MakeEffectGetCoin() {
      this.m_MakeEffectGetCoinCount++;
      for (int i = 0; i < this.m_EffectGetCoin.Length; i++) {
         if (this.m_EffectGetCoin[i].Make(this.m_MakeEffectGetCoinCount, this.m_Monster.transform.localPosition)) {
            break;
         }
      }
   }

   private void MakeEffectGetJewel() {
      this.m_MakeEffectGetJewelCount++;
      for (int i = 0; i < this.m_EffectGetJewel.Length; i++) {
         if (this.m_EffectGetJewel[i].Make(this.m_MakeEffectGetJewelCount, this.m_Monster.transform.localPosition)) {
            break;
         }
      }
   }

   private void MakeEffectGetWeapon(DEF_WEAPON.WEAPON nWeapon) {
      this.m_MakeEffectGetWeaponCount++;
      for (int i = 0; i < this.m_EffectGetWeapon.Length; i++) {
         if (this.m_EffectGetWeapon[i].Make(nWeapon, this.m_Monster.transform.localPosition)) {
            break;
         }
      }
   }

   /// <summary>
   /// The pooled coin-count effect receives the gold this kill earned after skill and ring bonuses,
   /// but even when the save box was already full.
   /// </summary>
   private void MakeEffectGetCoinCount(int nCoin) {
      for (int i = 0; i < this.m_EffectGetCoinCount.Length; i++) {
         if (this.m_EffectGetCoinCount[i].Make(nCoin)) {
            break;
         }
      }
   }

   /// <summary>
   /// Gets the full BigInteger damage and the critical flag, so the damage number can show the
   /// critical state.
   /// </summary>
   private void MakeEffectDamageToMonster(BigInteger nDamage, bool nCritical) {
      this.m_MakeEffectDamageToMonsterCount++;
      for (int i = 0; i < this.m_EffectDamageToMonster.Length; i++) {
         if (this.m_EffectDamageToMonster[i].Make(nDamage, nCritical)) {
            break;
         }
      }
   }

   /// <summary>
   /// Receives the monster's attack value only when the avoid roll failed. Dodged attacks use
   /// MakeEffectMissToHero instead.
   /// </summary>
   private void MakeEffectDamageToHero(long nDamage) {
      this.m_MakeEffectDamageToHeroCount++;
      for (int i = 0; i < this.m_EffectDamageToHero.Length; i++) {
         if (this.m_EffectDamageToHero[i].Make(nDamage)) {
            break;
         }
      }
   }

   private void MakeEffectMissToHero() {
      for (int i = 0; i < this.m_EffectMissToHero.Length; i++) {
         if (this.m_EffectMissToHero[i].Make()) {
            break;
         }
      }
   }

   private void MakeEffectGetHP(long nHP) {
      for (int i = 0; i < this.m_EffectGetHP.Length; i++) {
         if (this.m_EffectGetHP[i].Make(nHP, this.m_Monster.transform.localPosition)) {
            break;
         }
      }
   }

   private void MakeEffectGetHPText(long nHP) {
      for (int i = 0; i < this.m_EffectGetHPText.Length; i++) {
         if (this.m_EffectGetHPText[i].Make(nHP)) {
            break;
         }
      }
   }

   /// <summary>
   /// Consumes the static grant flags on each FixedUpdate of an active page. Each grant adds 600 to
   /// a skill timer and saves. UpdateSkillTime takes one off per 10 steps of at least 0.1 seconds
   /// each, so 600 lasts at least ten minutes of non-boss time. Two grants stack to 1200.
   /// </summary>
   private void CheckVideoResult() {
      if (page_field.gSkillSpeed) {
         page_field.gSkillSpeed = false;
         DEF.SKILL_SPEED_TIME += 600;
         DEF.SAVE();
         // The aura objects are shown at once. UpdateSkillTime hides them again only after the
         // timer has reached 0.
         DEF_UTILITY.GameObjectSetEnable(this.m_EffectSpeedSkill_1.gameObject, true);
         DEF_UTILITY.GameObjectSetEnable(this.m_EffectSpeedSkill_2.gameObject, true);
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonSkillSpeed.gameObject, false);
      }

      if (page_field.gSkillCoin) {
         page_field.gSkillCoin = false;
         DEF.SKILL_COIN_TIME += 600;
         DEF.SAVE();
         DEF_UTILITY.GameObjectSetEnable(this.m_EffectGoldSkill_1.gameObject, true);
         DEF_UTILITY.GameObjectSetEnable(this.m_EffectGoldSkill_2.gameObject, true);
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonSkillCoin.gameObject, false);
      }

      if (page_field.gSkillCostume) {
         page_field.gSkillCostume = false;
         DEF.SKILL_WEAPON_TIME += 600;
         DEF.SAVE();
         DEF_UTILITY.GameObjectSetEnable(this.m_ButtonSkillWeapon.gameObject, false);
      }
   }

   /// <summary>
   /// The ring arrow shows only while the free-ring timer is exactly 0 and the Fyber ad reports
   /// ready. This is evaluated again on every FixedUpdate.
   /// </summary>
   private void CheckRingFree() {
      if (DEF.gRING_FREE_TIME == 0 && MyFyberFairBid.GetInstance().IsReady()) {
         DEF_UTILITY.GameObjectSetEnable(this.m_ArrowRing.gameObject, true);
      } else {
         DEF_UTILITY.GameObjectSetEnable(this.m_ArrowRing.gameObject, false);
      }
   }

   /// <summary>
   /// Skill timers stop during boss fights. m_Frame01 is reset to 0 rather than reduced, so each
   /// step takes at least 0.1 seconds, and every tenth step takes one unit off each active timer.
   /// </summary>
   private void UpdateSkillTime() {
      if (!this.m_BossInfo.gameObject.activeSelf) {
         this.m_Frame01 += Time.deltaTime;
         if (this.m_Frame01 >= 0.1f) {
            this.m_Frame01 = 0f;
            this.m_Frame01Count++;
            if (this.m_Frame01Count == 10) {
               this.m_Frame01Count = 0;
               // A timer that reaches 0 by this decrement keeps its button hidden until the next
               // step. For example, 1 becomes 0 with the button still hidden, and the button
               // reappears one step later.
               if (DEF.SKILL_SPEED_TIME > 0) {
                  DEF.SKILL_SPEED_TIME--;
                  DEF_UTILITY.GameObjectSetEnable(this.m_ButtonSkillSpeed.gameObject, false);
               } else {
                  DEF_UTILITY.GameObjectSetEnable(this.m_EffectSpeedSkill_1.gameObject, false);
                  DEF_UTILITY.GameObjectSetEnable(this.m_EffectSpeedSkill_2.gameObject, false);
                  DEF_UTILITY.GameObjectSetEnable(this.m_ButtonSkillSpeed.gameObject, true);
               }

               if (DEF.SKILL_COIN_TIME > 0) {
                  DEF.SKILL_COIN_TIME--;
                  DEF_UTILITY.GameObjectSetEnable(this.m_ButtonSkillCoin.gameObject, false);
               } else {
                  DEF_UTILITY.GameObjectSetEnable(this.m_EffectGoldSkill_1.gameObject, false);
                  DEF_UTILITY.GameObjectSetEnable(this.m_EffectGoldSkill_2.gameObject, false);
                  DEF_UTILITY.GameObjectSetEnable(this.m_ButtonSkillCoin.gameObject, true);
               }

               if (DEF.SKILL_WEAPON_TIME > 0) {
                  DEF.SKILL_WEAPON_TIME--;
                  DEF_UTILITY.GameObjectSetEnable(this.m_ButtonSkillWeapon.gameObject, false);
               } else {
                  DEF_UTILITY.GameObjectSetEnable(this.m_ButtonSkillWeapon.gameObject, true);
               }
            }
         }

         // The countdown labels are rewritten on every non-boss call while the page is active,
         // even between steps.
         if (this.gameObject.activeSelf) {
            this.m_TimeSkillSpeed.text = DEF_UTILITY.TimeString(DEF.SKILL_SPEED_TIME);
            this.m_TimeSkillCoin.text = DEF_UTILITY.TimeString(DEF.SKILL_COIN_TIME);
            this.m_TimeSkillWeapon.text = DEF_UTILITY.TimeString(DEF.SKILL_WEAPON_TIME);
         }
      }
   }

   /// <summary>
   /// Scratch builder shared by every label that is assembled from pieces in this class.
   /// </summary>
   private StringBuilder m_TempStr = new StringBuilder();
   /// <summary>
   /// Counts grade changes while DEF.RATE is 0 and drives the two one-shot prompts in
   /// ChangeCostume.
   /// </summary>
   private int m_CostumeChageCount;
   /// <summary>
   /// Last seen best level divided by 5 for each armour slot. ChangeCostume compares them with the
   /// current bests to detect a grade change.
   /// </summary>
   private int m_HelmetGrade;
   private int m_ArmorGrade;
   private int m_ShieldGrade;
   private int m_WingGrade;
   /// <summary>
   /// Damage of the current AttackBoss call, reused between calls instead of being allocated again.
   /// </summary>
   private BigInteger tDamage = new BigInteger("0");
   /// <summary>
   /// Grant flags for the three skills. They are set by the jewel purchase and cleared when a skill
   /// is picked or consumed. Being static, they can be set by any code, and CheckVideoResult
   /// applies them.
   /// </summary>
   public static bool gSkillSpeed;
   public static bool gSkillCoin;
   public static bool gSkillCostume;
   /// <summary>
   /// Per-fight HP pools in BigInteger, filled by RefreshMonster(true). The hero value also rises
   /// through DrainMonsterHP.
   /// </summary>
   private BigInteger m_BossHP;
   private BigInteger m_BossHPMax;
   private BigInteger m_HeroHP;
   private BigInteger m_HeroHPMax;
   /// <summary>
   /// HP gained by the last successful absorb roll, stored for DrainMonsterHP.
   /// </summary>
   private long m_DrainHP;
   /// <summary>
   /// Step counter for the coin-box effect. 0 means idle, and StartGetCoinEffectFromBox starts it
   /// at 1.
   /// </summary>
   private int m_CountGetCoinEffectFromBox;
   private RootInit m_Root;
   private pop_weapon m_POPWeapon;
   private pop_save_info m_POPSaveInfo;
   private SkeletonAnimation m_SpineHero;
   private Text m_TextCoin;
   private Text m_TextJewel;
   private Text m_TextMonsterGold;
   private Text m_TextAttackLevel;
   private Text m_TextCriticalLevel;
   private Text m_TextCriticalRateLevel;
   private Text m_TextSpeedLevel;
   private Text m_TextHPLevel;
   private Text m_TextAttackTitle;
   private Text m_TextCriticalTitle;
   private Text m_TextCriticalRateTitle;
   private Text m_TextSpeedTitle;
   private Text m_TextHPTitle;
   private Text m_TextAttackCoin;
   private Text m_TextCriticalCoin;
   private Text m_TextCriticalRateCoin;
   private Text m_TextSpeedCoin;
   private Text m_TextHPCoin;
   private ParticleSystem m_EffectAttack;
   private ParticleSystem m_EffectCritical;
   private ParticleSystem m_EffectCriticalRate;
   private ParticleSystem m_EffectSpeed;
   private ParticleSystem m_EffectHP;
   private SpriteRenderer m_IconSword;
   private Image m_IconHelmet;
   private Image m_IconArmor;
   private Image m_IconShield;
   private Image m_IconWing;
   private Image m_ButtonBuyAttack;
   private Image m_ButtonBuyCritical;
   private Image m_ButtonBuyCriticalRate;
   private Image m_ButtonBuySpeed;
   private Image m_ButtonBuyHP;
   private Image m_ButtonYetAttack;
   private Image m_ButtonYetCritical;
   private Image m_ButtonYetCriticalRate;
   private Image m_ButtonYetSpeed;
   private Image m_ButtonYetHP;
   private Text m_TextSwordLevel;
   private Text m_TextHelmetLevel;
   private Text m_TextArmortLevel;
   private Text m_TextShieldtLevel;
   private Text m_TextWingtLevel;
   private Image m_ImageHelmetCount;
   private Image m_ImageArmorCount;
   private Image m_ImageShieldCount;
   private Image m_ImageWingCount;
   private Text m_TextHelmetCount;
   private Text m_TextArmorCount;
   private Text m_TextShieldCount;
   private Text m_TextWingCount;
   private Text m_LevelMonster;
   private Image m_iconMask;
   private Text m_MaskLevel;
   private Image m_ButtonWaff;
   private Image m_ButtonWaffTutorialArrow;
   private Text m_LevelMonsterInWaff;
   private Text m_LevelMonsterInBoss;
   private Image m_BossInfo;
   private Image m_BossGage;
   private Image m_RewardInfo;
   private Text m_RewardInfoJewel;
   private Text m_TextBossHP;
   private Text m_TextBossTitle;
   private Image m_HeroInfo;
   private Image m_HeroGage;
   private Text m_TextHeroHP;
   private Text m_TextHeroTitle;
   private Move m_MonsterMotion;
   private Image m_Monster;
   private SpriteRenderer m_ImageMonster;
   private pop_ring m_POPRing;
   private pop_emblem m_POPEmblem;
   private pop_save_box m_POPSaveBox;
   private pop_battle_result m_POPResultBattle;
   private icon_gold_save_box m_IconGoldSaveBox;
   private Move m_IconGoldSaveBoxMotion;
   /// <summary>
   /// Scratch vector shared by several tweens and their callbacks. Callbacks adjust it relative to
   /// whatever value it holds when they run.
   /// </summary>
   private Vector3 m_TempVec;
   private Move m_POPMotion;
   private pop_confirm_upgrade_field m_POPConfrimUpgrade;
   private Text m_TimeSkillSpeed;
   private Text m_TimeSkillCoin;
   private Text m_TimeSkillWeapon;
   private Image m_ButtonSkillSpeed;
   private Image m_ButtonSkillCoin;
   private Image m_ButtonSkillWeapon;
   private GameObject m_EffectSpeedSkill_1;
   private GameObject m_EffectSpeedSkill_2;
   private GameObject m_EffectGoldSkill_1;
   private GameObject m_EffectGoldSkill_2;
   private Move m_POPSkill;
   private Text m_POPSkillTextSpeed;
   private Text m_POPSkillTextGold;
   private Text m_POPSkillTextWeapon;
   /// <summary>
   /// Fixed pool sizes, which set how many of each effect can be shown at once.
   /// </summary>
   private effect_get_coin[] m_EffectGetCoin = new effect_get_coin[100];
   private effect_get_jewel[] m_EffectGetJewel = new effect_get_jewel[5];
   private effect_get_weapon[] m_EffectGetWeapon = new effect_get_weapon[10];
   private effect_get_coin_count[] m_EffectGetCoinCount = new effect_get_coin_count[20];
   private effect_damage[] m_EffectDamageToMonster = new effect_damage[20];
   private effect_damage_hero[] m_EffectDamageToHero = new effect_damage_hero[10];
   private effect_miss_hero[] m_EffectMissToHero = new effect_miss_hero[5];
   private effect_get_hp[] m_EffectGetHP = new effect_get_hp[5];
   private effect_absorb_hero[] m_EffectGetHPText = new effect_absorb_hero[5];
   private effect_get_coin_box[] m_EffectCoinBox = new effect_get_coin_box[5];
   private pop_rate m_POPRate;
   private Image m_ArrowRing;
   private bool m_InitSpine;
   /// <summary>
   /// Last gold and jewel values drawn. They gate the label and button refresh in RefreshCoinInfo
   /// and RefreshJewelInfo.
   /// </summary>
   private BigInteger m_Coin;
   private BigInteger m_Jewel;
   /// <summary>
   /// Becomes true on the first fast-mode batch and then stays true.
   /// </summary>
   private bool m_ChangeMotionToAuto;
   /// <summary>
   /// Last time scale applied in fast mode. -1 forces the next write.
   /// </summary>
   private float m_ChangeSpeed;
   /// <summary>
   /// Whole attack periods still to be applied. RealTimeUpdate sets it, and AttackBoss consumes it.
   /// </summary>
   private int m_Count;
   /// <summary>
   /// Unspent attack time in seconds. It carries the remainder between RealTimeUpdate calls.
   /// </summary>
   private float m_Frame;
   /// <summary>
   /// Time since the monster's last strike, reset when a boss fight starts.
   /// </summary>
   private float m_FrameMonster;
   /// <summary>
   /// Resting x of the monster.
   /// </summary>
   private const float MONSTER_POSITION_X = 174f;
   /// <summary>
   /// Seconds counted toward arming the next jewel chance.
   /// </summary>
   private float m_FrameRuby;
   /// <summary>
   /// True while a jewel can drop on the next kill.
   /// </summary>
   private bool m_GetReadyRuby;
   private long m_MakeEffectGetCoinCount;
   private long m_MakeEffectGetJewelCount;
   private long m_MakeEffectGetWeaponCount;
   private long m_MakeEffectDamageToMonsterCount;
   private long m_MakeEffectDamageToHeroCount;
   /// <summary>
   /// Time inside the current 0.1-second step of the skill countdown.
   /// </summary>
   private float m_Frame01;
   /// <summary>
   /// Steps taken toward the next one-unit countdown, from 0 to 9.
   /// </summary>
   private int m_Frame01Count;
   private string m_Time;
}
