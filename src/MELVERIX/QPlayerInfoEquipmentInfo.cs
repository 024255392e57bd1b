/*
 * Shows the details of one equipment item: icon, name, type, required level, description,
 * enhancement, refine properties and three gem slots. Init must run first. It caches every child
 * widget, records where the Refine and Gem sections start, and hides the panel.
 * DisplayEquimpmentInfo fills the panel from an EquipmentDto and an optional slot. If the item
 * cannot be refined, it moves the gem section up into the refine section's place. A gem icon click
 * uses the stored gem ids to show item tips, or to open the gem inlay screen for an empty slot.
 * ShowPanel and HidePanel switch visibility only when isOpen changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace MELVERIX
{
	public class QPlayerInfoEquipmentInfo : MonoBehaviour
	{
		/// <summary>
		/// Number of refine rows; the names and backgrounds arrays are sized 4 to match.
		/// </summary>
		private const int XL_NUM = 4;
		
		/// <summary>
		/// Set by DisplayEquimpmentInfo; the gem click handler reads its type to pick the equipment
		/// to open for inlay.
		/// </summary>
		public ProtoBuf.EquipmentDto  dto { get; set; } //装备信息
		
		private Transform EquipmentInfo;
		private UISprite EquipmentInfo_Icon ;
		private UILabel EquipmentInfo_Name ;
		private UILabel EquipmentInfo_Type ;
		private UILabel EquipmentInfo_Level ;
		private UILabel EquipmentInfo_Desc ;
		private UILabel EquipmentInfo_StrengthName ;
		private UILabel EquipmentInfo_StrengthValue ;
		private UILabel EquipmentInfo_Prop1Name ;
		private UILabel EquipmentInfo_Prop1Value ;
		private UILabel EquipmentInfo_Prop2Name ;
		private UILabel EquipmentInfo_Prop2Value;
		private Transform EquipmentInfo_XiLian;
		private UILabel EquipmentInfo_XiLian_XLName;
		private UILabel[] EquipmentInfo_XiLian_PropNames = new UILabel[4];
		private UISprite[] EquipmentInfo_XiLian_PropBGs = new UISprite[4];
		private Transform EquipmentInfo_Gem;
		private UISprite[] Gem_Icons = new UISprite[3];
		private UISprite[] Gem_Icon_Borders = new UISprite[3];
		/// <summary>
		/// Gem id per icon slot, where 0 means empty; the click handler uses this to choose between
		/// tips and inlay.
		/// </summary>
		private int[] EquipmentInfo_Gem_ID = new int[3];	
		
		private bool isOpen;
		
		/// <summary>
		/// Both positions are captured once in Init and reused as fixed anchors when the gem
		/// section is laid out.
		/// </summary>
		private Vector3 EquipmentXLPos = new Vector3();//洗炼的位置
		private Vector3 EquipmentGemPos = new Vector3();//宝石的位置
		
		public  void Init(){
			this.EquipmentInfo = transform;
			Transform tf_info = this.EquipmentInfo.Find ("BaseInfo");
			this.EquipmentInfo_Icon = tf_info.Find("Icon").GetComponent<UISprite>();	
			this.EquipmentInfo_Name =tf_info.Find("Name").GetComponent<UILabel>();
			this.EquipmentInfo_Type =tf_info.Find("Type").GetComponent<UILabel>();
			this.EquipmentInfo_Level =tf_info.Find("Level").GetComponent<UILabel>();
			this.EquipmentInfo_Desc =tf_info.Find("Desc").GetComponent<UILabel>();
			this.EquipmentInfo_StrengthName =tf_info.Find("StrengthName").GetComponent<UILabel>();
			this.EquipmentInfo_StrengthValue =tf_info.Find("StrengthValue").GetComponent<UILabel>	();
			this.EquipmentInfo_Prop1Name =tf_info.Find("Prop1Name").GetComponent<UILabel>();	
			this.EquipmentInfo_Prop1Value =	tf_info.Find("Prop1Value").GetComponent<UILabel>();
			this.EquipmentInfo_Prop2Name=tf_info.Find ("Prop2Name").GetComponent<UILabel>();
			this.EquipmentInfo_Prop2Value = tf_info.Find ("Prop2Value").GetComponent<UILabel> ();		
			
			
			this.EquipmentInfo_XiLian = this.EquipmentInfo.Find("Refine");		
			this.EquipmentInfo_XiLian_XLName = this.EquipmentInfo_XiLian.Find("Title").GetComponent<UILabel>();
			for(int  i = 0; i < XL_NUM; i ++){
				// Looks up children named Prop1Name to Prop4Name, each with a BG sprite; all rows
				// start hidden until refine data arrives.
				Transform tf_prop = this.EquipmentInfo_XiLian.Find("Prop" + (i + 1) + "Name");
				this.EquipmentInfo_XiLian_PropNames[i] = tf_prop.GetComponent<UILabel>();
				this.EquipmentInfo_XiLian_PropBGs[i] = tf_prop.Find("BG").GetComponent<UISprite>();
				this.EquipmentInfo_XiLian_PropNames[i].gameObject.SetActive(false);
			}
			this.EquipmentXLPos = new Vector3(this.EquipmentInfo_XiLian.localPosition.x,this.EquipmentInfo_XiLian.localPosition.y,0f);
			
			this.EquipmentInfo_Gem = this.EquipmentInfo.Find ("Gem");
			this.EquipmentInfo_Gem.Find("Title").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Common_Gem");
			for (int i = 0; i < this.Gem_Icons.Length; i++)
			{
				this.Gem_Icons[i] = this.EquipmentInfo_Gem.Find("Icon_" + i).GetComponent<UISprite>();
				this.Gem_Icon_Borders[i] = this.Gem_Icons[i].transform.Find("Border").GetComponent<UISprite>();
				// All three icons share one handler, which tells them apart by the trailing number
				// in names Icon_0 to Icon_2.
				UIEventListener.Get(this.Gem_Icons[i].gameObject).onClick = this.OnClick_EquipmentGem;
				this.EquipmentInfo_Gem_ID[i] = 0;
			}
			this.EquipmentGemPos = new Vector3(this.EquipmentInfo_Gem.localPosition.x,this.EquipmentInfo_Gem.localPosition.y,0f);
			
			this.isOpen = false;
			// Starts hidden, with isOpen false to match, so the first ShowPanel takes effect.
			this.gameObject.SetActive(false);
		}
		
		//点击宝石显示宝石tip
		private void OnClick_EquipmentGem(GameObject obj)
		{
			int index = QCommon.GetIntFromStringEnding(obj.name);
			// A name with no usable trailing index, or an index outside 0 to 2, is ignored.
			if (index > -1 && index < this.EquipmentInfo_Gem_ID.Length)
			{
				if (this.EquipmentInfo_Gem_ID[index] > 0)
				{

					QUIManager.Instance.CreateCommonGoodsTips(this.EquipmentInfo_Gem_ID[index]);
				}
				else
				{
					//这里还需此装备是自己的并且当前没有竞技场对手时才可以操作
					if (QPlayerInfoData.Instance.OtherPlayerInfo == null && dto != null)
					{
						//打开镶嵌宝石界面
						QEquipmentData.Instance.SetDefaultEquipmentIndex(dto.type);
						QEquipmentData.Instance.OpenEquipmentOperationUI(QEquipmentOperationType.EQUIP_GEM);
					}
					
				}
			}
		}
		
		public void DisplayEquimpmentInfo(ProtoBuf.EquipmentDto equipment, ProtoBuf.EquipmentSlotInfoDto slot=null)
		{
			if (equipment != null)
			{
				dto = equipment;//记录回调数据
				EquipmentCfg equipCfg = CfgManager.GetConfigById<EquipmentCfg>(equipment.config_id);
				UISprite frame = this.EquipmentInfo_Icon.transform.Find("Border").GetComponent<UISprite>();
				QCommon.SetIconSprite(this.EquipmentInfo_Icon, (int)equipCfg.Icon,"atlas_equipment_icon");
				QCommon.SetBorderSprite(frame, equipCfg.QualityIcon);
				QCommon.SetGoodsName(this.EquipmentInfo_Name, QLanguage.GetLang(LangConfig.EQUIPMENT_NAME, equipCfg.Id), equipCfg.QualityIcon % 10);
				this.EquipmentInfo_Type.text = QBagData.Instance.GetTypeAndBelongTo(QLanguage.GetEquipmentType(equipCfg.EquipType), QLanguage.GetEquipmentBelongTo(equipCfg.Para3));
				this.EquipmentInfo_Level.text = "[ff8238]" + QLanguage.GetLangCustom("Common_NeedLevel") + " " + QCommon.GetColoredRequiredLevel(equipCfg.RequiredLevel);
				this.EquipmentInfo_Desc.text = QLanguage.GetLang(LangConfig.EQUIPMENT_DESC, equipCfg.Id);
				
				
				// Without an explicit slot, the slot is taken from the list at type - 1, for
				// example type 1 reads element 0.
				ProtoBuf.EquipmentSlotInfoDto equipmentSlot = slot!= null? slot:QYPlayerInfoData.Instance.EquipmentSlotInfoList[equipment.type - 1];
				this.EquipmentInfo_StrengthName.text = QLanguage.GetLangCustom("Common_Strength");
				this.EquipmentInfo_StrengthValue.text = string.Empty + equipmentSlot.enhance_level + "/" + equipCfg.MaxEnhanceLevel;
				int lvl = equipmentSlot.enhance_level;						//需计算装备对应索引
				// Each equipment type uses two adjacent enhancement columns: EquipType 3 gives
				// index 5, so values come from columns 5 and 6.
				int index = equipCfg.EquipType * 2 - 1;
				int value1 = 0;
				int value2 = 0;
				// At enhance level 0 no enhancement config is read and both bonuses stay 0.
				if (lvl > 0)
				{
					EquipmentEnhancePropertyCfg cfg = CfgManager.GetConfigById<EquipmentEnhancePropertyCfg>(lvl);
					value1 = CfgManager.GetEquipmentEnhancePropertyValue(cfg,index);
					value2 = CfgManager.GetEquipmentEnhancePropertyValue(cfg,index + 1);
				}
				bool property_flag = equipCfg.PropertyType1 != 0;
				this.EquipmentInfo_Prop1Name.gameObject.SetActive(property_flag);
				this.EquipmentInfo_Prop1Value.gameObject.SetActive(property_flag);
				this.EquipmentInfo_Prop1Name.text = property_flag ? QLanguage.GetPropertyType(equipCfg.PropertyType1) : string.Empty;
				// Uses NGUI colour tags. Base 120 with bonus 15 shows "[fff8aa]120
				// [6efe00]+15[-]"; with bonus 0 the "+" part is dropped.
				this.EquipmentInfo_Prop1Value.text = property_flag ? "[fff8aa]" + equipCfg.PropertyValue1 + " [6efe00]" + (value1 == 0 ? string.Empty : "+" + value1) + "[-]" : string.Empty;
				
				property_flag = equipCfg.PropertyType2 != 0;
				this.EquipmentInfo_Prop2Name.gameObject.SetActive(property_flag);
				this.EquipmentInfo_Prop2Value.gameObject.SetActive(property_flag);
				this.EquipmentInfo_Prop2Name.text = property_flag ? QLanguage.GetPropertyType(equipCfg.PropertyType2) : string.Empty;
				this.EquipmentInfo_Prop2Value.text = property_flag ? "[fff8aa]" + equipCfg.PropertyValue2 + " [6efe00]" + (value2 == 0 ? string.Empty : "+" + value2) + "[-]" : string.Empty;
				//洗炼
				this.EquipmentInfo_XiLian.gameObject.SetActive(equipCfg.RefineType == 1);
				
				// The gem section is shown only when GemLvl is above 0, but the icons below are
				// filled either way.
				this.EquipmentInfo_Gem.gameObject.SetActive(equipCfg.GemLvl > 0);
				for (int i = 0; i < this.Gem_Icons.Length; i++)
				{
					// Reads equipped_gem at 0, 1 and 2, so the list needs at least three entries.
					int gemId = equipment.equipped_gem[i];
					if (gemId != 0)
					{
						GemCfg gemCfg = CfgManager.GetConfigById<GemCfg>(gemId);

						QCommon.SetIconSprite(Gem_Icons[i], (int)gemCfg.Icon,"atlas_gem_icon");
						QCommon.SetBorderSprite(Gem_Icon_Borders[i], gemCfg.Quality);
					}
					else
					{
						this.Gem_Icons[i].spriteName = string.Empty;
						QCommon.SetBorderSprite(this.Gem_Icon_Borders[i], 0);
					}
					// Zero is stored too, so a click on a cleared slot goes to the inlay path
					// rather than tips.
					this.EquipmentInfo_Gem_ID[i] = gemId;
				}
				UILabel desc = this.EquipmentInfo_Gem.Find("Desc").GetComponent<UILabel>();
				desc.text = QLanguage.GetLangCustom("Equipment_Can_Equip_Which_Gem").Replace("%1", QYEquipmentData.Instance.GetEquipGemLevel(equipCfg).ToString());
				
				//如果该装备可洗炼，则显示洗炼属性
				if (equipCfg.RefineType == 1)
				{
					List<ProtoBuf.RefinedPropertyDto> refinedProperty = equipment.saved_refined_property;
					// Rows are shown only for the first entries that exist, at most four; with
					// five properties the fifth is not shown.
					if (refinedProperty.Count > 0)
					{
						for (int i = 0; i < XL_NUM; i++)
						{
							this.EquipmentInfo_XiLian_PropNames[i].gameObject.SetActive(i < refinedProperty.Count);
							if (i < refinedProperty.Count)
							{
								ProtoBuf.RefinedPropertyDto proDto = refinedProperty[i];
								this.EquipmentInfo_XiLian_PropNames[i].text = QLanguage.GetEquipmentRefineQuality(proDto.quality) + QLanguage.GetPropertyType(proDto.property_id);
								// The background sprite name is built from quality, for example
								// quality 2 gives "refine2".
								this.EquipmentInfo_XiLian_PropBGs[i].spriteName = "refine" + proDto.quality;
							}
						}
						this.EquipmentInfo_XiLian_XLName.text = QLanguage.GetLangCustom("Equipment_Refine");
					}
					else
					{
						for (int i = 0; i < XL_NUM; i++)
						{
							this.EquipmentInfo_XiLian_PropNames[i].gameObject.SetActive(false);
						}
						this.EquipmentInfo_XiLian_XLName.text = QLanguage.GetLangCustom("Equipment_Not_Refine");
						
					}
				}
				//装备可以镶嵌宝石则设置宝石位置
				if (equipCfg.GemLvl > 0)
				{
					
					// When refine is shown, the gem section goes back to its own recorded spot.
					// Otherwise it moves to the refine section's recorded spot to fill the gap.
					if (equipCfg.RefineType == 1)
					{
						this.EquipmentInfo_Gem.localPosition = new Vector3(this.EquipmentGemPos.x,this.EquipmentGemPos.y,0f);
					}
					else
					{
						this.EquipmentInfo_Gem.localPosition = new Vector3(this.EquipmentXLPos.x,this.EquipmentXLPos.y,0f);
					}
				}
				
				
			}
		}
		//显示面板
		public void ShowPanel()
		{
			// Repeated calls while open do nothing, so SetActive runs only on a real change.
			if (!isOpen)
			{
				isOpen = true;
				this.gameObject.SetActive(true);
			}
		}
		//隐藏面板
		public void HidePanel()
		{
			// Mirrors ShowPanel: only an open panel is deactivated.
			if (isOpen)
			{
				isOpen = false;
				this.gameObject.SetActive(false);
			}
		}
	}
}
