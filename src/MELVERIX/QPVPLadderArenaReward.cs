/*
 * Fills a ladder-arena reward panel from the shared arena data and plays a title effect. PreInit
 * takes the data singleton and runs Init, which finds child transforms, picks the reward branch,
 * writes rank, reward and localized labels, and hooks the confirm button. PostInit then plays the
 * effect at the title transform that Init stored, so Init must run first. Confirming removes the
 * panel by its UI name.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QPVPLadderArenaReward : QBaseController
    {
        /// <summary>
        /// Set by Init from the panel's "title" child and read by PlaySunEffect; it stays null
        /// until Init has run.
        /// </summary>
        private Transform SunEffectPosition;

        private QPVPLadderArenaData data;

        public QPVPLadderArenaReward()
        {
        }

        protected override void PreInit()
        {
            data = QPVPLadderArenaData.Instance;
            Init();
        }

        protected override void PostInit()
        {
            PlaySunEffect();
        }

        private void Init()
        {
            Transform panel = transform.Find("Root/Panel");
            Transform btn_confirm = panel.Find("BtnConfirm");
            SunEffectPosition = panel.Find("title");

            UILabel BestRank = panel.Find("BestRank/Label").GetComponent<UILabel>();
            UILabel CurrentRank = panel.Find("CurrentRank/Label").GetComponent<UILabel>();
            UILabel RankUp = panel.Find("CurrentRank/Increase/Label").GetComponent<UILabel>();

            Transform Reward = panel.Find("Reward");
            Transform HaveReward = Reward.Find("HaveReward");
            Transform NoReward = Reward.Find("NoReward");
            UILabel RewardNum = HaveReward.Find("Num").GetComponent<UILabel>();


            // A zero reward shows only the NoReward branch; any other value shows HaveReward,
            // whose number label is filled below.
            if (data.BestRankReward == 0)
            {
                NoReward.gameObject.SetActive(true);
                HaveReward.gameObject.SetActive(false);
            }
            else
            {
                NoReward.gameObject.SetActive(false);
                HaveReward.gameObject.SetActive(true);
            }


            CurrentRank.text = data.rank.ToString();
            // Gain is best minus current, e.g. best 120 and current 45 shows 75; if current
            // exceeds best, the shown value is negative.
            RankUp.text = (data.BestRank - data.rank).ToString();
            BestRank.text = data.BestRank.ToString();
            RewardNum.text = data.BestRankReward.ToString();


            UIEventListener.Get(btn_confirm.gameObject).onClick = OnClick_BtnConfirm;
            UILabel btn_lb = btn_confirm.Find("Label").GetComponent<UILabel>();
            btn_lb.text = QLanguage.GetLangWithSpace("Common_OK", 1);

            UILabel bestTile_lb = panel.Find("BestRank").GetComponent<UILabel>();
            bestTile_lb.text = QLanguage.GetLangCustom("PvpLadderArena_BestRank");

            UILabel currentTitle_lb = panel.Find("CurrentRank").GetComponent<UILabel>();
            currentTitle_lb.text = QLanguage.GetLangCustom("World_CurrentRank") + QLanguage.GetLangCustom("Common_Symbol");

            UILabel noReward_lb = NoReward.GetComponent<UILabel>();
            noReward_lb.text = QLanguage.GetLangCustom("NULL");
           
        }
        private void OnClick_BtnConfirm(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_PVPLadderArena_Reward");
        }
        private void PlaySunEffect()
        {
            // The effect is parented under the stored title transform, so this needs Init to have
            // run first.
            QFxManager.FxInfo info = QFxManager.Instance.CreateFx("8_UI_Result_UE01",3, SunEffectPosition, Vector3.zero, Quaternion.identity, false, 0.0f);
            // Creation can return no info or no object, in which case positioning is skipped.
            if (info != null && info.fxObject != null)
            {
                Transform fxTransform = info.fxObject.transform;
                fxTransform.LocalNormalize();
                // After resetting the local transform, the world position is moved onto the
                // title's position.
                fxTransform.position = SunEffectPosition.position;
            }
        }
    }
}
