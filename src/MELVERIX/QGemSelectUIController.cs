/*
 * Builds a gem picker with two tabs, one for gem type 1 and one for type 2. Each tab lists gem
 * configs that share the main property of the gem passed to SetParam, with levels from 2 to 10,
 * highest level first. PreInit caches the widgets, and SetParam must come after it, because it
 * fills list1 and list2 and binds the grid callbacks that index into them. A click finds its
 * config from the cell's name. If the gem's level is above the selected equipment's gem cap, a
 * confirm popup is shown first. ConFirm then sends the choice as an UpdateGemToMake event and
 * closes UI_GemSelect.
 */
using UnityEngine;
using System.Collections.Generic;


namespace MELVERIX
{
	internal class QGemSelectUIController:QBaseController
	{
		// toggle
		private UIToggle toggle1 = null;
		private UIToggle toggle2 = null;
		 
		private QGridLoop m_gridLoop1 = null;
		private QGridLoop m_gridLoop2 = null;

		
		private Transform TemplateItem1 = null;
		private Transform TemplateItem2 = null;
		
		/// <summary>
		/// Filtered configs per tab; grid cell indices and click lookups index straight into these,
		/// so they must be filled before either grid fires a callback.
		/// </summary>
		private List<CfgBase> list1;
		private List<CfgBase> list2;

		/// <summary>
		/// Set by OnClickItem and read later by ConFirm, possibly after a popup OK, so it holds the
		/// last clicked gem.
		/// </summary>
		private GemCfg confirm_cfg = null;
			
		public QGemSelectUIController()
		{
		}
		
		protected override void PreInit()
		{
			base.PreInit();
			// Widget references are resolved here so they exist before SetParam and UpdateUI use
			// the toggles and grids.
			this.InitUI();
		}
		
		protected override void PostInit()
		{
			base.PostInit();
		}
		
		private void InitUI()
		{
			Transform trans = this.transform.Find("Root/Panel") as Transform;
			Transform btnClose = trans.Find("btnClose");
			UIEventListener.Get(btnClose.gameObject).onClick = this.OnClick_BtnClose;
			
			toggle1 = trans.Find("Tabs/Tab_1").GetComponent<UIToggle>();
			toggle2 = trans.Find("Tabs/Tab_2").GetComponent<UIToggle>();
			m_gridLoop1 = trans.Find("Contents/List_1/Grid").GetComponent<QGridLoop>();
			TemplateItem1 = trans.Find("Contents/List_1/Grid/TemplateItem");
			TemplateItem1.gameObject.SetActive(false);
			
			m_gridLoop2 = trans.Find("Contents/List_2/Grid").GetComponent<QGridLoop>();
			TemplateItem2 = trans.Find("Contents/List_2/Grid/TemplateItem");
			TemplateItem2.gameObject.SetActive(false);
			
			UILabel label = trans.Find("Tabs/Tab_1/Label").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Common_Gem");
			
			label = trans.Find("Tabs/Tab_2/Label").GetComponent<UILabel>();
			label.text = QLanguage.GetLangCustom("Carve_GemSelect2");



		}
		
		//SetParam
		public void SetParam(GemCfg gem_cfg)
		{
			UpdateUI(gem_cfg);
		}
		
		private void UpdateUI(GemCfg gem_cfg){

			// Only the tab that matches the gem's Type is marked to start active; any other Type
			// leaves both toggles unchanged.
			if(gem_cfg.Type == 1){
				toggle1.startsActive = true;
			}else if(gem_cfg.Type == 2){
				toggle2.startsActive = true;
			}
			
			// The level window is inclusive: GemLv 2 and 10 pass, 1 and 11 do not.
			int maxlv = 10;
			int minlv = 2;
			List<CfgBase> list = new List<CfgBase>(CfgManager.GetConfig<GemCfg>());
			list1 = list.FindAll( ( cfg ) =>
			                     {
				GemCfg candidate = (GemCfg)cfg;
				// A gem stays in the list only if its type matches the tab, its main property
				// matches the passed gem, and its level is inside the window.
				return candidate.Type == 1 && candidate.MainProperty == gem_cfg.MainProperty && (minlv <= candidate.GemLv && candidate.GemLv <= maxlv);
			} );
			SortList(list1);
			list2 = list.FindAll( ( cfg ) =>
			                     {
				GemCfg candidate = (GemCfg)cfg;
				return candidate.Type == 2 && candidate.MainProperty == gem_cfg.MainProperty && (minlv <= candidate.GemLv && candidate.GemLv <= maxlv);
			} );
			SortList(list2);
			

			// Init grid1
			m_gridLoop1.SetDelegate(OnItemChange1);
			// The grid is sized from the filtered count, so an empty filter gives an empty grid.
			m_gridLoop1.Init(list1.Count, 8, TemplateItem1);
			m_gridLoop1.SetScrollPosition(4);
			
			// Init grid2
			m_gridLoop2.SetDelegate(OnItemChange2);
			m_gridLoop2.Init(list2.Count, 8, TemplateItem2);
			m_gridLoop2.SetScrollPosition(4);
		}
		
		private void OnItemChange1(QGridLoop.CellInfo cellInfo)
		{
			OnItemChange(1,cellInfo);
			
		}
		
		private void OnItemChange2(QGridLoop.CellInfo cellInfo)
		{
			OnItemChange(2,cellInfo);
		}
		
