/*
 * Shows the result of an offline map exploration: the totals for the first three reward kinds,
 * item icons for the rest, the battle count, elapsed time and diamond prices for the larger claim
 * options. PreInit reads prices and multipliers from config and wires the panel; PostInit puts the
 * player's hero, wings and two effects on it. ShowContents must be given the server response
 * before the claim buttons can work, since it sets the battle count and total prices. A claim asks
 * the shared exploration data to request the reward, and the reward-claimed event closes the
 * window and shows a tip.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// Claim buttons: 1 claims at multiplier 1, while 2 and 3 claim at config multipliers for a
    /// diamond price per battle.
    /// </summary>
    public class QMapExplorationRstUIController : QBaseController
    {
        /// <summary>
        /// Scroll units per second for each held arrow; Update multiplies it by m_scroll.
        /// </summary>
        public const float scrollSpeed = 5f;
        UILabel m_label_Exp;
        UILabel m_label_Essence;
        UILabel m_label_Gold;
        UILabel m_lbElapsedTime;
        UILabel m_lbBtCount;
        UIScrollView m_scrView;
        Transform m_grid;
        GameObject ItemTemplate;
        Transform _btnClaim3, _btnClaim2, _btnClaim1;

        Transform _effectTrans;
        Transform _playerPos, _titlePos, _fazhenPos;

        /// <summary>
        /// Per-battle diamond prices for the two paid claims, read from config Para2.
        /// </summary>
        float _cost3, _cost2;
        /// <summary>
        /// Multipliers sent with the paid claims, read from config Para1.
        /// </summary>
        int _mp3, _mp2;
        /// <summary>
        /// Prices for the current result, rounded up from price per battle times battle count.
        /// </summary>
        int _totalCost3, _totalCost2;
        int _battleCount;

        GameObject m_lbGetNothing;
        GameObject m_grpReward;

        /// <summary>
        /// Net scroll direction from the arrow buttons: -1 while only left is held, +1 while only
        /// right is held, 0 when none or both are held.
        /// </summary>
        int m_scroll;
        public QMapExploringData _data;
        List<ItemDto> _dropList;
        ActorBase actorBase;
        ActorBase _wingBase;

        protected override void PreInit()
        {
            _data = QMapExploringData.Instance;
            MiscCfg m3 = CfgManager.GetConfigById<MiscCfg>(380002, false);
            MiscCfg m2 = CfgManager.GetConfigById<MiscCfg>(380001, false);
            MiscCfg m = CfgManager.GetConfigById<MiscCfg>(380007, false);
            // Config values are text; a non-numeric Para1 or Para2 makes Parse throw and stops
            // PreInit.
            _cost3 = float.Parse(m3.Para2);
            _cost2 = float.Parse(m2.Para2);
            _mp3 = int.Parse(m3.Para1);
            _mp2 = int.Parse(m2.Para1);

            var panel = base.transform.Find("Root/Panel");
            m_label_Exp = panel.Find("Label_Exp/Label").GetComponent<UILabel>();
            m_label_Essence = panel.Find("Label_Essence/Label").GetComponent<UILabel>();
            m_label_Gold = panel.Find("Label_Gold/Label").GetComponent<UILabel>();

            Transform t = panel.FindChild("ControlGroup");
            m_lbElapsedTime = t.Find("Label_ElapsedTime").GetComponent<UILabel>();
            m_lbBtCount = t.Find("Label_BtCount").GetComponent<UILabel>();
            _btnClaim1 = panel.Find("Button_Normal");
            _btnClaim2 = panel.Find("Button_Double");
            _btnClaim3 = panel.Find("Button_Triple");
            t = panel.FindChild("Reward");
            m_grpReward = t.gameObject;
            Transform btnLeft = t.Find("Button_Left");
            Transform btnRight = t.Find("Button_Right");
            m_lbGetNothing = panel.Find("Label_Nothing").gameObject;

            // The icon is a hidden template that ShowContents clones once per item reward.
            ItemTemplate = t.Find("Icon").gameObject;
            ItemTemplate.SetActive(false);
            t = t.Find("ScrollView");
            m_scrView = t.GetComponent<UIScrollView>();
            m_grid = t.Find("Grid");
            _playerPos = panel.Find("PlayerPos");
            _effectTrans = panel.Find("Effect");
            _titlePos = panel.Find("Title");
            _fazhenPos = panel.Find("FazhenPos");
            // The triple claim button is shown only when this config entry's Para1 parses to 0.
            _btnClaim3.gameObject.SetActive(int.Parse(m.Para1) == 0);

            // Arrows use onPress, so scrolling lasts from press until release rather than one step
            // per click.
            UIEventListener.Get(btnLeft.gameObject).onPress = OnBtnLeftPressed;
            UIEventListener.Get(btnRight.gameObject).onPress = OnBtnRightPressed;
            UIEventListener.Get(_btnClaim1.gameObject).onClick = OnClick_Claim1;
            UIEventListener.Get(_btnClaim2.gameObject).onClick = OnClick_Claim2;
            UIEventListener.Get(_btnClaim3.gameObject).onClick = OnClick_Claim3;

            UILabel label = panel.Find("ControlGroup/Label_TimeLeft_L").GetComponent<UILabel>();
            label.text = QLanguage.GetLangCustom("MapExploration_OfflineTime");
            UILabel label_gain = m_lbGetNothing.GetComponent<UILabel>();
            label_gain.text = QLanguage.GetLangCustom("Exploration_Tips");
        }

        /// <summary>
        /// Runs after PreInit, so the positions and the effect parent found there are already set.
        /// </summary>
        protected override void PostInit()
        {
            CreatePlayer();
            PlaySunEffect();
            PlayFazhenEffect();
        }

        /// <summary>
        /// Resets the three totals to "0" so a kind missing from the drop list shows zero instead
        /// of an earlier value.
        /// </summary>
        public void ShowContents(GetOfflineExplorationRewardResponse rsp)
        {
            m_label_Exp.text = "0";
            m_label_Essence.text = "0";
            m_label_Gold.text = "0";
            _dropList = rsp.drop;

            if (_dropList != null && _dropList.Count > 0)
            {
                m_lbGetNothing.SetActive(false);

                int num = 0;
                for (int i = 0; i < _dropList.Count; i++)
                {
                    ItemDto item = _dropList[i];
                    // Ids below 4 only fill the three total labels and get no icon; an id of 0 or
                    // less matches no case and is dropped.
                    if (item.cfg_id < 4)
                    {
                        switch (item.cfg_id)
                        {
                            case 1://经验
                                m_label_Exp.text = item.count.ToString();
                                break;
                            case 2://元素精华
                                m_label_Essence.text = item.count.ToString();
                                break;
                            case 3://金钱
                                m_label_Gold.text = item.count.ToString();
                                break;
                        }
                        continue;
                    }
                    else
                    {
                        GameObject go = (GameObject)Instantiate(ItemTemplate);
                        Transform trans = go.transform;
                        go.SetActive(true);
                        trans.parent = m_grid;
                        trans.LocalNormalize();
                        // The cfg id is put at the end of the name because the tip handler reads
                        // it back from the name.
                        go.name = "Icon_" + item.cfg_id;

                        QGoodsIconParamStruct qparam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(item.cfg_id, null);
                        QCommon.SetCommonItemSprite(trans, qparam, item.count, false);

                        //tips
                        UIEventListener.Get(go).onClick = OnClick_BtnRewardItemTips;
                        num++;
                    }
                }

                // num counts only icons, so a drop list holding just the three totals hides the
                // reward strip but keeps the nothing label hidden.
                m_grpReward.SetActive(num > 0);
                if (num > 0)
                {
                    // Flags the grid to lay out the new icons and puts the scroll view back at its
                    // start.
                    m_grid.GetComponent<UIGrid>().repositionNow = true;
                    m_scrView.ResetPosition();
                }
            }
            else
            {
                m_grpReward.SetActive(false);
                m_lbGetNothing.SetActive(true);
            }

            m_lbBtCount.text = QLanguage.GetLangCustom("MapExplorationResult_UI_Label_Combat_Count").Replace("%1", rsp.combat_counts.ToString());
            // Worked example: a price of 0.5 per battle and 7 battles gives 3.5, which CeilToInt
            // makes 4 diamonds.
            _totalCost2 = Mathf.CeilToInt(_cost2 * rsp.combat_counts);
            _totalCost3 = Mathf.CeilToInt(_cost3 * rsp.combat_counts);
            _btnClaim2.Find("Diamonds/num").GetComponent<UILabel>().text = _totalCost2.ToString();
            _btnClaim3.Find("Diamonds/num").GetComponent<UILabel>().text = _totalCost3.ToString();
            m_lbElapsedTime.text = QCommon.Sec2TimeString(Mathf.CeilToInt(rsp.offline_exploration_time));
            // Stored last; a count of 0 makes every claim button do nothing.
            _battleCount = rsp.combat_counts;
        }

        protected override void DoDestroy()
        {
            // The wing was made on the hero's transform, so it is released before the hero.
            ReleaseWing();

            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase, false);
                actorBase = null;
            }
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.eEvent_RewardClaimed, Handler_RewardClaimed);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.eEvent_RewardClaimed, Handler_RewardClaimed);
        }

        void OnClick_BtnRewardItemTips(GameObject obj)
        {
            // Reads the cfg id that ShowContents put at the end of the icon name.
            int can_id = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateCommonGoodsTips(can_id, false, null, 0);
        }

        #region Button Callback

        void OnBtnLeftPressed(GameObject go, bool state)
        {
            // Press and release move the counter in opposite directions, so each press is undone
            // by its release and the other arrow can cancel it.
            if (state)
                m_scroll--;
            else
                m_scroll++;
        }

        void OnBtnRightPressed(GameObject go, bool state)
        {
            if (state)
                m_scroll++;
            else
                m_scroll--;
        }

        void OnClick_Claim3(GameObject g)
        {
            if (_battleCount > 0)
            {
                // If the diamonds are short, the quick recharge window opens and no claim is
                // requested.
                if (QCommon.IsMoneyEnough(5, _totalCost3))
                {
                    QMapExploringData.Instance.RequestClaimExplorationReward(_mp3);
                    // Reports the spend to the SDK right after the request, without waiting for
                    // the server reply.
                    SDKManager.Instance.SDKOnPurchase((int)SDKManager.SDKPurchaseType.eSDKPT_MapExplore, _totalCost3, 1);
                }
                else
                {
                    QCommon.CreateQuickRechargeUI(string.Empty);
                }
            }
        }

        void OnClick_Claim2(GameObject g)
        {
            if (_battleCount > 0)
            {
                if (QCommon.IsMoneyEnough(5, _totalCost2))
                {
                    QMapExploringData.Instance.RequestClaimExplorationReward(_mp2);
                    SDKManager.Instance.SDKOnPurchase((int)SDKManager.SDKPurchaseType.eSDKPT_MapExplore, _totalCost2, 1);
                }
                else
                {
                    QCommon.CreateQuickRechargeUI(string.Empty);
                }
            }
        }

        /// <summary>
        /// The free claim has no price check and sends multiplier 1.
        /// </summary>
        void OnClick_Claim1(GameObject g)
        {
            if (_battleCount > 0)
            {
                QMapExploringData.Instance.RequestClaimExplorationReward(1);
            }
        }

        /// <summary>
        /// Closes this window by its UI name; the tip is shown after the removal call.
        /// </summary>
        void Handler_RewardClaimed(object p)
        {
            QUIManager.Instance.RemoveUIByName("UI_MapExploreResult");
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("MapExplorationResult_Claimed"), 3, 1, 0f);
        }
        #endregion

        void Update()
        {
            // Unscaled delta time keeps scrolling going while game time is paused or slowed; e.g.
            // -1 * 5 * 0.02 scrolls -0.1.
            if (m_scroll != 0)
            {
                m_scrView.Scroll(m_scroll * scrollSpeed * Time.unscaledDeltaTime);
            }
        }

        void CreatePlayer()
        {
            // Releases a hero from an earlier call so only one stays on the panel.
            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase, false);
                actorBase = null;
            }

            actorBase = QActorManager.Instance.CreateOwnHero(2, true, false);
            Transform trans = actorBase.Instance.transform;
            trans.name = "PlayerObj";
            trans.parent = _playerPos;
            trans.localPosition = Vector3.zero;
            // Turned 180 degrees about Y and scaled by 160 for display on the UI.
            trans.rotation = Quaternion.Euler(new Vector3(0, 180f, 0));
            QGfxManager.Instance.AddHLEffect(trans);

            float s = 160f;
            QActorManager.Instance.ScaleActorWithFx(actorBase, s);

            CreateWing(QYPlayerInfoData.Instance.PlayerInfo.public_info.wing_cfg, actorBase);

            ProfessionCfg occuCfg = (ProfessionCfg)actorBase.Config;
            ProfessionRoleInfoCfg roleCfg = CfgManager.GetConfigById<ProfessionRoleInfoCfg>(occuCfg.Id, false);
            // ResultAction holds ';'-separated entries; only the first is used, split by ','.
            if (roleCfg.ResultAction != null)
            {
                string[] s1 = roleCfg.ResultAction.Split(new char[] { ';' });
                string[] s2 = s1[0].Split(',');
                if (s2.Length >= 2)
                {
                    // Plays the first animation once, then passes the second name and the returned
                    // time to a timer event whose handler is PlayAnimation; e.g. "a,b" plays "a"
                    // then hands "b" to the timer.
                    float time = QCommon.PlayAnimation(actorBase, s2[0], false, -1f, false);
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.eTimerEvent_PlayEndlessStaticSE, PlayAnimation, s2[1], time, 1);
                }
            }
        }

        void PlayAnimation(object param)
        {
            string anim = (string)param;
            QCommon.PlayAnimation(actorBase, anim, false, -1f, false);
        }

        void CreateWing(int cfgID, ActorBase actor)
        {
            // Releases any previous wing first, so calling this again does not stack wings.
            ReleaseWing();
            if (actor == null || actor.Instance == null)
            {
                Debug.LogWarning("Actor not found!");
                return;
            }
            _wingBase = QAuxiliaryEquipment.CreateWingOnUI(cfgID, actor.Instance.transform, (ProfessionCfg)actor.Config);
        }

        void ReleaseWing()
        {
            if (_wingBase != null)
            {
                QActorManager.Instance.ReleaseActor(_wingBase, true);
                _wingBase = null;
            }
        }

        void PlaySunEffect()
        {
            //太阳神光
            QFxManager.FxInfo info = QFxManager.Instance.CreateFx("8_UI_Result_UE01", 3, _effectTrans, Vector3.zero, Quaternion.identity, false, 0f);
            // The effect is parented under the effect node, then moved in world space onto the
            // title position.
            if (info != null && info.fxObject != null)
            {
                var t = info.fxObject.transform;
                t.position = _titlePos.position;
            }
        }

        void PlayFazhenEffect()
        {
            QFxManager.FxInfo info = QFxManager.Instance.CreateFx("8_UI_Result_UE02", 3, _effectTrans, Vector3.zero, Quaternion.identity, false, 0f);
            if (info != null && info.fxObject != null)
            {
                var t = info.fxObject.transform;
                t.position = _fazhenPos.position;
            }
        }
    }
}
