/*
 * Runs an automatic refine loop on the selected equipped item and logs each round. A click on the
 * refine button starts a run: gold and diamonds are checked, and a refine request goes out with
 * one true per lock slot. The EXREFINE_END_FINISH, EXREFINE_END_SAVE and EXREFINE_INTERVAL
 * handlers then save the result, log it and, one second later, decide whether to request the next
 * round. A run ends when all saved properties share one top-quality entry, when the round count
 * reaches the configured cap, when the user presses stop, or when gold or diamonds run short. At
 * the end a closing log line and two fly-in tips show the net change per property against the
 * values taken when the run began.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    public class QEquipmentExRefineUIController : QBaseController
    {
        /// <summary>
        /// Why a run ended. Each path into DoFinishRefine sets it first, and it picks the closing
        /// log line. ExRef_Handler checks COMPLETED, then LIMITED, then STOPPED, so an earlier
        /// reason wins when several hold in the same round.
        /// </summary>
        enum StopType
        {
            COMPLETED = 0,
            LIMITED = 1,
            STOPPED = 2,
        }

        /// <summary>
        /// Number of property slots tracked for the net-change display; slot i holds the property
        /// whose id is Physical_Power + i.
        /// </summary>
        private const int HIGH_PROP_NUM = 7;

        // private
        private StopType _stopFlag;

        // widgets
        private List<Transform> _itemList = new List<Transform>();
        private UILabel _labelBtnStart;
        private UILabel _labelBtnStop;
        private UIToggle _tgAutoBuy;
        private Transform _gridT;
        private Transform _itemTpl;
        private Transform _flyTip;
        private Transform _flyMsgGrp;

        // refine property
        private int _refineCostMoney;
        /// <summary>
        /// Diamond cost per round is the sum of two config entries (see PreInit), and
        /// _refineCostMoney above is the gold cost. Both are checked before every request, not only
        /// at the start.
        /// </summary>
        private int _refineCostDiamond;
        /// <summary>
        /// Round cap read from config; ExRef_Handler ends the run as LIMITED once _refineCount
        /// reaches it.
        /// </summary>
        private int _maxLimit;
        private int _cellHeight;
        /// <summary>
        /// Rounds requested in the current run. StartAutoRefine resets it and DoRefine raises it
        /// just before each request, so it both numbers the log rows and feeds the cap check.
        /// </summary>
        private int _refineCount;
        /// <summary>
        /// The user's wish to keep refining. The stop click clears it at once, and ShowButton
        /// follows it.
        /// </summary>
        private bool _useAutoRefine;

        // logics
        private bool _waitForAutoBuy;
        /// <summary>
        /// Stays true from StartAutoRefine until DoFinishRefine. While the last request is still
        /// out after stop was pressed, the Start label shows, but refine clicks and the close
        /// button are ignored. _waitForAutoBuy above gates AutoBuy_Handler: the handler acts only
        /// when DoAutoBuy has set that flag during a run.
        /// </summary>
        private bool _inAutoRefine;

        // data
        private QEquipmentData _data;

        // log strings
        private string _strHalt;
        private string _strMax;
        private string _strComplete;
        private string _strTitle;
        /// <summary>
        /// Net value change per slot over one run: SetAttInitialValue subtracts the start values
        /// and CalAttChange adds the end values.
        /// </summary>
        private float[] _attArry = new float[HIGH_PROP_NUM];
        private string[] _attNames = new string[HIGH_PROP_NUM];

        /// <summary>
        /// Most log rows kept on screen; ShowLog destroys the oldest row when a fourth is added.
        /// </summary>
        private int ITEM_COUNT { get { return 3; } }
        /// <summary>
        /// Config ids read through GetRefineCost and GetRefMaxLimit; each entry's Para1 must parse
        /// as an int.
        /// </summary>
        private int COST_GOLD_MISC_ID { get { return 70002; } }
        private int COST_DIAMOND_MISC_ID { get { return 70001; } }
        private int LIMIT_DIAMOND_MISC_ID { get { return 70006; } }
        /// <summary>
        /// Quality that the first saved property must have before a run can end as COMPLETED.
        /// </summary>
        private int MaxQuality { get { return 5; } }

        /// <summary>
        /// Reads the costs and the round cap before InitUI runs, because InitUI writes them into
        /// the info and limit texts.
        /// </summary>
        protected override void PreInit()
        {
            this._data = QEquipmentData.Instance;
            this._data.EquipmentOperation = 0;

            this._refineCostMoney = this.GetRefineCost(this.COST_GOLD_MISC_ID);
            // The second entry is the gold id offset by LOCK_NUM; with LOCK_NUM 3 it is 70002 + 3
            // = 70005, the same entry shown as %1 in the info text.
            this._refineCostDiamond = this.GetRefineCost(this.COST_DIAMOND_MISC_ID) +
                this.GetRefineCost(this.COST_GOLD_MISC_ID + this._data.LOCK_NUM);
            this._maxLimit = this.GetRefMaxLimit();

            this.InitAttNames();
            this.InitUI();
        }

        protected override void PostInit()
        {
            // Picks the equipment to refine and restores the stored auto-buy choice over the
            // default true set in InitUI, so _tgAutoBuy must already be assigned.
            this._data.SelectedEquipmentIndex = this._data.GetDefaultDisplayEquipmentIndex();
            this._tgAutoBuy.value = this._data.useAutoBuy;
        }

        protected override void DoDestroy()
        {
        }

        protected override void DoAwakeUI()
        {
            // Outside a run both flags are false, so this call changes nothing.
            this.AutoBuy_Handler(null);
        }

        protected override void RegisterEvent()
        {
            // EXREFINE_END_FINISH leads to a save, EXREFINE_END_SAVE leads to a log row and a
            // one-second timer, and that timer's EXREFINE_INTERVAL event leads to the stop check.
            // UnregisterEvent removes the same three.
            QEventCenter.Instance.RegisterEvent(
                (int)QEventEnum.EXREFINE_INTERVAL, this.ExRef_Handler);
            QEventCenter.Instance.RegisterEvent(
                (int)QEventEnum.EXREFINE_END_FINISH, this.ExRefFinish_Handler);
            QEventCenter.Instance.RegisterEvent(
                (int)QEventEnum.EXREFINE_END_SAVE, this.ExRefSave_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(
                (int)QEventEnum.EXREFINE_INTERVAL, this.ExRef_Handler);
            QEventCenter.Instance.UnregisterEvent(
                (int)QEventEnum.EXREFINE_END_FINISH, this.ExRefFinish_Handler);
            QEventCenter.Instance.UnregisterEvent(
                (int)QEventEnum.EXREFINE_END_SAVE, this.ExRefSave_Handler);
        }

        /// <summary>
        /// Looks up every widget by path under Root/Panel and caches the localized log strings,
        /// with the cap already put into the limit message. It reads _maxLimit and LOCK_NUM, so
        /// PreInit must set them first.
        /// </summary>
        private void InitUI()
        {
            Transform t = this.transform.Find("Root/Panel");

            Transform tBtnClose = t.Find("BtnClose");

            // title
            t.Find("Title").GetComponent<UILabel>().text =
                QLanguage.GetLangCustom("UI_EquipmentRefine_Btn_ExRefine");

            // refine button
            Transform tBtnRefine = t.Find("BtnRefine");
            this._labelBtnStart = tBtnRefine.Find("Start").GetComponent<UILabel>();
            this._labelBtnStart.text = QLanguage.GetLangCustom("UI_EquipmentExRefine_Btn_Start");
            this._labelBtnStop = tBtnRefine.Find("Stop").GetComponent<UILabel>();
            this._labelBtnStop.text = QLanguage.GetLangWithSpace("UI_EquipmentStrength_Btn_Stop", 1);

            // info text
            string info = QLanguage.GetLangCustom("UI_EquipmentExRefine_Lb_Desc");
            // %1 shows the cost at config id COST_GOLD_MISC_ID + LOCK_NUM and %2 shows the round
            // cap.
            info = info.Replace("%1", this.GetRefineCost(this.COST_GOLD_MISC_ID + this._data.LOCK_NUM).ToString());
            info = info.Replace("%2", this._maxLimit.ToString());
            t.Find("Info").GetComponent<UILabel>().text = info;

            // log strings
            this._strHalt = QLanguage.GetLangCustom("UI_EquipmentExRefine_Str_Halt");
            this._strMax = QLanguage.GetLangCustom("UI_EquipmentExRefine_Str_Max");
            this._strMax = this._strMax.Replace("%1", this._maxLimit.ToString());
            this._strComplete = QLanguage.GetLangCustom("UI_EquipmentExRefine_Str_Complete");
            this._strTitle = QLanguage.GetLangCustom("UI_EquipmentExRefine_Str_Title");

            // item template
            this._gridT = t.Find("List");
            this._itemTpl = t.Find("Item");
            // The template stays hidden. ShowLog clones it for each row and uses its widget height
            // as the row spacing.
            this._itemTpl.gameObject.SetActive(false);
            this._cellHeight = this._itemTpl.GetComponent<UIWidget>().height;

            // auto buy checkbox
            this._tgAutoBuy = t.Find("Check_AutoBuy").GetComponent<UIToggle>();
            // Default until PostInit applies the stored choice; the change handler is attached
            // only at the end of this method.
            this._tgAutoBuy.value = true;
            this._tgAutoBuy.transform.Find("Label").GetComponent<UILabel>().text =
                QLanguage.GetLangCustom("UI_EquipmentExRefine_Lb_AutoBuy");

            // fly tips
            this._flyMsgGrp = t.Find("FlyInTips");
            this._flyTip = this._flyMsgGrp.Find("Tip");

            // buttons
            this.ShowButton();

            UIEventListener.Get(tBtnClose.gameObject).onClick = this.OnClick_BtnClose;
            UIEventListener.Get(tBtnRefine.gameObject).onClick = this.OnClick_BtnRefine;

            // checkbox
            EventDelegate.Add(this._tgAutoBuy.onChange, this.OnChange_AutoBuy);
        }

        /// <summary>
        /// Shows exactly one label on the refine button: Stop while _useAutoRefine is set, Start
        /// otherwise.
        /// </summary>
        private void ShowButton()
        {
            this._labelBtnStart.gameObject.SetActive(!this._useAutoRefine);
            this._labelBtnStop.gameObject.SetActive(this._useAutoRefine);
        }

        /// <summary>
        /// The baseline is taken before the first request, so the first round's change counts in
        /// the result. The auto-buy toggle stays disabled until DoFinishRefine.
        /// </summary>
        private void StartAutoRefine()
        {
            this._tgAutoBuy.enabled = false;
            this._useAutoRefine = true;

            this._inAutoRefine = true;

            this._tgAutoBuy.enabled = false;

            this._refineCount = 0;

            this.SetAttInitialValue();

            this.ShowButton();
            this.DoRefine();
        }

        private void DoRefine()
        {
            // Gold is checked first, then diamonds. A shortfall in either goes to DoAutoBuy
            // instead of sending a request.
            if (!QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_GOLD, this._refineCostMoney))
            {
                this.DoAutoBuy();
            }
            else if (!QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_BLUE_DIAMOND, this._refineCostDiamond))
            {
                this.DoAutoBuy();
            }
            else
            {
                // Counted before sending, so the log row for the first round shows 1.
                this._refineCount++;

                // One true per lock slot, LOCK_NUM entries in all.
                List<bool> islocked = new List<bool>();
                for (int i = 0; i < this._data.LOCK_NUM; i++)
                    islocked.Add(true);

                this._data.RequestRefineEquipment(this._data.EquippedEquipments[
                            this._data.SelectedEquipmentIndex].id, islocked);
            }
        }

        /// <summary>
        /// Adds one row to the log list. A normal row (specLog false) shows the round number and,
        /// in Note_1, Note_2 and so on, the names of saved properties colored by quality. A special
        /// row shows msg alone with its background hidden, and dto is read only for normal rows.
        /// </summary>
        private void ShowLog(EquipmentDto dto, bool specLog, string msg)
        {
            GameObject go = GameObject.Instantiate(this._itemTpl.gameObject) as GameObject;
            Transform tItem = go.transform;
            tItem.parent = this._gridT;
            tItem.LocalNormalize();
            UILabel numNote;

            if (!specLog)
            {
                numNote = tItem.Find("NumNote").GetComponent<UILabel>();
                numNote.text = this._strTitle.Replace("%1", this._refineCount.ToString());
                tItem.gameObject.SetActive(true);

                Transform tBg = tItem.Find("BG");
                List<RefinedPropertyDto> list = dto.saved_refined_property;
                if (list.Count > 0)
                {
                    // Fills only as many Note_ labels as there are both saved properties and lock
                    // slots; for example, 4 properties with LOCK_NUM 3 fill Note_1 to Note_3.
                    int num = Mathf.Min(list.Count, this._data.LOCK_NUM);
                    for (int i = 0; i < num; i++)
                    {
                        int type = list[i].property_id;
                        int quality = list[i].quality;
                        EquipmentRefineValueCfg cfg = CfgManager.GetCfgByTypeAndQuality(type, quality);

                        numNote = tBg.Find("Note_" + (i + 1)).GetComponent<UILabel>();
                        numNote.text = QLanguage.GetLang(LangConfig.EQUIPMENTREFINEVALUE_NAME, cfg.Id);
                        numNote.color = QCommon.GetQualityColor(cfg.PropertyQuality);
                    }
                }
            }
            else
            {
                numNote = tItem.Find("NumNote").GetComponent<UILabel>();
                numNote.text = msg;
                // messages.
                tItem.Find("BG").gameObject.SetActive(false);
            }

            this._itemList.Add(tItem);

            go.SetActive(true);

            // destroy
            if (this._itemList.Count > this.ITEM_COUNT)
            {
                // The list holds at most ITEM_COUNT rows: adding a fourth destroys the oldest row
                // at index 0.
                UnityEngine.Object.Destroy(this._itemList[0].gameObject);
                this._itemList.RemoveAt(0);
            }

            // locate
            for (int i = 0; i < this._itemList.Count; i++)
            {
                // Rows stack downward in the order they were added. With a cell height of 40 they
                // sit at y 0, -40 and -80, and the newest is lowest.
                this._itemList[i].localPosition = new Vector3(0, -i * this._cellHeight, 0);
            }
        }

        /// <summary>
        /// The single exit of a run. It writes the closing log line for _stopFlag, completes and
        /// shows the net change, then clears both run flags, so the Start label returns and new
        /// runs and closing are allowed again.
        /// </summary>
        private void DoFinishRefine(EquipmentDto dto)
        {
            if (this._stopFlag == StopType.STOPPED)
            {
                this.ShowLog(dto, true, this._strHalt);
            }
            else if (this._stopFlag == StopType.LIMITED)
            {
                this.ShowLog(dto, true, this._strMax);
            }
            else if (this._stopFlag == StopType.COMPLETED)
            {
                this.ShowLog(dto, true, this._strComplete);
            }

            // Adds the end values to the baseline taken in StartAutoRefine; this must run before
            // ShowResult.
            this.CalAttChange();
            this.ShowResult();

            this._tgAutoBuy.enabled = true;
            this._inAutoRefine = false;

            this.StopRefine();
        }

        private void StopRefine()
        {
            this._useAutoRefine = false;
            this.ShowButton();
        }

        /// <summary>
        /// The baseline stays the one StartAutoRefine took, so the totals shown at the end compare
        /// against the state before the whole run.
        /// </summary>
        private void DoSave()
        {
            this._data.RequestSaveEquipmentRefinement(this._data.EquippedEquipments[
                        this._data.SelectedEquipmentIndex].id, true);
        }

        /// <summary>
        /// Sets the wait flag and calls AutoBuy_Handler at once; that handler clears the flag again
        /// and rechecks funds.
        /// </summary>
        private void DoAutoBuy()
        {
            if (this._data.useAutoBuy)
            {
                this._waitForAutoBuy = true;
                this.AutoBuy_Handler(null);
            }
            else
            {
                this._waitForAutoBuy = true;
                this.AutoBuy_Handler(null);
            }
        }

        /// <summary>
        /// Reads Para1 of a misc config entry as an int; int.Parse throws if Para1 is not a whole
        /// number.
        /// </summary>
        private int GetRefineCost(int cfg_id)
        {
            MiscCfg cost = CfgManager.GetConfigById<MiscCfg>(cfg_id, false);
            return int.Parse(cost.Para1);
        }

        private int GetRefMaxLimit()
        {
            MiscCfg cost = CfgManager.GetConfigById<MiscCfg>(this.LIMIT_DIAMOND_MISC_ID, false);
            return int.Parse(cost.Para1);
        }

        #region param changed handler

        /// <summary>
        /// Rechecks funds while a run waits. A gold shortfall opens the gold purchase UI, and a
        /// diamond shortfall opens quick recharge; either one ends the run as STOPPED. With enough
        /// of both it goes back to DoRefine.
        /// </summary>
        private void AutoBuy_Handler(System.Object p)
        {
            if (this._waitForAutoBuy && this._inAutoRefine)
            {
                this._waitForAutoBuy = false;

                List<EquipmentDto> list = this._data.EquippedEquipments;
                if (list != null && list.Count > 0)
                {
                    EquipmentDto dto = list[this._data.SelectedEquipmentIndex];

                    if (!QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_GOLD, this._refineCostMoney))
                    {
                        // buy gold

                        QCommon.CreateBuyGold();
                        this._stopFlag = StopType.STOPPED;

                        this.DoFinishRefine(dto);
                    }
                    else if (!QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_BLUE_DIAMOND, this._refineCostDiamond))
                    {
                        // quick recharge

                        QCommon.CreateQuickRechargeUI(string.Empty);
                        this._stopFlag = StopType.STOPPED;

                        this.DoFinishRefine(dto);
                    }
                    else
                    {
                        this.DoRefine();
                    }
                }
            }
        }

        /// <summary>
        /// A click during a run only clears _useAutoRefine, and the run ends at the next stop
        /// check. A Start click is ignored until the previous run has finished.
        /// </summary>
        private void OnClick_BtnRefine(GameObject g)
        {
            if (this._useAutoRefine)
            {
                this.StopRefine();
            }
            else
            {
                if (!this._inAutoRefine)
                    this.StartAutoRefine();
            }
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            // Closing is blocked for the whole run, including the wait after stop was pressed.
            if (!this._inAutoRefine)
                QUIManager.Instance.RemoveUIByName("UI_EquipmentExRefine");
        }

        private void OnChange_AutoBuy()
        {
            // Keeps the choice in shared data, so PostInit can restore it the next time.
            this._data.useAutoBuy = this._tgAutoBuy.value;
        }

        /// <summary>
        /// Answers a finished refine by requesting the save. The log row and the next round wait
        /// for the save event.
        /// </summary>
        private void ExRefFinish_Handler(System.Object obj)
        {
            this.DoSave();
        }

        private void ExRefSave_Handler(System.Object obj)
        {
            QSoundManager.Instance.PlaySfx((int)SOUNDTRACK.DING, 1.0f, false, true);

            // show refine log.

            List<EquipmentDto> list = this._data.EquippedEquipments;
            if (list != null && list.Count > 0)
            {
                EquipmentDto dto = list[this._data.SelectedEquipmentIndex];

                this.ShowLog(dto, false, string.Empty);

                // Runs the stop check 1.0 second later and passes it the same dto, which
                // ExRef_Handler reads.
                QEventCenter.Instance.SendTimerEvent(
                    (int)QEventEnum.EXREFINE_INTERVAL, dto, 1.0f, false, 1);
            }
        }

        /// <summary>
        /// Decides after each saved round whether to go on. COMPLETED needs a non-empty list whose
        /// first entry has MaxQuality and whose other entries all share its property id and
        /// quality; three entries of one id at quality 5 complete, but one differing id does not.
        /// Otherwise the run ends as LIMITED once _refineCount reaches _maxLimit, or as STOPPED if
        /// the user pressed stop. If none of these holds, the next round is requested.
        /// </summary>
        private void ExRef_Handler(System.Object param)
        {
            EquipmentDto dto = (EquipmentDto)param;
            bool stopFlag = false;

            // reach complete condition.
            List<RefinedPropertyDto> list = dto.saved_refined_property;
            if (list.Count > 0 && list[0].quality == this.MaxQuality)
            {
                stopFlag = true;

                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                    {
                        if (list[i].property_id != list[0].property_id ||
                           list[i].quality != list[0].quality)
                        {
                            stopFlag = false;
                            break;
                        }
                    }
                }

                if (stopFlag)
                {
                    this._stopFlag = StopType.COMPLETED;
                }
            }

            // reach limit condition.
            if (this._refineCount >= this._maxLimit && !stopFlag)
            {
                stopFlag = true;
                this._stopFlag = StopType.LIMITED;
            }

            // stop if user press button.
            if (!this._useAutoRefine && !stopFlag)
            {
                stopFlag = true;
                this._stopFlag = StopType.STOPPED;
            }

            if (stopFlag)
            {
                this.DoFinishRefine(dto);
            }
            else
            {
                this.DoRefine();
            }
        }

        #endregion

        #region refine effect display

        /// <summary>
        /// Caches the localized name of each of the seven slots, keyed by property id
        /// Physical_Power + i.
        /// </summary>
        private void InitAttNames()
        {
            for (int i = 0; i < HIGH_PROP_NUM; i++)
            {
                this._attNames[i] = QLanguage.GetLangCustom("Common_EquipmentRefine_Prop_Type_" + (i + (int)PropertyPosition.Physical_Power));
            }
        }

        /// <summary>
        /// Zeroes the totals and subtracts the selected item's current saved values, so after
        /// CalAttChange each slot holds end minus start. Every property_id must fall within the
        /// seven slots starting at Physical_Power, or indexing throws.
        /// </summary>
        private void SetAttInitialValue()
        {
            for (int i = 0; i < HIGH_PROP_NUM; i++)
            {
                this._attArry[i] = 0;
            }

            EquipmentDto dto = this._data.EquippedEquipments[
                this._data.SelectedEquipmentIndex];

            if (dto != null)
            {
                for (int i = 0; i < dto.saved_refined_property.Count; i++)
                {
                    int type = dto.saved_refined_property[i].property_id;
                    float value = dto.saved_refined_property[i].value;

                    this._attArry[type - (int)PropertyPosition.Physical_Power] -= value;
                }
            }
        }

        private void CalAttChange()
        {
            EquipmentDto dto = this._data.EquippedEquipments[
                this._data.SelectedEquipmentIndex];

            if (dto != null)
            {
                for (int i = 0; i < dto.saved_refined_property.Count; i++)
                {
                    int type = dto.saved_refined_property[i].property_id;
                    float value = dto.saved_refined_property[i].value;

                    // A slot that held 10 at the start and 14 at the end ends at -10 + 14 = 4.
                    this._attArry[type - (int)PropertyPosition.Physical_Power] += value;
                }
            }
        }

        /// <summary>
        /// Splits the net changes into gains and losses and ignores any within 0.001 of zero. Gains
        /// fly in at y -80 with a leading +, and losses fly in at y -160, where each value keeps
        /// its own minus sign. Both tips are created even when their text is empty.
        /// </summary>
        private void ShowResult()
        {
            string msg = string.Empty;
            string mes = string.Empty;

            for (int i = 0; i < HIGH_PROP_NUM; i++)
            {
                if (this._attArry[i] > 0.001f)
                {
                    msg += this._attNames[i] + "+" + this._attArry[i] + " ";
                }
                else if (this._attArry[i] < -0.001f)
                {
                    mes += this._attNames[i] + this._attArry[i] + " ";
                }
            }

            // plus
            var go = GameObject.Instantiate(this._flyTip.gameObject) as GameObject;
            var flyInTip = go.transform;
            flyInTip.parent = this._flyMsgGrp;
            flyInTip.LocalNormalize();
            var script = go.GetComponent<QFlyInMsgTips>();
            script.msg = msg;
            script.showStartPos = new Vector3(600, -80, 0);
            script.idealPos = new Vector3(0, -80, 0);
            script.hideEndPos = new Vector3(0, 500, 0);
            go.SetActive(true);

            // minus
            go = GameObject.Instantiate(this._flyTip.gameObject) as GameObject;
            flyInTip = go.transform;
            flyInTip.parent = this._flyMsgGrp;
            flyInTip.LocalNormalize();
            script = go.GetComponent<QFlyInMsgTips>();
            script.msg = mes;
            script.showStartPos = new Vector3(600, -160, 0);
            script.idealPos = new Vector3(0, -160, 0);
            script.hideEndPos = new Vector3(0, 420, 0);
            go.SetActive(true);
        }
        #endregion
    }
}
