/*
 * Drives the egg-opening shop screen: it reads prices and open limits from misc config, shows
 * token and diamond balances, and sends open requests through the shop data's internal data. A
 * click goes through OpenEgg, which chooses a free open, token, diamond payment or a recharge
 * prompt. The server result event starts ShowAnimAndResult, which plays one animation round per
 * call, two pets per round for multi-pet results, schedules delayed fly-in pet tips, and after the
 * last round opens a result window. The acceptControl flag gates the exit and open buttons: it is
 * cleared when a result arrives and set again when the sequence ends, when ShowAnimAndResult gets
 * 0, or when an open cannot go ahead. Update redraws the free-open countdown about once a second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
	public class QShopOpenEggUIController : QBaseController
	{
		/// <summary>
		/// Shop data singleton; its internal data is created in PreInit and destroyed in DoDestroy,
		/// and it holds the pets from the latest open.
		/// </summary>
		private QShopData _data;
		private UILabel _labelRed;
		private UILabel _labelBlue;
		private Transform _IconBlue;
		private Transform _TipsPoint;
		private UILabel _labelToken;
		private UISprite _spriteCost;
		private UISprite _spriteCost10;
		private UILabel _labelCost;
		private UILabel _labelCost10;
		private UILabel _labelCostDesc;
		private UILabel _labelCost10Desc;
		private UILabel _freeCDLabel;
		private UILabel _freeLabel;
		private Transform _tips;
		private Transform prefabTip;
		/// <summary>
		/// Token count from the bag, refreshed by ShowFortune and compared with the token prices
		/// both there and in OpenEgg.
		/// </summary>
		private int _tokenSum;
		private int _costToken1;
		private int _costDiamond1;
		private int _costToken10;
		private int _costDiamond10;
		/// <summary>
		/// Animation rounds still to play; ShowAnimAndResult decrements it, and once it reaches 0
		/// the next call shows the result window.
		/// </summary>
		private int _animCount;
		private Transform Discount;
		/// <summary>
		/// Starts false, so clicks are ignored until ShowAnimAndResult receives 0 or a result
		/// sequence finishes.
		/// </summary>
		private bool acceptControl = false;
		/// <summary>
		/// Set while a free single open waits for fresh free-CD info; only the single-open button
		/// checks it.
		/// </summary>
		private bool waitFreeCDInfo = false;
		private int _animCountTotal = 0;
		
		private GameObject ObjEggAnim;
		private QShopOpenEggAnim _anims;
		private string _freeCDStringBase;
		private string _freeNextDay;
		/// <summary>
		/// Zero means no limits: JudgeCanOpen and the limit label act only when limitCountOne is
		/// positive, so limitCountTen is never checked on its own.
		/// </summary>
		private int limitCountOne = 0;
		private int limitCountTen = 0;
		private UILabel limitCountLabel;
		
		//特效类
		public static int OPENEGG_COMBOANIM_SIZE {
			get { return 2; }
		}
		
		public static int OPENEGG_TOKEN_CFG_ID {
			get { return 217001; }
		}
		
		public static string OPENEGG_PERFAB_ANIMS {
			get { return "5_ZaDanGuai_01"; }
		}
		
		public static string OPENEGG_ANIM_CURTAIN_OPEN {
			get { return "open"; }
		}
		
		public static string OPENEGG_ANIM_SQUIRREL_IDLE {
			get { return "idle"; }
		}
		
		public static string OPENEGG_ANIM_OPERATE_LEVEL_1 {
			get { return "operate1"; }
		}
		
		public static string OPENEGG_ANIM_OPERATE_LEVEL_10 {
			get { return "operate10"; }
		}
		
		public static string OPENEGG_ANIM_OPENEGG_1 {
			get { return "open1"; }
		}
		
		public static string OPENEGG_ANIM_OPENEGG_10 {
			get { return "open1_2"; }
		}
		
		public static float OPENEGG_FX_BEGIN_DELAY {
			get { return 0.1f; }
		}
		
		public static float OPENEGG_FX_ATTACK_DELAY {
			get { return 0.3f; }
		}
		
		public static float OPENEGG_FX_HIT_DELAY {
			get { return 0.4f; }
		}
		
		public static float OPENEGG_FX_ATTACK_DELAY_2 {
			get { return 1.5f; }
		}
		
		public static float OPENEGG_FX_HIT_DELAY_2 {
			get { return 1.9f; }
		}
		
		/// <summary>
		/// Pets at or above this quality get the critical flag in the open animations.
		/// </summary>
		public static int OPENEGG_FX_CRITCAL_QUALITY {
			get { return 5; }
		}
		
		public static float OPENEGG_TIP_CRITCAL_QUALITY_DELAY {
			get { return 0.2f; }
		}
		
		/// <summary>
		/// Limit counts must be read before InitUI, because InitUI shows the limit label only when
		/// limitCountOne is positive; config 200003 gives the single-open prices and 200004 the
		/// ten-open prices, with Para3 as tokens and Para2 as diamonds, and int.Parse throws if a
		/// field isn't numeric.
		/// </summary>
		protected override void PreInit()
		{
			_data = QShopData.Instance;
			_data.CreateInternalData();
			_costToken1 = int.Parse(CfgManager.GetConfigById<MiscCfg>(200003).Para3);
			_costDiamond1 = int.Parse(CfgManager.GetConfigById<MiscCfg>(200003).Para2);
			_costToken10 = int.Parse(CfgManager.GetConfigById<MiscCfg>(200004).Para3);
			_costDiamond10 = int.Parse(CfgManager.GetConfigById<MiscCfg>(200004).Para2);
			_freeCDStringBase = QLanguage.GetLangCustom("Open_Egg_Free_CD");
			_freeNextDay = QLanguage.GetLangCustom("Open_Egg_Free_Next_Day");
			MiscCfg limitConfig = CfgManager.GetConfigById<MiscCfg>(660003);
			if (limitConfig != null)
			{
				limitCountOne = int.Parse(limitConfig.Para1);
				limitCountTen = int.Parse(limitConfig.Para2);
			}
			InitUI();
			
			acceptControl = false;
			waitFreeCDInfo = false;
			
			ObjEggAnim = QResourceManager.Instance.LoadMainAssetBundle(OPENEGG_PERFAB_ANIMS, QAssetBundleType.Character);
			if (ObjEggAnim != null)
			{
				_anims = ObjEggAnim.AddComponent<QShopOpenEggAnim>();
				Transform t = ObjEggAnim.transform;
				// Places the egg model under Root/Models and resets its local transform so it sits
				// at that node's origin.
				t.parent = transform.Find("Root/Models");
				t.LocalNormalize();
			}
		}
		
		protected override void PostInit()
		{
			// Stacks the three cameras from the frame camera's starting depth: if it is 5, the
			// background camera gets 5, the 3D camera 6 and the frame camera 7, so the frame draws
			// over the model and the model over the background.
			QSoundManager.Instance.PlaySfx(12022);
			var cameraKuang = transform.Find("Root/Camera").GetComponent<Camera>();
			var camera3d = transform.Find("Root/Camera_3D").GetComponent<Camera>();
			var caneraBG = transform.Find("Root/Camera_BG").GetComponent<Camera>();
			caneraBG.depth = cameraKuang.depth;
			camera3d.depth = caneraBG.depth + 1;
			cameraKuang.depth = camera3d.depth + 1;
		}
		
		protected override void DoEnable()
		{
			ShowFortune();
		}
		
		/// <summary>
		/// Reuses DoEnable so balances and prices are drawn when the UI awakes as well.
		/// </summary>
		protected override void DoAwakeUI()
		{
			DoEnable();
		}

		protected override void DoDestroy()
		{
			// Also unloads the model bundle, but only if the model was loaded in PreInit.
			_data.DestroyInternalData();
			if (ObjEggAnim != null)
			{
				Destroy(ObjEggAnim);
				QResourceManager.Instance.Unload(OPENEGG_PERFAB_ANIMS, QAssetBundleType.Character);
			}
		}

        private void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(60301);
        }
		
		protected override void RegisterEvent()
		{
			// Each registration here has a matching unregistration in UnregisterEvent; keep the
			// pairs in step.
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_EGGSHOP_OPENEGG_RESULT, OpenEggResult_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.SHOP_OPENEGG_ANIM_SHOW, ShowAnimAndResult);
			QEventCenter.Instance.RegisterEvent(QEventType.SHOP_OPENEGG_PETSHOW, ShowPetTips);
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, PlayerDataChange_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.SHOP_OPENEGG_FREE_OK, GetFreeCD_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.SHOP_RECHARGE, UpdateDiamondInfo_Handler);
			QEventCenter.Instance.RegisterEvent(QEventType.OPTIMIZED_VIP_REFRESH_SHOW, RefreshDiamondShow_Handler);
		}
		
		protected override void UnregisterEvent()
		{
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_EGGSHOP_OPENEGG_RESULT, OpenEggResult_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.SHOP_OPENEGG_ANIM_SHOW, ShowAnimAndResult);
			QEventCenter.Instance.UnregisterEvent(QEventType.SHOP_OPENEGG_PETSHOW, ShowPetTips);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, PlayerDataChange_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.SHOP_OPENEGG_FREE_OK, GetFreeCD_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.SHOP_RECHARGE, UpdateDiamondInfo_Handler);
			QEventCenter.Instance.UnregisterEvent(QEventType.OPTIMIZED_VIP_REFRESH_SHOW, RefreshDiamondShow_Handler);
		}

        private void RefreshDiamondShow_Handler(object param)
        {
            QCommon.SetLimitTimeDiamond(_IconBlue, _labelBlue.transform);
        }
		
		private void InitUI()
		{
			Transform top = transform.Find("Root/Panel");
			//---折扣
			Discount = top.Find("Discount");
			MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(200006);
			// Para1 "1" shows the second ten-open label variant, and any other value shows the
			// first.
			if (cfg.Para1 == "1")
			{
				top.Find("10Label").gameObject.SetActive(false);
				top.Find("10Label2").gameObject.SetActive(true);
			}
			else
			{
				top.Find("10Label").gameObject.SetActive(true);
				top.Find("10Label2").gameObject.SetActive(false);
			}
			Transform closeButton = top.Find("BtnClose");
			UIEventListener.Get(closeButton.gameObject).onClick = OnClickBtnExit;
            //---帮助按钮
            Transform helpButton = top.Find("BtnHelp_1");
            UIEventListener.Get(helpButton.gameObject).onClick = OnClickBtnHelp;
            Transform shopHallGroup = top.Find("Group");
			_labelToken = shopHallGroup.Find("Img_Token/Label_Sum").GetComponent<UILabel>();
			_labelRed = shopHallGroup.Find("Img_Red/Label_Sum").GetComponent<UILabel>();
			_labelBlue = shopHallGroup.Find("Img_Blue/Label_Sum").GetComponent<UILabel>();
			_IconBlue = shopHallGroup.Find("Img_Blue/Img_Gem");
			_TipsPoint = _IconBlue.Find("TipsPoint");
            Transform _BlueIcon = shopHallGroup.Find("Img_Blue");
			UIEventListener.Get(_BlueIcon.gameObject).onClick = OnClick_BlueIcon;
			UISprite tempSprite = shopHallGroup.Find("Img_Token/Img_Gem").GetComponent<UISprite>();
			tempSprite.spriteName = QCommon.GetAttributeIcon((int)QAttributeType.CFG_PET_SOUL);
			tempSprite = shopHallGroup.Find("Img_Red/Img_Gem").GetComponent<UISprite>();
			tempSprite.spriteName = QCommon.GetAttributeIcon((int)QAttributeType.CFG_ID_BLUE_DIAMOND);
			tempSprite = shopHallGroup.Find("Img_Blue/Img_Gem").GetComponent<UISprite>();
			tempSprite.spriteName = QCommon.GetAttributeIcon((int)QAttributeType.CFG_LIMIT_TIME_DIAMOND);
			Transform _btn1 = shopHallGroup.Find("Btn_1");
			UIEventListener.Get(_btn1.gameObject).onClick = OnClickOpenEgg;
			Transform _btn10 = shopHallGroup.Find("Btn_10");
			UIEventListener.Get(_btn10.gameObject).onClick = OnClickOpenEggCombo;
			_spriteCost = shopHallGroup.Find("Img_Cost").GetComponent<UISprite>();
			_spriteCost10 = shopHallGroup.Find("Img_Cost10").GetComponent<UISprite>();
			_labelCost = shopHallGroup.Find("Img_Cost/Label_Cost").GetComponent<UILabel>();
			_labelCost10 = shopHallGroup.Find("Img_Cost10/Label_Cost").GetComponent<UILabel>();
			_labelCostDesc = shopHallGroup.Find("Btn_1/Label_Desc").GetComponent<UILabel>();
			_labelCost10Desc = shopHallGroup.Find("Btn_10/Label_Desc").GetComponent<UILabel>();
			_freeLabel = shopHallGroup.Find("LabelFree").GetComponent<UILabel>();
			_freeCDLabel = shopHallGroup.Find("freeOpen").GetComponent<UILabel>();
			// The Tip child serves as a hidden template that ShowPetTips clones for each fly-in
			// message.
			_tips = top.Find("FlyInTips");
			prefabTip = _tips.Find("Tip");
			prefabTip.gameObject.SetActive(false);
			UILabel lableTitle = top.Find("Title").GetComponent<UILabel>();
			lableTitle.text = QLanguage.GetLangCustom("Pet_OpenEgg");
			_labelCostDesc.text = QLanguage.GetLangCustom("Open_Egg_Label_Once");
			_labelCost10Desc.text = QLanguage.GetLangCustom("Open_Egg_Label_Combo");
			_freeLabel.text = QLanguage.GetLangCustom("Open_Egg_Free_This_Time");
			Transform limitCount = shopHallGroup.Find("LimitCount");
			// The label is cached only when limits are on, so UpdateLimitCount does nothing
			// otherwise.
			if (limitCount != null)
			{
				limitCount.gameObject.SetActive(false);
				if (limitCountOne > 0)
				{
					limitCount.gameObject.SetActive(true);
					limitCountLabel = limitCount.GetComponent<UILabel>();
					UpdateLimitCount();
				}
			}
		}
		
		private void UpdateLimitCount()
		{
			if (limitCountLabel != null)
			{
				string value = QLanguage.GetLangCustom("OpenEgg_LimitCount");
				// Fills remaining and maximum counts: with limitCountOne 5 and 2 single opens
				// used, %1 becomes 3 and %2 becomes 5; %3 and %4 do the same for ten-opens.
				value = value.Replace("%1", (limitCountOne - QYPlayerInfoData.Instance.PlayerInfo.open_egg_one_count).ToString());
				value = value.Replace("%2", limitCountOne.ToString());
				value = value.Replace("%3", (limitCountTen - QYPlayerInfoData.Instance.PlayerInfo.open_egg_ten_count).ToString());
				value = value.Replace("%4", limitCountTen.ToString());
				limitCountLabel.text = value;
			}
		}
		
		/// <summary>
		/// Returns false and shows a tip when the player has used up the relevant limit; with
		/// limitCountOne at 0 it always returns true.
		/// </summary>
		private bool JudgeCanOpen(bool isCombo)
		{
			bool result = true;
			if (limitCountOne > 0)
			{
				if (isCombo)
				{
					if (QYPlayerInfoData.Instance.PlayerInfo.open_egg_ten_count >= limitCountTen)
					{
						result = false;
						QCommon.CreateAutoTips(
							QLanguage.GetLangCustom("OpenEgg_OpenTenMax"), 
							(int)AutoTipsType.MSGBOXT, 
							(int)AutoTipsPosition.MIDDLE
						);
					}
				}
				else if (QYPlayerInfoData.Instance.PlayerInfo.open_egg_one_count >= limitCountOne)
				{
					result = false;
					QCommon.CreateAutoTips(
						QLanguage.GetLangCustom("OpenEgg_OpenOneMax"), 
						(int)AutoTipsType.MSGBOXT, 
						(int)AutoTipsPosition.MIDDLE
					);
				}
			}
			return result;
		}
		
		private void OnClick_BlueIcon(GameObject obj)
		{
			QCommon.CreateDiamondTips(_TipsPoint);
		}
		
		/// <summary>
		/// Starts at 0, so the first Update redraws at once, and after that about every second of
		/// unscaled time, which keeps the countdown running while the game is paused.
		/// </summary>
		float _refreshCDTime;
		void Update()
		{
			_refreshCDTime -= Time.unscaledDeltaTime;
			if (_refreshCDTime < 0)
			{
				_refreshCDTime = 1f;
				
				// Three states: chance with CD left shows the countdown and the price; chance with
				// CD elapsed shows the free label in place of the price; no chance shows the
				// next-day text.
				if (_data.hasFreeOpenCapChance)
				{
					float totalSec = _data.GetFreeOpenCapCDTime();
					if (totalSec > 0f)
					{
						// Rounds up, so 12.3 seconds left shows as 13 and the timer never reads 0
						// while an open is still not free.
						_freeCDLabel.text = _freeCDStringBase.Replace("%1", QCommon.Sec2TimeString(Mathf.CeilToInt(totalSec)));
						_freeLabel.gameObject.SetActive(false);
						_spriteCost.gameObject.SetActive(true);
					}
					else
					{
						_freeCDLabel.text = string.Empty;
						_freeLabel.gameObject.SetActive(true);
						_spriteCost.gameObject.SetActive(false);
					}
				}
				else
				{
					_freeCDLabel.text = _freeNextDay;
					_freeLabel.gameObject.SetActive(false);
					_spriteCost.gameObject.SetActive(true);
				}
			}
		}
		
		/// <summary>
		/// Raised for each tip, so each new tip gets a larger depth argument than the one before.
		/// </summary>
		private int _tipID = 0;
		/// <summary>
		/// matCfgID is set only for fragment drops; pet may stay null when the drop couldn't be
		/// resolved.
		/// </summary>
		private struct PetTipParam
		{
			public int matCfgID;
			public PetCfg pet;
			public bool isFrag;
		}
		
		private void ShowPetTips(object o)
		{
			// The argument arrives boxed from a timer event; the unboxing cast throws if any other
			// type is sent.
			PetTipParam ptp = (PetTipParam) o;
			if (ptp.pet != null)
			{
				string petDesc = string.Empty;
				if (ptp.isFrag)
				{
					petDesc = QLanguage.GetLangCustom("Open_Egg_PetFragment_Hint");
					petDesc = petDesc.Replace("%1", QLanguage.GetLang(LangConfig.MATERIAL_NAME, ptp.matCfgID));
				}
				else
				{
					petDesc = QLanguage.GetLangCustom("Open_Egg_Pet_Hint");
					
					petDesc = petDesc.Replace("%1", QLanguage.GetPetQualityName(ptp.pet.Quality));
					petDesc = petDesc.Replace("%2", QLanguage.GetLang(LangConfig.PETDESC_NAME, ptp.pet.PetDescId));
				}
				
				GameObject newpetTips = (GameObject) Instantiate(prefabTip.gameObject);
				if (newpetTips)
				{
					Transform newTran = newpetTips.transform;
					newTran.parent = _tips;
					newTran.localPosition = prefabTip.localPosition;
					newTran.localRotation = prefabTip.localRotation;
					newTran.localScale = prefabTip.localScale;
					
					// Quality above 4 uses the large backgrounds and stays 0.2 seconds longer.
					bool isBigTip = (ptp.pet.Quality > 4);
					newTran.Find("BG1").gameObject.SetActive(!isBigTip);
					newTran.Find("BG2").gameObject.SetActive(isBigTip);
					newTran.Find("BG3").gameObject.SetActive(isBigTip);
					QFlyInMsgTips msgTipComp = newpetTips.GetComponent<QFlyInMsgTips>();
					if (msgTipComp)
					{
						msgTipComp.msg = petDesc;
						if (isBigTip)
						{
							msgTipComp.lifeTime += OPENEGG_TIP_CRITCAL_QUALITY_DELAY;
						}
						msgTipComp.AdjustDepth(_tipID);
					}
					_tipID++;
					newpetTips.SetActive(true);
				}
			}
			else
			{
				Debug.LogError("Where is your pet?");
			}
		}
		
		/// <summary>
		/// Each price slot shows the token price when tokens cover it, and otherwise the diamond
		/// price with an icon picked by the red balance.
		/// </summary>
		private void ShowFortune()
		{
			_tokenSum = QYBagData.Instance.GetGoodsCountInBag(OPENEGG_TOKEN_CFG_ID);
			_labelToken.text = _tokenSum.ToString();
			_labelRed.text = QYPlayerInfoData.Instance.RedDiamond.ToString();
			_labelBlue.text = QYPlayerInfoData.Instance.BlueDiamond.ToString();
			
			if (_tokenSum >= _costToken1)
			{
				_spriteCost.spriteName = QCommon.GetAttributeIcon((int)QAttributeType.CFG_PET_SOUL);
				_labelCost.text = _costToken1.ToString();
			}
			else
			{
				// Strictly greater: with a red balance equal to the price, the limit-time diamond
				// icon is shown.
				if (QYPlayerInfoData.Instance.RedDiamond > _costDiamond1)
				{
					_spriteCost.spriteName = QCommon.GetAttributeIcon((int)QAttributeType.CFG_ID_BLUE_DIAMOND);
				}
				else
				{
					_spriteCost.spriteName = QCommon.GetAttributeIcon((int)QAttributeType.CFG_LIMIT_TIME_DIAMOND);
				}
				_labelCost.text = _costDiamond1.ToString();
			}
			
			if (_tokenSum >= _costToken10)
			{
				_spriteCost10.spriteName = QCommon.GetAttributeIcon((int)QAttributeType.CFG_PET_SOUL);
				_labelCost10.text = _costToken10.ToString();
			}
			else
			{
				if (QYPlayerInfoData.Instance.RedDiamond > _costDiamond10)
				{
					_spriteCost10.spriteName = QCommon.GetAttributeIcon((int)QAttributeType.CFG_ID_BLUE_DIAMOND);
				}
				else
				{
					_spriteCost10.spriteName = QCommon.GetAttributeIcon((int)QAttributeType.CFG_LIMIT_TIME_DIAMOND);
				}
				_labelCost10.text = _costDiamond10.ToString();
			}
			
			// ----planning折扣
			int activityId = QRechargeBonusData.Instance.IsOpenActivity(GMActivityType.OPEN_EGG_DISCOUNT);
			// IsOpenActivity returns -1 when no discount is running; the badge shows whenever a
			// discount runs, but the discounted text replaces only prices not covered by tokens.
			Discount.gameObject.SetActive(!activityId.Equals(-1));
			if (!activityId.Equals(-1))
			{
				MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(activityId);
				if (cfg != null)
				{
					if (_tokenSum < _costToken1)
						_labelCost.text = cfg.Para1;
					
					if (_tokenSum < _costToken10)
						_labelCost10.text =  cfg.Para2;
				}
			}
		}
		
		void OnClickBtnExit(GameObject obj)
		{
			// Exit is blocked while an open is in progress or an animation is playing.
			if (acceptControl)
			{
				QUIManager.Instance.RemoveUIByName("UI_ShopOpenEgg");
			}
		}
		
		void OnClickOpenEgg(object param)
		{
			// Also blocked while free-CD info is pending, so a second click can't reuse a free
			// open before the data is updated.
			if (acceptControl && !waitFreeCDInfo)
			{
				OpenEgg(false);
				if (_anims != null)
				{
					_anims.PlayOperateLevel1();
				}
				QNewbieGuideData.Instance.InformEvent("ET_UI_ShopOpenEgg_001");
			}
		}
		
		void PlayerDataChange_Handler(object param)
		{
			PlayerChangePush push = (PlayerChangePush)param;
			if (push.msg_id == 4011) // 货币变化推送
			{
				ShowFortune();
			}
		}
		
		void OnClickOpenEggCombo(object param)
		{
			if (acceptControl)
			{
				OpenEgg(true);
				if (_anims != null)
				{
					_anims.PlayOperateLevel10();
				}
			}
		}
		
		/// <summary>
		/// Chooses in order: pet storage full, then a free single open, then tokens, then diamonds
		/// at the discounted price if a discount runs, and finally the quick-recharge prompt.
		/// </summary>
		void OpenEgg(bool combo)
		{
			int costToken = combo ? _costToken10 : _costToken1;
			int costDiamond = combo ? _costDiamond10 : _costDiamond1;
			// ---------planning折扣
			int activityId = QRechargeBonusData.Instance.IsOpenActivity(GMActivityType.OPEN_EGG_DISCOUNT);
			if (!activityId.Equals(-1))
			{ 
				MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(activityId);
				if (cfg != null)
				{
					costDiamond =  combo ? int.Parse(cfg.Para2) : int.Parse(cfg.Para1);
				}
			}
		
			if (QPetData.Instance.IsPetCountMax())
			{
				string tips = QLanguage.GetLangCustom("Open_Egg_Pet_Limit");
				QCommon.CreateAutoTips(tips, (int)AutoTipsType.MSGBOXT, (int)AutoTipsPosition.MIDDLE);
				acceptControl = true;
			}
			else
			{
				// Free opens apply only to single opens when a chance exists and its CD has run
				// out; the request for new free info keeps the single button locked until the
				// free-OK event clears waitFreeCDInfo.
				if (!combo && _data.hasFreeOpenCapChance && _data.GetFreeOpenCapCDTime() <= 0f)
				{
					if (JudgeCanOpen(false))
					{
						_data.internalData.RequestOpenEgg(SpendType.SPEND_FREE, false);
						waitFreeCDInfo = true;
						_data.RequestGetFreeCapInfo();
					}
				}
				else if (_tokenSum >= costToken)
				{
					if (JudgeCanOpen(combo))
					{
						_data.internalData.RequestOpenEgg(SpendType.SPEND_MATERIAL, combo);
					}
				}
				else if (QCommon.IsMoneyEnough((int)QAttributeType.CFG_ID_BLUE_DIAMOND, costDiamond))
				{
					if (JudgeCanOpen(combo))
					{
						_data.internalData.RequestOpenEgg(SpendType.SPEND_RED_DIAMOND, combo);
						if (combo)
						{
							// Reports the diamond amount actually charged, including any discount.
							SDKManager.Instance.SDKOnPurchase((int)RMBShopTYPE.TYPE_SPENT_CHANGE_COMBO, costDiamond, 1);
						}
						else
						{
							SDKManager.Instance.SDKOnPurchase((int)RMBShopTYPE.TYPE_SPENT_CHANGE, costDiamond, 1);
						}
					}
				}
				else
				{
					QCommon.CreateQuickRechargeUI(string.Empty);
					acceptControl = true;
				}
			}
		}
		
		void OpenEggResult_Handler(object param)
		{
			// Locks controls until the animation sequence finishes.
			acceptControl = false;
			if (_data.internalData.newPets.Count > 1)
			{
				// Rounds needed at two pets each: 10 pets give (10+1)/2 = 5 rounds and 9 pets also
				// give 5; the first round is played at once with the non-zero count.
				_animCountTotal = (_data.internalData.newPets.Count + 1) / OPENEGG_COMBOANIM_SIZE;
				_animCount = _animCountTotal;
				ShowAnimAndResult(_animCount);
			}
			else
			{
				_animCount = 1;
				ShowAnimAndResult(1);
			}
			// Refreshes the remaining-opens label, since an open has gone through.
			UpdateLimitCount();
		}
		
		void GetFreeCD_Handler(object param)
		{
			waitFreeCDInfo = false;
		}
		
		/// <summary>
		/// The out struct starts empty, so an out-of-range offset leaves pet null; a fragment maps
		/// to its pet through MaterialCfg.Para3, and if that can't be read the lookup uses id 0.
		/// </summary>
		void GetNewPetCfg(int offs, out PetTipParam ptp)
		{
			ptp = new PetTipParam();
			if (offs < _data.internalData.newPets.Count)
			{
				OpenEggDropItem item = _data.internalData.newPets[offs];
				if (item.isFrag)
				{
					ptp.matCfgID = _data.internalData.newPets[offs].frag;
					MaterialCfg mc = CfgManager.GetConfigById<MaterialCfg>(ptp.matCfgID);
					int petCfgID = 0;
					if (mc == null || !int.TryParse(mc.Para3, out petCfgID))
					{
						Debug.LogError("This PetFragment contains wrong PetCfgID! " + ptp.matCfgID + ", " + offs);
					}
					ptp.pet = CfgManager.GetConfigById<PetCfg>(petCfgID);
					ptp.isFrag = true;
				}
				else
				{
					ptp.pet = CfgManager.GetConfigById<PetCfg>(item.pet.cfg_id);
				}
			}
			else
			{
				Debug.LogError("Where is your pet ? " + offs);
			}
		}
			
		/// <summary>
		/// Param 0 only unlocks controls; any other value plays one round while rounds remain, and
		/// once none are left it shows the result window.
		/// </summary>
		void ShowAnimAndResult(object param)
		{
			if ((int)param == 0)
			{
				acceptControl = true;
			}
			else if (_animCount > 0)
			{
				_animCount--;
				if (_data.internalData.newPets.Count > 1)
				{
					// Maps the rounds played to a pair of pets: with 5 rounds, the first call
					// leaves _animCount at 4, so the offset is 0 and pets 0 and 1 are shown; the
					// next gives offset 1 and pets 2 and 3.
					int animOffset = _animCountTotal - _animCount - 1;
					bool critCal1 = false;
					bool critCal2 = false;
					PetTipParam ptp;
					GetNewPetCfg(animOffset * OPENEGG_COMBOANIM_SIZE, out ptp);
					critCal1 = (ptp.pet != null && ptp.pet.Quality >= OPENEGG_FX_CRITCAL_QUALITY);
					// Tips reach ShowPetTips through the registered SHOP_OPENEGG_PETSHOW handler,
					// 0.3 seconds and 1.5 seconds after the round starts, one for each egg.
					QEventCenter.Instance.SendTimerEvent(QEventType.SHOP_OPENEGG_PETSHOW, ptp, OPENEGG_FX_ATTACK_DELAY);
					
					// With an odd pet count, the last round's second index is past the list, so
					// ptp.pet stays null and critCal2 is false.
					GetNewPetCfg(animOffset * OPENEGG_COMBOANIM_SIZE + 1, out ptp);
					critCal2 = (ptp.pet != null && ptp.pet.Quality >= OPENEGG_FX_CRITCAL_QUALITY);
					QEventCenter.Instance.SendTimerEvent(QEventType.SHOP_OPENEGG_PETSHOW, ptp, OPENEGG_FX_ATTACK_DELAY_2);
					
					if (_anims != null)
					{
						_anims.PlayOpenEgg10(critCal1, critCal2);
					}
				}
				else
				{
					PetTipParam ptp;
					// A single open schedules no fly-in tip; it only sets the critical flag on the
					// animation.
					GetNewPetCfg(0, out ptp);
					if (_anims != null)
					{
						_anims.PlayOpenEgg1(ptp.pet != null && ptp.pet.Quality >= OPENEGG_FX_CRITCAL_QUALITY);
					}
				}
			}
			else
			{
				if (_data.internalData.newPets.Count > 1)
				{
	                // Multi-pet results go to the combo result window with the whole list; a
	                // single result passes the pet only if one exists.
	                Dictionary<string, object> dict = new Dictionary<string, object>();
	                dict.Add("pet_list", _data.internalData.newPets);
	                QSoundManager.Instance.PlaySfx(12207);
	                
	                QUIManager.UI_Instance instance = QUIManager.Instance.CreateUI("UI_ShopOpenEgg_Result_10");
					QShopOpenEggComboResultUIController result = instance.objRoot.GetComponent<QShopOpenEggComboResultUIController>();
					result.ShowOpenEggResultList(dict);
				}
				else
				{
					QSoundManager.Instance.PlaySfx(12206);
					
					QUIManager.UI_Instance instance = QUIManager.Instance.CreateUI("UI_PetResult");
					QPetResultUIController result = instance.objRoot.GetComponent<QPetResultUIController>();

	                Dictionary<string, object> dict = new Dictionary<string, object>();
					if (_data.internalData.newPets.Count > 0)
	                    dict.Add("pet", _data.internalData.newPets[0]);

					result.ShowResultByType(dict, QPetResultUIController.WindowType.OpenEgg);
				}
				
				if (_anims != null)
				{
					_anims.PlayIdle();
				}
				
				// Reopens controls only after the result window has been created and the model
				// returned to idle.
				acceptControl = true;
			}
		}
		
		/// <summary>
		/// A recharge changes the balances, so prices and icons are redrawn.
		/// </summary>
		void UpdateDiamondInfo_Handler(object param)
		{
			ShowFortune();
		}
	}
}
