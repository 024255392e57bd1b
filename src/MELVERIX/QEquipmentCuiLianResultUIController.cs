/*
 * Shows the result of equipment refining. On open the dialog plays a background effect; when the
 * refining result event arrives, it shows the selected equipped item's icon and border with an
 * icon effect. Closing sends EEvent_CuiLianResultClose before removing the UI, and destroying the
 * controller releases both effects.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

namespace MELVERIX
{
	/// <summary>
	/// Description: 装备淬炼出结果界面
	/// </summary>

	public class QEquipmentCuiLianResultUIController : QBaseController {

		//=============================
		// Private Members
		//=============================
		private UISprite Icon;
		private UISprite Border;
		
		private QFxManager.FxInfo fxInfoBg;
		private QFxManager.FxInfo fxInfoIcon;

		/// <summary>
		/// Shared equipment data, whose EquippedEquipments list and SelectedEquipmentIndex decide
		/// which item the result shows.
		/// </summary>
		QEquipmentData data;

		//=============================
		// QBaseController Life Members
		//=============================

		#region life members
		public QEquipmentCuiLianResultUIController()
		{
		}

		override protected void PreInit()
		{
			data = QEquipmentData.Instance;
			InitUI();
		}
		
		override protected void DoDestroy()
		{
			// Gives both pooled effects back. fxInfoIcon is only assigned once a result event has
			// arrived.
			QFxManager.Instance.ReleaseFx(fxInfoBg);
			QFxManager.Instance.ReleaseFx(fxInfoIcon);
		}
		
		#endregion

		//=============================
		// QBaseController Registers
		//=============================
		/// <summary>
		/// 注册本UI需要监听的事件
		/// </summary>
		override protected void RegisterEvent()
		{

			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_EQUIPMENT_CUILIAN_RESULT, ShowCuiLianResult_Handler);
		}
		
		/// <summary>
		/// 取消本UI需要监听的事件
		/// </summary>
		override protected void UnregisterEvent()
		{

			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_EQUIPMENT_CUILIAN_RESULT, ShowCuiLianResult_Handler);
		}
		

		
		/// <summary>
		/// 初始化本类界面
		/// </summary>
		private void InitUI()
		{
			Transform panel = this.transform.Find(@"Root/Panel");
			
			Transform BtnClose = panel.Find("BtnClose");
			UIEventListener.Get(BtnClose.gameObject).onClick = OnClick_BtnClose;
			Icon = panel.Find ("Icon").GetComponent<UISprite> ();
			Border = Icon.transform.Find ("Border").GetComponent<UISprite> ();

			fxInfoBg = QFxManager.Instance.CreateFxWithPool("8_UI_cuilianbeijing", QFxType.UI, transUiFx, Vector3.zero,
			                                              Quaternion.identity, false, 0f);
			// The background effect is moved to the dialog's position only when both the info and
			// its object exist.
			if (fxInfoBg != null && fxInfoBg.fxObject != null)
			{
				Transform fxTransform = fxInfoBg.fxObject.transform;
				fxTransform.position = this.transform.position;
			}
		}

		#region eventHandle


		private void ShowCuiLianResult_Handler(object param)
		{
			// Reads the item at SelectedEquipmentIndex, so that index must still point at the
			// refined item when the event fires.
			ProtoBuf.EquipmentDto equip = data.EquippedEquipments [data.SelectedEquipmentIndex];
			EquipmentCfg eCfg = CfgManager.GetConfigById<EquipmentCfg>(equip.config_id);
			QCommon.SetIconSprite(Icon, (int)eCfg.Icon, "atlas_equipment_icon");
			QCommon.SetBorderSprite(Border,eCfg.QualityIcon);

			fxInfoIcon = QFxManager.Instance.CreateFxWithPool("8_UI_cuilian02", QFxType.UI, transUiFx, Vector3.zero,
			                                                  Quaternion.identity, false, 0f);
			if (fxInfoIcon != null && fxInfoIcon.fxObject != null)
			{
				Transform fxTransform = fxInfoIcon.fxObject.transform;
				fxTransform.position = Icon.transform.position;
                // Raises the particle render queue to the UI tips layer so the effect is drawn at
                // that layer.
                QCommon.ChangeParticleRenderQueue(fxTransform, (int)QRenderQueue.RenderQueue_UI_Tips);
			}
		}

		#endregion
		
		
		private void OnClick_BtnClose(GameObject obj)
		{
			// The close event goes out before the removal, so listeners hear of it while the
			// dialog still exists.
			QEventCenter.Instance.SendEvent(QEventType.EEvent_CuiLianResultClose);
			QUIManager.Instance.RemoveUIByName("UI_EquipmentCuiLianResult");
		}
		

		
	}
}