		private void OnItemChange(int type,QGridLoop.CellInfo cellInfo)
		{
			Transform cell = cellInfo.transCell;
			int index = cellInfo.index;
			
			List<CfgBase> list = null;
			if(type == 1){
				list = list1;
			}else if(type == 2){
				list = list2;
			}
			
			// Cells past the end of the list are hidden rather than filled; otherwise the cell is
			// filled and given the click handler for its own tab, so OnClickItem knows which list
			// to index.
			int count = list.Count;
			if (index >= count)
			{
				cell.gameObject.SetActive(false);
			}
			else
			{
				SetItemState(cellInfo,list[index],index);
				if(type == 1){
					UIEventListener.Get(cell.gameObject).onClick = this.OnClickItem1;
				}else if(type == 2){
					UIEventListener.Get(cell.gameObject).onClick = this.OnClickItem2;
				}
			}
		}

		// Set a item's info
		private void SetItemState(QGridLoop.CellInfo cellInfo, CfgBase cfg, int index)
		{
			GemCfg gem_cfg = (GemCfg)cfg;
			string name = QLanguage.GetLang(LangConfig.GEM_NAME,gem_cfg.Id);
			
			string tip = string.Empty;

			// The tip label stays empty unless the gem is above the equipment's gem level cap.
			bool is_over_upper_limit_lvl = checkIsOverUpperLimitLvl(gem_cfg);  
			if(is_over_upper_limit_lvl){
				tip = QLanguage.GetLangCustom("GemOverUpperLimit");
			}
			//name
			Transform cell = cellInfo.transCell;
			UILabel label = cell.Find("Label").GetComponent<UILabel>();
			label.text = name;
						
			UILabel tip_lab = cell.Find("Tip/Label").GetComponent<UILabel>();
			tip_lab.text = tip;
		}
		

		private void OnClickItem1(GameObject go)
		{
			OnClickItem(1,go);
		}
		
		private void OnClickItem2(GameObject go)
		{
			OnClickItem(2,go);	
		}
		
		private void OnClickItem(int type,GameObject go)
		{
			List<CfgBase> list = null;
			if(type == 1){
				list = list1;
			}else if(type == 2){
				list = list2;
			}
			
			// The cell's GameObject name must end in its list index, for example a name ending in
			// 3 selects list[3].
			int index = QCommon.GetIntFromStringEnding(go.name);
			confirm_cfg =(GemCfg) list[index];

			
			bool is_over_upper_limit_lvl = checkIsOverUpperLimitLvl(confirm_cfg);  
			if(is_over_upper_limit_lvl){
				List<string> commonbuttontext = new List<string>()
				{
					QLanguage.GetLangCustom("Common_Cancel"), 
					QLanguage.GetLangCustom("Common_OK"), 
				};
				
				// Callbacks line up with the button texts by position: Cancel does nothing, and OK
				// runs ConFirm.
				List<QCommonPopupUIController.Callback> commoncallback = new List<QCommonPopupUIController.Callback>()
				{
					null,
					ConFirm, 
				};
				
				string content =  QLanguage.GetLangCustom("GemOverUpperLimitTip");
				QCommon.CreateCommonPopup(content, commonbuttontext, commoncallback);
			}else{
				ConFirm();
			}

		}
		// send the selected gem
		private void ConFirm(){

			Dictionary<string,int> events = new Dictionary<string, int>();
			// The payload carries main property, type and level rather than a config id.
			events["ManualMainProperty"]=(int)confirm_cfg.MainProperty;
			events["ManualType"] = confirm_cfg.Type;
			events["ManualLvl"] = confirm_cfg.GemLv;
			QEventCenter.Instance.SendEvent(QEventType.UpdateGemToMake.GetHashCode(), events);  
			QUIManager.Instance.RemoveUIByName("UI_GemSelect");
		}

		private void SortList(List<CfgBase> list){
			list.Sort( ( cfg_1, cfg_2 ) =>
			          {

				GemCfg gem_cfg_1 = (GemCfg)cfg_1;
				GemCfg gem_cfg_2 = (GemCfg)cfg_2;
				
				
				// Sorts by descending level: for levels 3 and 5, 5 - 3 = 2 is positive, so the
				// level 5 gem comes first.
				return gem_cfg_2.GemLv - gem_cfg_1.GemLv;
			} );
		}
		
		// 检测是否超过上限等级
		public bool checkIsOverUpperLimitLvl(GemCfg gem_cfg){
		        
			bool b_is_OverUpperLimitLvl = false;
			
			// The cap applies only when compose_gem_type is 1; in any other mode this returns
			// false.
			if(QYGemData.Instance.compose_gem_type == 1){
				QEquipmentData Em = QEquipmentData.Instance;
				ProtoBuf.EquipmentDto obj = Em.EquippedEquipments[Em.SelectedEquipmentIndex];
				EquipmentCfg cfg = CfgManager.GetConfigById<EquipmentCfg>(obj.config_id);
				// A gem is over the cap only if its level is above the equipment's GemLvl: cap 6
				// with gem 7 gives -1, so true; cap 6 with gem 6 gives 0, so false.
				b_is_OverUpperLimitLvl = (cfg.GemLvl - gem_cfg.GemLv) < 0? true :false;
			}
			return b_is_OverUpperLimitLvl;
		}		
		
		private void OnClick_BtnClose(GameObject go)
		{
			QUIManager.Instance.RemoveUIByName("UI_GemSelect");
		}

	}
}
