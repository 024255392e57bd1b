/*
 * Hosts one equipment operation panel, chosen at runtime among strength, gem, cuilian, rising star
 * and refine. InitUI attaches the shared left-side player controller and a star info controller
 * and hides all five panels; SetParam then shows the chosen panel, adds its controller component
 * and sets the title. Bag refresh events go to the player controller and then to the controller
 * for curOperationType, while player updates go only to the player controller. SetParam must
 * follow InitUI, and the bag and close handlers expect SetParam to have created the controller
 * that matches curOperationType.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QEquipmentOperationUIController : QBaseController
    {
        /// <summary>
        /// Widget roots found once in InitUI; each operation root stays hidden until SetParam picks
        /// it.
        /// </summary>
        private UILabel LabelTitle;
        private Transform StarInfo;
        private Transform EquipmentStrength;
        private Transform EquipmentRefine;
        private Transform EquipmentRisingStar;
        private Transform EquipmentCuiLian;
        private Transform EquipmentEquipGem;

        /// <summary>
        /// Only builds the widget links; the operation panel is chosen later through SetParam.
        /// </summary>
        protected override void PreInit()
        {
            this.InitUI();
        }

        protected override void PostInit()
        {
        }

        protected override void DoDestroy()
        {
        }

        protected override void DoAwakeUI()
        {
            // Forwards the wake to each operation controller that exists; after one SetParam call
            // only that operation's controller is set. The player and star info controllers are
            // not forwarded here.
            if (this.equipmentStrengthUIController != null)
            {
                this.equipmentStrengthUIController.AwakeUI();
            }

            if (this.equipmentRefineUIController != null)
            {
                this.equipmentRefineUIController.AwakeUI();
            }

            if (this.equipmentRisingStarUIController != null)
            {
                this.equipmentRisingStarUIController.AwakeUI();
            }

            if (this.equipmentCuiLianUIController != null)
            {
                this.equipmentCuiLianUIController.AwakeUI();
            }

            if (this.equipmentEquipGemUIController != null)
            {
                this.equipmentEquipGemUIController.AwakeUI();
            }
        }

        protected override void RegisterEvent()
        {
            // BAG_REFRESHED reaches both the player panel and the active operation, while
            // PLAYER_UPDATED reaches only the player panel.
            QEventCenter.Instance.RegisterEvent(
                (int)QEventEnum.BAG_REFRESHED, this.UpdateBagData_Handler);
            QEventCenter.Instance.RegisterEvent(
                (int)QEventEnum.PLAYER_UPDATED, this.UpdatePlayerData_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(
                (int)QEventEnum.BAG_REFRESHED, this.UpdateBagData_Handler);
            QEventCenter.Instance.UnregisterEvent(
                (int)QEventEnum.PLAYER_UPDATED, this.UpdatePlayerData_Handler);
        }

        /// <summary>
        /// InitUI sets the player controller. SetParam sets only the controller of the chosen
        /// operation, and the others stay null.
        /// </summary>
        public QEquipmentPlayerUIController equipmentPlayerUIController { get; set; }
        public QEquipmentStrengthUIController equipmentStrengthUIController { get; set; }
        public QEquipmentRefineUIController equipmentRefineUIController { get; set; }
        public QEquipmentRisingStarUIController equipmentRisingStarUIController { get; set; }
        public QEquipmentCuiLianUIController equipmentCuiLianUIController { get; set; }
        public QEquipmentEquipGemUIController equipmentEquipGemUIController { get; set; }

        /// <summary>
        /// Operation picked by SetParam; the bag, close and help handlers branch on it.
        /// </summary>
        public QEquipmentOperationType curOperationType { get; set; }

        // star info
        private QStarInfoUIController _starInfoUIController;
        /// <summary>
        /// Read-only access to the star info controller that InitUI adds to StarInfo.
        /// </summary>
        public QStarInfoUIController starInfoUIController
        {
            get { return this._starInfoUIController; }
        }

        /// <summary>
        /// Wires close and help, attaches the player controller to Left and links it back to this
        /// controller, then shows StarInfo with its own controller. It hides all five operation
        /// roots, so only SetParam's choice becomes visible.
        /// </summary>
        private void InitUI()
        {
            Transform t = this.transform.Find("Root/Panel");

            Transform tBtnClose = t.Find("BtnClose");
            UIEventListener.Get(tBtnClose.gameObject).onClick = this.OnClick_BtnClose;

            Transform tBtnHelp = t.Find("BtnHelp");
            UIEventListener.Get(tBtnHelp.gameObject).onClick = this.OnClick_BtnHelp;

            this.LabelTitle = t.Find("LabelTitle").GetComponent<UILabel>();

            Transform tLeft = t.Find("Left");
            this.equipmentPlayerUIController = tLeft.gameObject.AddComponent<QEquipmentPlayerUIController>();
            this.equipmentPlayerUIController.equipmentOperationUIController = this;

            this.StarInfo = t.Find("StarInfo");
            this.StarInfo.gameObject.SetActive(true);
            this._starInfoUIController = this.StarInfo.gameObject.AddComponent<QStarInfoUIController>();

            this.EquipmentStrength = t.Find("EquipmentStrength");
            this.EquipmentRefine = t.Find("EquipmentRefine");
            this.EquipmentRisingStar = t.Find("EquipmentRisingStar");
            this.EquipmentCuiLian = t.Find("EquipmentCuiLian");
            this.EquipmentEquipGem = t.Find("EquipmentEquipGem");

            this.EquipmentStrength.gameObject.SetActive(false);
            this.EquipmentRefine.gameObject.SetActive(false);
            this.EquipmentRisingStar.gameObject.SetActive(false);
            this.EquipmentCuiLian.gameObject.SetActive(false);
            this.EquipmentEquipGem.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows one operation root, adds its controller as a new component and sets the title
        /// text. Only the strength controller also receives the player controller link. A type not
        /// listed changes nothing but curOperationType.
        /// </summary>
        public void SetParam(QEquipmentOperationType type)
        {
            this.curOperationType = type;

            switch (this.curOperationType)
            {
                case QEquipmentOperationType.STRENGTH:
                    this.EquipmentStrength.gameObject.SetActive(true);
                    this.equipmentStrengthUIController = this.EquipmentStrength.gameObject.AddComponent<QEquipmentStrengthUIController>();
					this.equipmentStrengthUIController.equipmentPlayerUIController = this.equipmentPlayerUIController;
                    this.LabelTitle.text = QLanguage.GetLangCustom("UI_EquipmentStrength_Lb_Title");
                    break;
                case QEquipmentOperationType.EQUIP_GEM:
                    this.EquipmentEquipGem.gameObject.SetActive(true);
                    this.equipmentEquipGemUIController = this.EquipmentEquipGem.gameObject.AddComponent<QEquipmentEquipGemUIController>();
                    this.LabelTitle.text = QLanguage.GetLangCustom("UI_EquipmentGem_Lb_Title");
                    break;
                case QEquipmentOperationType.CUILIAN:
                    this.EquipmentCuiLian.gameObject.SetActive(true);
                    this.equipmentCuiLianUIController = this.EquipmentCuiLian.gameObject.AddComponent<QEquipmentCuiLianUIController>();
                    this.LabelTitle.text = QLanguage.GetLangCustom("UI_EquipmentCuiLian_Lb_Title");
                    break;
                case QEquipmentOperationType.RISING_STAR:
                    this.EquipmentRisingStar.gameObject.SetActive(true);
                    this.equipmentRisingStarUIController = this.EquipmentRisingStar.gameObject.AddComponent<QEquipmentRisingStarUIController>();
                    this.LabelTitle.text = QLanguage.GetLangCustom("UI_EquipmentRisingStar_Lb_Title");
                    break;
                case QEquipmentOperationType.REFINE:
                    this.EquipmentRefine.gameObject.SetActive(true);
                    this.equipmentRefineUIController = this.EquipmentRefine.gameObject.AddComponent<QEquipmentRefineUIController>();
                    this.LabelTitle.text = QLanguage.GetLangCustom("Equipment_Refine");
                    break;
                default:
                    break;
            }
        }

        #region param changed handler
        private void UpdatePlayerData_Handler(System.Object param)
        {
            this.equipmentPlayerUIController.UpdatePlayerData();

            
        }

        /// <summary>
        /// The player panel updates first, then the active operation. The gem and cuilian
        /// controllers also receive the event's param, and gem gets an extra false argument.
        /// </summary>
        private void UpdateBagData_Handler(System.Object param)
        {
            this.equipmentPlayerUIController.UpdateBagData();

            switch (this.curOperationType)
            {
                case QEquipmentOperationType.STRENGTH:
                    this.equipmentStrengthUIController.UpdateBagData();
                    break;
                case QEquipmentOperationType.EQUIP_GEM:
                    this.equipmentEquipGemUIController.UpdateBagData(param, false);
                    break;
                case QEquipmentOperationType.CUILIAN:
                    this.equipmentCuiLianUIController.UpdateBagData(param);
                    break;
                case QEquipmentOperationType.RISING_STAR:
                    this.equipmentRisingStarUIController.UpdateBagData();
                    break;
                case QEquipmentOperationType.REFINE:
                    this.equipmentRefineUIController.UpdateBagData();
                break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Strength and refine get DoCloseUI before the whole operation UI is removed; the other
        /// three are removed without it.
        /// </summary>
        private void OnClick_BtnClose(GameObject obj)
        {
            switch (this.curOperationType)
            {
                case QEquipmentOperationType.STRENGTH:
                    this.equipmentStrengthUIController.DoCloseUI();
                    break;
                case QEquipmentOperationType.EQUIP_GEM:
                    break;
                case QEquipmentOperationType.CUILIAN:
                    break;
                case QEquipmentOperationType.RISING_STAR:
                    break;
                case QEquipmentOperationType.REFINE:
                    this.equipmentRefineUIController.DoCloseUI();
                    break;
                default:
                    break;
            }


            QUIManager.Instance.RemoveUIByName("UI_EquipmentOperation");
        }

        /// <summary>
        /// Opens the help page for the current operation; refine and types not listed open nothing.
        /// </summary>
        private void OnClick_BtnHelp(GameObject obj)
        {
            switch (this.curOperationType)
            {
                case QEquipmentOperationType.STRENGTH:
                    QUIManager.Instance.CreateHelpUi((int)QHelpEnum.EQUIPMENT_STRENGTH);
                    break;
                case QEquipmentOperationType.EQUIP_GEM:
                    QUIManager.Instance.CreateHelpUi((int)QHelpEnum.GEM_OPERATION);
                    break;
                case QEquipmentOperationType.CUILIAN:
                    QUIManager.Instance.CreateHelpUi((int)QHelpEnum.EQUIPMENT_CUILIAN);
                    break;
                case QEquipmentOperationType.RISING_STAR:
                    QUIManager.Instance.CreateHelpUi((int)QHelpEnum.EQUIP_RISING_STAR);
                    break;
                case QEquipmentOperationType.REFINE:
                    break;
                default:
                    break;
            }
            
        }
    }
}
