/*
 * Shows a result panel after a world boss fight, fills in this player's damage and rank from the
 * shared boss data, and counts down before closing itself and changing scene. PreInit takes the
 * data singleton and builds the UI. InitUI then starts a repeating one-second TickSecond, which
 * refreshes the countdown text and, when time reaches zero, stops repeating and calls
 * OnClosePanel.
 */
using System;
using UnityEngine;

namespace MELVERIX
{
    public class QWorldBossDeadUIController:QBaseController
    {
        private QWorldBossData _data;
        private UILabel countDownLabel;
        private UILabel attackCount;
        private UILabel rankCount;
        private Transform attackTrans;
        private Transform rankTrans;
        private Transform tipsTrans;

        /// <summary>
        /// Seconds left on the countdown. TickSecond decrements before it checks, so from 5 the
        /// panel closes on the fifth tick, four seconds after it opens.
        /// </summary>
        private int time = 5;
        protected override void PreInit() 
        {
            _data = QWorldBossData.Instance;
            InitUI();
        }

        private void InitUI()
        {
            Transform bg = transform.Find("Root/Panel");
            countDownLabel = bg.Find("timeCount").GetComponent<UILabel>();
            attackTrans = bg.Find("attack");
            attackCount = bg.Find("attack/count").GetComponent<UILabel>();
            rankTrans = bg.Find("rank");
            rankCount = bg.Find("rank/count").GetComponent<UILabel>();
            tipsTrans = bg.Find("tipsLabel");
            attackCount.text = _data.currentDamage.ToString();
            rankCount.text = _data.myRank.ToString();
            // Damage and rank are hidden, leaving only the tips label, when the event has reached
            // its active end and the recorded killer is not this player; in every other case the
            // stats show and the tips hide.
            if (_data.worldBossState == QWorldBossData.WorldBossState.WorldBossActiveEnd && !QYPlayerInfoData.Instance.IsSelf(_data.bossKiller))
            {
                attackTrans.gameObject.SetActive(false);
                rankTrans.gameObject.SetActive(false);
                tipsTrans.gameObject.SetActive(true);
            }
            else
            {
                attackTrans.gameObject.SetActive(true);
                rankTrans.gameObject.SetActive(true);
                tipsTrans.gameObject.SetActive(false);
            }
            countDownLabel.text = QLanguage.GetLangCustom("WORLDBOSSRESULTTIPS").Replace("%1",time.ToString());
            // With a zero delay the first tick runs at once, so the text showing 5 is replaced by
            // 4 straight away.
            InvokeRepeating("TickSecond",0f,1f);
            UILabel title = bg.Find("Sprite_BG/Label_Title").GetComponent<UILabel>();
            title.text = QLanguage.GetLangCustom("World_CompleteAttack");
            UILabel attack = attackTrans.Find("Label").GetComponent<UILabel>();
            attack.text = QLanguage.GetLangCustom("World_ThisInjury");
            UILabel rank = rankTrans.Find("Label").GetComponent<UILabel>();
            rank.text = QLanguage.GetLangCustom("World_CurrentRank");
            UILabel tips = tipsTrans.GetComponent<UILabel>();
            tips.text = QLanguage.GetLangCustom("World_Tips");
        }

        private void OnClosePanel()
        {
            QUIManager.Instance.RemoveUIByName("UI_WorldBossDead");
            QSceneManager.Instance.ChangeScene(2048, -1, 200);
        }

        void TickSecond()
        {
            time--;
            if (time <= 0)
            {
                // The repeat is cancelled before closing so TickSecond stops firing on a panel
                // that is being removed.
                CancelInvoke("TickSecond");
                OnClosePanel();
                return;
            }
            // The "%1" placeholder in the localized text is replaced with the seconds remaining.
            countDownLabel.text = QLanguage.GetLangCustom("WORLDBOSSRESULTTIPS").Replace("%1",time.ToString());
        }
    }
}
