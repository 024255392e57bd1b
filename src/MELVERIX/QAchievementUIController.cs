/*
 * Drives a two-tab achievement window: one tab lists unachieved units and the other achieved ones,
 * each shown through a recycling QGridLoop fed from data.AchievementList. PreInit wires up the
 * widgets, cloning the first content panel to make the second, and PostInit requests the list; the
 * list-update event then sets up both grids once and refreshes their row counts on every later
 * update. Rows are bound lazily: each grid callback finds its unit by cell index, caches the
 * cell's child widgets in a ListCell on first use, then paints stars, reward icons, effects and
 * progress. A claim click stores the row in data.ClaimIndex, and the claim event reads that index
 * back to patch the row, or refreshes both lists once all three stars are rewarded.
 * SelectListType, set by tab changes, picks which list the click handlers index into.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 成就NGUI页面类

namespace MELVERIX
{
/// <summary>
/// One achievement row: its config, texts, stars earned, stars already rewarded, and progress
/// toward targetProgress.
/// </summary>
public class AchievementUnit  
{  
	public AchievementCfg cfg { get; set; }
	public String name { get; set; }  
	public String desc { get; set; }  
	public int star { get; set; }  
	public int rewardStar { get; set; }  
	public int progress { get; set; }  
	public int targetProgress { get; set; }

	/// <summary>
	/// Three slots, one per star, read by the digit ending a reward icon's name in
	/// OnClickTips_BtnReward.
	/// </summary>
	public int[] rewardItem = new int[3];

}

public class QAchievementUIController : QBaseController
{
	const int CREATE_GRID_LOOP_COUNT = 5;
	const int TAB_COUNT = 2;
	const int TOTAL_STAR_NUM = 3;
	
	/// <summary>
	/// These values index m_GridLoop, m_PrefabItem and data.AchievementList, and must match the
	/// digits ending the tab names "Tab_0" and "Tab_1", since OnChangeTab parses SelectListType
	/// from those names.
	/// </summary>
	const int LIST_TYPE_UNACHIEVED = 0;
	const int LIST_TYPE_ACHIEVED = 1;
	
	private UILabel lblTotalPoint;
	/// <summary>
	/// Guards the one-time grid setup in UpdateAchievementList_Handler, so later updates only
	/// resize the grids.
	/// </summary>
	private bool isPrepared = false;
	/// <summary>
	/// Starts on the unachieved list and changes only when a tab is switched on.
	/// </summary>
	private int SelectListType = 0;
	private QAchievementData data;
	
	private readonly QGridLoop[] m_GridLoop = new QGridLoop[TAB_COUNT];
	private readonly Transform[] m_PrefabItem = new Transform[TAB_COUNT];
	
	
	/// <summary>
	/// 预处理
	/// </summary>
	protected override void PreInit()
	{
		data = QAchievementData.Instance;
		InitUI();
	}

	/// <summary>
	/// 后处理
	/// </summary>
	protected override void PostInit()
	{
		 // The reply arrives as EVENT_UI_ACHIEVEMENT_UPDATE_LIST, whose handler is what first
		 // builds and fills the grids.
		 QAchievementData.Instance.RequestGetAchievementList();
	}

	/// <summary>
	/// 注册消息
	/// </summary>
	protected override void RegisterEvent()
	{
		QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_ACHIEVEMENT_UPDATE_LIST,new QEventCenter.Event_Handler(UpdateAchievementList_Handler));
		QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_ACHIEVEMENT_CLAIM_REWARD,new QEventCenter.Event_Handler(ClaimReward_Handler));
	}

	/// <summary>
	/// 消息解绑
	/// </summary>
	protected override void UnregisterEvent()
	{
		// New delegates are built here; C# delegates over the same instance and method compare
		// equal, so these match the registered ones.
		QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_ACHIEVEMENT_UPDATE_LIST,new QEventCenter.Event_Handler(UpdateAchievementList_Handler));
		QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_ACHIEVEMENT_CLAIM_REWARD,new QEventCenter.Event_Handler(ClaimReward_Handler));
	}
	
	private void InitUI()
	{
		Transform root = transform.Find("Root/Panel");
		
		Transform transClose = root.Find("BtnClose");
		UIEventListener.Get(transClose.gameObject).onClick 	= OnClick_BtnClose;
		
		lblTotalPoint = root.Find("Achieved/Point").GetComponent<UILabel>();		
		
		#region Init_Content_Transform
		
		Transform transContent0 = root.Find("Content0");
		
		// The second panel is a runtime copy of the first, so both share one layout and row
		// prefab; it is reparented and placed at the same local position so the tabs swap content
		// in place.
		Transform transContent1 = ((GameObject)GameObject.Instantiate(transContent0.gameObject)).transform;
		transContent1.parent = transContent0.parent;
		transContent1.LocalNormalize();
		transContent1.localPosition = transContent0.localPosition;
		transContent1.name = "Content1";
		
		
		#endregion
		
		
		#region Init_Tab_Content_Info
		
		Transform transTab0 = root.Find("Tab_0");
		UIToggle toggle0 = transTab0.GetComponent<UIToggle>();
		UIToggledObjects toggleObject0 = transTab0.GetComponent<UIToggledObjects>();
		// Each tab's toggle shows its own panel and hides the other one.
		toggleObject0.activate[0] = transContent0.gameObject;
		toggleObject0.deactivate[0] = transContent1.gameObject;
		
		Transform transTab1 = root.Find("Tab_1");
		UIToggle toggle1 = transTab1.GetComponent<UIToggle>();
		UIToggledObjects toggleObject1 = transTab1.GetComponent<UIToggledObjects>();
		toggleObject1.activate[0] = transContent1.gameObject;
		toggleObject1.deactivate[0] = transContent0.gameObject;
		
		Transform transGrid0 = transContent0.Find("List/Grid");
		m_GridLoop[LIST_TYPE_UNACHIEVED] = transGrid0.GetComponent<QGridLoop>();		
		m_PrefabItem[LIST_TYPE_UNACHIEVED] = transGrid0.Find("Prefab_Item");
		// The prefab is hidden so only the copies made by the grid show as rows.
		m_PrefabItem[LIST_TYPE_UNACHIEVED].gameObject.SetActive(false);
		
		// Both tabs share one handler, which ignores the toggle that is switching off.
		EventDelegate.Add(toggle0.onChange,new EventDelegate.Callback(OnChangeTab));
		EventDelegate.Add(toggle1.onChange,new EventDelegate.Callback(OnChangeTab));
		
		Transform transGrid1 = transContent1.Find("List/Grid");
		m_GridLoop[LIST_TYPE_ACHIEVED] = transGrid1.GetComponent<QGridLoop>();		
		m_PrefabItem[LIST_TYPE_ACHIEVED] = transGrid1.Find("Prefab_Item");
		m_PrefabItem[LIST_TYPE_ACHIEVED].gameObject.SetActive(false);
		
		#endregion
		
		UILabel lblTitle = root.Find("Bg/Title").GetComponent<UILabel>();
		lblTitle.text = QLanguage.GetLangWithSpace("Achievement_Title", 2);
		
		UILabel lblTab0 = transTab0.Find("Label").GetComponent<UILabel>();
		lblTab0.text = QLanguage.GetLangCustom("Achievement_NotReached");
		
		UILabel lblTab1 = transTab1.Find("Label").GetComponent<UILabel>();
		lblTab1.text = QLanguage.GetLangCustom("Achievement_Reached");
		
		// Labels are set on the prefabs before either grid is built from them in the list-update
		// handler, so cloned rows carry this text.
		UILabel lblLabelReward1 = m_PrefabItem[LIST_TYPE_ACHIEVED].Find("LabelReward").GetComponent<UILabel>();
		lblLabelReward1.text = QLanguage.GetLangWithSpace("PVP_UI_Ladder_Tab_2", 1);
		
		UILabel lblLabelReward0 = m_PrefabItem[LIST_TYPE_UNACHIEVED].Find("LabelReward").GetComponent<UILabel>();
		lblLabelReward0.text = QLanguage.GetLangWithSpace("PVP_UI_Ladder_Tab_2", 1);
		
		UILabel lblBtnClaim1 = m_PrefabItem[LIST_TYPE_ACHIEVED].Find("BtnClaim/Label").GetComponent<UILabel>();
		lblBtnClaim1.text = QLanguage.GetLangCustom("Common_Claim");
		
		UILabel lblBtnClaim0 = m_PrefabItem[LIST_TYPE_UNACHIEVED].Find("BtnClaim/Label").GetComponent<UILabel>();
		lblBtnClaim0.text = QLanguage.GetLangCustom("Common_Claim");
	}

	private void OnChangeTab()
	{
		bool is_on = UIToggle.current.value;
		if(is_on)
		{
			// For example, a toggle named "Tab_1" gives 1, which is LIST_TYPE_ACHIEVED.
			SelectListType = QCommon.GetIntFromStringEnding(UIToggle.current.name);
		}
	}
	
	private void UpdateAchievementList_Handler(System.Object obj)
	{
		if(!isPrepared)
		{
			// Grid setup waits for the first list update because it needs the list counts.
			m_GridLoop[LIST_TYPE_UNACHIEVED].Init(data.AchievementList[LIST_TYPE_UNACHIEVED].Count, CREATE_GRID_LOOP_COUNT, m_PrefabItem[LIST_TYPE_UNACHIEVED]);
			m_GridLoop[LIST_TYPE_ACHIEVED].Init(data.AchievementList[LIST_TYPE_ACHIEVED].Count, CREATE_GRID_LOOP_COUNT, m_PrefabItem[LIST_TYPE_ACHIEVED]);
			
			m_GridLoop[LIST_TYPE_UNACHIEVED].SetDelegate(OnItemChange_Unachieved,null);
			m_GridLoop[LIST_TYPE_ACHIEVED].SetDelegate(OnItemChange_Achieved,null);

			isPrepared = true;
		}
		
		UpdateAchievementList(LIST_TYPE_UNACHIEVED, data.AchievementList[LIST_TYPE_UNACHIEVED]);
		UpdateAchievementList(LIST_TYPE_ACHIEVED, data.AchievementList[LIST_TYPE_ACHIEVED]);
	}
	
	private void UpdateAchievementList(int list_type, List<AchievementUnit> unit_list)
	{
		// An empty list still updates its grid, so the rows of the last units leave it.
		lblTotalPoint.text = data.TotalPoint.ToString();
		m_GridLoop[list_type].UpdateDataSource(unit_list.Count);
	}
	
	private void OnItemChange_Unachieved(QGridLoop.CellInfo cellInfo)
	{	
		// Cells past the end of the list are hidden instead of bound, since the grid can hold more
		// cells than units.
		if(cellInfo.index >= data.AchievementList[LIST_TYPE_UNACHIEVED].Count)
		{
			cellInfo.transCell.gameObject.SetActive(false);
			return;
		}
		
		AchievementUnit unit = data.AchievementList[LIST_TYPE_UNACHIEVED][cellInfo.index];
		SetItemState(cellInfo, unit, LIST_TYPE_UNACHIEVED);
	}
	
	private void OnItemChange_Achieved(QGridLoop.CellInfo cellInfo)
	{
		if(cellInfo.index >= data.AchievementList[LIST_TYPE_ACHIEVED].Count)
		{
			cellInfo.transCell.gameObject.SetActive(false);
			return;
		}
		
		AchievementUnit unit = data.AchievementList[LIST_TYPE_ACHIEVED][cellInfo.index];
		SetItemState(cellInfo, unit, LIST_TYPE_ACHIEVED);
	}
	
	private class ListCell
	{
		public UISprite imgBg;
		public UILabel lblName;
		public UILabel lblDesc;
		public UIImageButton btnClaim;
		public UISprite[] imgIcon = new UISprite[TOTAL_STAR_NUM];
		public Transform[] transEffect = new Transform[TOTAL_STAR_NUM];
		public UISprite[] imgStar = new UISprite[TOTAL_STAR_NUM];
		public UILabel lblPercent;
		public UIProgressBar progress;
	}
	
	/// <summary>
	/// Looks up a cell's widgets once and stores them in cellInfo.param, so a reused cell skips
	/// these Find calls on later binds; the claim button and each reward icon get their click
	/// handlers here too.
	/// </summary>
	private void SetCellParam(QGridLoop.CellInfo cellInfo)
	{
		Transform trans = cellInfo.transCell;
		ListCell cells = new ListCell()
		{
			imgBg = trans.Find("Bg").GetComponent<UISprite>(),
			lblName = trans.Find("Name").GetComponent<UILabel>(),
			lblDesc = trans.Find("Desc").GetComponent<UILabel>(),
			btnClaim = trans.Find("BtnClaim").GetComponent<UIImageButton>(),
		};
		UIEventListener.Get(cells.btnClaim.gameObject).onClick = OnClick_BtnClaimReward;
		
		Transform transReward = trans.Find("Reward");
		for(int i=0; i<TOTAL_STAR_NUM; i++)
		{
			// Children named Item_0 to Item_2 and Star_0 to Star_2 are expected; the digit in
			// "Item_i" is parsed back as the star index when an icon is clicked.
			Transform transIcon = transReward.Find("Item_" + i);
			cells.imgIcon[i] = transIcon.GetComponent<UISprite>();
			
			cells.transEffect[i] = transIcon.Find("Effect");
			
			cells.imgStar[i] = trans.Find("Star_" + i).GetComponent<UISprite>();

			UIEventListener.Get(transIcon.gameObject).onClick = OnClickTips_BtnReward;
		}
		
		cells.lblPercent = trans.Find("ProgressBar/Count").GetComponent<UILabel>();
		cells.progress = trans.Find("ProgressBar").GetComponent<UIProgressBar>();
		
		cellInfo.param = cells;
	}
	
	private void SetItemState(QGridLoop.CellInfo cellInfo, AchievementUnit unit, int list_type)
	{
		if(cellInfo.param == null)
			SetCellParam(cellInfo);
		
		if(cellInfo.param!=null)
		{
			ListCell cells = (ListCell)cellInfo.param;
			
			String BgName = (list_type == LIST_TYPE_UNACHIEVED ? "bg_01" : "bg_02");
			cells.imgBg.spriteName = BgName;
			
			cells.lblName.text = unit.name;	
			cells.lblDesc.text = unit.desc;
			
			// Claiming is possible only while earned stars exceed rewarded ones, e.g. star 2 and
			// rewardStar 1 enables it, while 2 and 2 does not.
			cells.btnClaim.isEnabled = (unit.star > unit.rewardStar);
			
			for(int i=0; i<TOTAL_STAR_NUM; i++)
			{
				UISprite imgIcon = cells.imgIcon[i];
				UISprite imgIconBg = imgIcon.transform.Find("Border").GetComponent<UISprite>();
				Transform transEffect = cells.transEffect[i];
				
				// Earned stars show their reward icon and border in white, unearned ones in black.
				Color color = (i < unit.star ?Color.white : Color.black);
				
				imgIcon.color = color;
				imgIconBg.color = color;
				
				if(list_type == LIST_TYPE_ACHIEVED)
				{
					transEffect.gameObject.SetActive(false);
				}
				else
				{
					transEffect.gameObject.SetActive(i < unit.star);
					// On the unachieved tab the effect plays only for stars earned but not yet
					// rewarded: with star 3 and rewardStar 1, stars 1 and 2 glow and star 0 does
					// not.
					if(i >= unit.rewardStar && i < unit.star)
					{
						transEffect.gameObject.SetActive(true);
						TweenAlpha transTween = transEffect.GetComponent<TweenAlpha>();
						transTween.PlayForward();
					}
					else
					{
						transEffect.gameObject.SetActive(false);
					}
				}
				
				cells.imgStar[i].spriteName = (i < unit.star ? "ele_icon011" : "ele_icon012");

				// Star index 0 picks Star1Reward, 1 picks Star2Reward, any other picks
				// Star3Reward; the count below is chosen the same way.
				int iconId = (i == 0 ? unit.cfg.Star1Reward : (i == 1 ? unit.cfg.Star2Reward : unit.cfg.Star3Reward));
				QGoodsIconParamStruct paramStruct = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(iconId);

				int iconNum = (i == 0 ? unit.cfg.Star1RewardNum :(i == 1 ? unit.cfg.Star2RewardNum : unit.cfg.Star3RewardNum));
				QCommon.SetCommonItemSprite(cells.imgIcon[i].transform, paramStruct, iconNum);
			}

			int lblPercentNum = unit.progress;
			// With all three stars, progress past the target is clamped, so 150 against 100 shows
			// "100/100" and a full bar; otherwise the raw value is shown.
			if(unit.star == TOTAL_STAR_NUM && lblPercentNum > unit.targetProgress)
			{
				lblPercentNum = unit.targetProgress;
			}
			cells.lblPercent.text = lblPercentNum + "/" + unit.targetProgress;
			cells.progress.value = (float)lblPercentNum / (float)unit.targetProgress;
		}
	}

	private void OnClick_BtnClaimReward(GameObject obj)
	{
		// A full bag stops the claim before any request is sent.
		if (QYBagData.Instance.IsAnyBagFull())
		{
			QCommon.CreateBagFullTipsUI();
			return;
		}
		// The button's parent is the row cell, whose name must be its plain numeric index, or
		// int.Parse throws.
		int index = int.Parse(obj.transform.parent.name);
		data.ClaimIndex = index;
		// The index is looked up in the list of the current tab.
		int achievement_id = data.AchievementList[SelectListType][index].cfg.Id;
		data.RequestClaimAchievementReward(achievement_id);
	}
	
	private void ClaimReward_Handler(System.Object obj)
	{
		AchievementUnit unit = (AchievementUnit)obj;
		// Once all three stars are rewarded, both lists are refreshed from data instead of
		// patching one row.
		if(unit.rewardStar == TOTAL_STAR_NUM)
		{
			UpdateAchievementList_Handler(null);
			return;
		}
		
		// Otherwise only the claimed row is patched: ClaimIndex, set when the button was clicked,
		// finds its cell, which may be null if that row is not currently in use.
		QGridLoop.CellInfo cellInfo = m_GridLoop[SelectListType].GetUsedCell(data.ClaimIndex);
		if(cellInfo != null)
		{
			ListCell cell = (ListCell)cellInfo.param;
			if(cell != null)
			{
				cell.btnClaim.isEnabled = false;
				for(int i=0; i<TOTAL_STAR_NUM; i++)
				{
					cell.transEffect[i].gameObject.SetActive(false);
				}
			}
		}
	}
	
	private void OnClickTips_BtnReward(GameObject obj)
	{
		// The icon's grandparent is the row cell, whose name ends in the row index; the icon's own
		// name "Item_i" gives the star index.
		int index1 = QCommon.GetIntFromStringEnding(obj.transform.parent.parent.name);
		int index2 = QCommon.GetIntFromStringEnding(obj.name);
		int item_id = data.AchievementList[SelectListType][index1].rewardItem[index2];
		QUIManager.Instance.CreateCommonGoodsTips(item_id, false, null);
	}
	
	private void OnClick_BtnClose(GameObject obj)
	{
		QUIManager.Instance.RemoveUIByName("UI_Achievement");
	}
}
} // MELVERIX
