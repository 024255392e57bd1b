/*
 * Client-side bag logic: sends item requests to the server through QMessageService and reacts to
 * the matching responses with tips, UI windows or local state updates. RegisterMsgHandler connects
 * those responses, and Destroy removes them before discarding the singleton. The fields at the end
 * let a response find the request it answers. The material ids recorded by RequestUseMaterial are
 * read back when the use response and the player-change push arrive, and the cached treasure-map
 * cfg id is shared by the use response, the trigger request and the chaining handler. Treasure-map
 * automation runs as a loop: the use response starts pathfinding, the trigger response may
 * schedule the chain event, and that handler requests the next map or ends auto mode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MELVERIX
{
	/// <summary>
	/// Lazily created singleton whose request/response pairing depends on its instance fields, so a
	/// fresh instance after Destroy starts with material ids of -1, no cached map and an empty
	/// destination cache.
	/// </summary>
	[ExportToLua]
	public class QBagData : QBaseData
	{
		[ExportToLua]
		public static QBagData Instance
		{
			get
			{
				// Creates the instance on first read and returns that same object until Destroy
				// sets the field back to null.
				return QBagData.instance ?? (QBagData.instance = new QBagData());
			}
		}

		protected override void DoInit()
		{
		}

		public override void Cleanup()
		{
		}

		/// <summary>
		/// Unregisters handlers before cleanup so the discarded object gets no more callbacks; the
		/// next Instance read builds a new one. Does nothing when no instance exists.
		/// </summary>
		public static void Destroy()
		{
			if (QBagData.instance != null)
			{
				QBagData.instance.UnregisterMsgHandler();
				QBagData.instance.Cleanup();
				QBagData.instance = null;
			}
		}

		/// <summary>
		/// Each server message id gets one response handler; the two QEventCenter registrations
		/// hook the player-change push and the chained treasure-map event.
		/// </summary>
		protected override void RegisterMsgHandler()
		{
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_USE_MATERIAL, new QMessageService.Message_Handler(this.UseMaterialResponse_Handler));
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_SELL_ITEM, new QMessageService.Message_Handler(this.SellItemResponse_Handler));
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_SELL_TO_MARKET, new QMessageService.Message_Handler(this.SellToMarketResponse_Handler));
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_COMPOSE_GEM, new QMessageService.Message_Handler(this.ComposeGemResponse_Handler));
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_DECOMPOSE_GEM, new QMessageService.Message_Handler(this.DecomposeResponse_Handler));
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_USE_TREASURE_MAP, new QMessageService.Message_Handler(this.UseTreasureMapResponse_Handler));
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_TRIGGER_TREASURE_MAP, new QMessageService.Message_Handler(this.TriggerTreasureMapResponse_Handler));
			QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_CHANGE_COMBAT_ITEM_STATE, new QMessageService.Message_Handler(this.ChangeCombatItemStateResponse_Handler));
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, new QEventCenter.Event_Handler(this.PlayerDataChange_Handler));
			QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_BAG_USE_ANOTHER_TREASURE_MAP, new QEventCenter.Event_Handler(this.UseAnotherTreasureMap_Handler));
		}

		protected override void UnregisterMsgHandler()
		{
			// Mirrors RegisterMsgHandler one for one; the delegates are new objects wrapping the
			// same instance methods used at registration.
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_USE_MATERIAL, new QMessageService.Message_Handler(this.UseMaterialResponse_Handler), null);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_SELL_ITEM, new QMessageService.Message_Handler(this.SellItemResponse_Handler), null);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_SELL_TO_MARKET, new QMessageService.Message_Handler(this.SellToMarketResponse_Handler), null);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_COMPOSE_GEM, new QMessageService.Message_Handler(this.ComposeGemResponse_Handler), null);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_DECOMPOSE_GEM, new QMessageService.Message_Handler(this.DecomposeResponse_Handler), null);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_USE_TREASURE_MAP, new QMessageService.Message_Handler(this.UseTreasureMapResponse_Handler), null);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_TRIGGER_TREASURE_MAP, new QMessageService.Message_Handler(this.TriggerTreasureMapResponse_Handler), null);
			QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_CHANGE_COMBAT_ITEM_STATE, new QMessageService.Message_Handler(this.ChangeCombatItemStateResponse_Handler), null);
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_PLAYER_DATA_CHANGE, new QEventCenter.Event_Handler(this.PlayerDataChange_Handler));
			QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_BAG_USE_ANOTHER_TREASURE_MAP, new QEventCenter.Event_Handler(this.UseAnotherTreasureMap_Handler));
		}

		/// <summary>
		/// The id and cfg id are stored before sending because UseMaterialResponse_Handler and
		/// PlayerDataChange_Handler read them back rather than from the reply; a second call before
		/// the reply overwrites them.
		/// </summary>
		[ExportToLua]
		public void RequestUseMaterial(int id, int cfg_id, int Num = 1, string newName = "", float x = 0f, float y = 0f, float z = 0f)
		{
			this.useMaterialId = id;
			this.useMaterialCfgId = cfg_id;
			UseMaterialRequest msg = new UseMaterialRequest
			{
				id = id,
				num = Num,
				new_name = newName,
				x = x,
				y = y,
				z = z
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_USE_MATERIAL, msg);
		}

		/// <summary>
		/// Sends the config id and count unchanged; no handler for MSG_COMPOUND_FLOWER is
		/// registered in this class.
		/// </summary>
		public void RequestFlowerCompound(int cfgId, int num)
		{
			CompoundFlowerRequest msg = new CompoundFlowerRequest
			{
				cfg_id = cfgId,
				compound_num = num
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_COMPOUND_FLOWER, msg);
		}

		private void UseMaterialResponse_Handler(QProtoMessage msg)
		{
			// Clears the goods state of the item recorded by the last RequestUseMaterial; the
			// message body is not read.
			QYBagData.Instance.UnsetGoodsState(this.useMaterialId, this.useMaterialCfgId);
		}

		public void RequestComposePetEgg(int cfg_id, int count)
		{
			ComposePetEggRequest msg = new ComposePetEggRequest
			{
				cfg_id = cfg_id,
				compose_num = count
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_COMPOSE_PET_EGG, msg);
		}

		public void RequestSellItem(int id, int cfg_id, int count)
		{
			SellItemRequest msg = new SellItemRequest
			{
				id = id,
				cfg_id = cfg_id,
				count = count
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_SELL_ITEM, msg);
		}

		private void SellItemResponse_Handler(QProtoMessage msg)
		{
			// The response body is not inspected; any reply shows the success tip.
			QCommon.CreateAutoTips(QLanguage.GetLangCustom("Market_SellItemSuccess"), 3, 1, 0f);
		}

		public void RequestSellToMarket(int itemId, int count)
		{
			SellToMarketRequest msg = new SellToMarketRequest
			{
				cfg_id = itemId,
				count = count
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_SELL_TO_MARKET, msg);
		}

		private void SellToMarketResponse_Handler(QProtoMessage msg)
		{
			// Refreshes market info, then shows the same tip as a plain sale.
			QTradeData.Instance.RequestGetMarketInfo();
			QCommon.CreateAutoTips(QLanguage.GetLangCustom("Market_SellItemSuccess"), 3, 1, 0f);
		}

		/// <summary>
		/// Reached only through DoComposeGem, after the select-number window returns a count.
		/// </summary>
		private void RequestComposeGem(int gemCfgId, int composeCount)
		{
			ComposeGemRequest msg = new ComposeGemRequest
			{
				gem_cfg_id = gemCfgId,
				compose_num = composeCount
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_COMPOSE_GEM, msg);
		}

		private void ComposeGemResponse_Handler(QProtoMessage msg)
		{
			string result = QLanguage.GetLangCustom("Gem_Compose_Success");
			QCommon.CreateAutoTips(result, 3, 1, 0f);
		}

		private void RequestDecomposeGem(int gemCfgId, int count)
		{
			DecomposeGemRequest msg = new DecomposeGemRequest
			{
				gem_cfg_id = gemCfgId,
				gem_num = count
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_DECOMPOSE_GEM, msg);
		}

		private void DecomposeResponse_Handler(QProtoMessage msg)
		{
			string result = QLanguage.GetLangCustom("Gem_Decompose_Success");
			QCommon.CreateAutoTips(result, 3, 1, 0f);
		}

		/// <summary>
		/// The assignment inside the initializer caches cfgId and sends that same value; the
		/// response, trigger and chaining handlers all read cacheUsedTreasureMapCfgId afterwards.
		/// </summary>
		public void RequestUseTreasureMap(int cfgId)
		{
			UseTreasureMapRequest msg = new UseTreasureMapRequest
			{
				cfg_id = (this.cacheUsedTreasureMapCfgId = cfgId)
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_USE_TREASURE_MAP, msg);
		}

		private void UseTreasureMapResponse_Handler(QProtoMessage msg)
		{
			UseTreasureMapResponse response = (UseTreasureMapResponse)msg.Msg;
			// Kept for CreateTreasureMapTipsUI, which looks up the title and description by this
			// id.
			this.cachedTreasureMapEventId = response.event_id;
			int mapId = 0;
			int pos = 0;
			MaterialCfg materialCfg = CfgManager.GetConfigById<MaterialCfg>(this.cacheUsedTreasureMapCfgId, false);
			// The destination is cached per material quality, so repeated uses of one quality
			// reuse the same map and position until a trigger response removes the entry. Only the
			// first use rolls one: with Map "3;7;9", Random.Range(0, 3) returns an index from 0 to
			// 2 (upper bound exclusive), giving 3, 7 or 9; Position is picked the same way,
			// independently.
			if (!this.cachedTreasureMapData.ContainsKey((int)materialCfg.Quality))
			{
				TreasureEventCfg treasureEventCfg = CfgManager.GetConfigById<TreasureEventCfg>(this.cachedTreasureMapEventId, false);
				string[] arrMaps = treasureEventCfg.Map.Split(new char[]
				{
					';'
				});
				mapId = int.Parse(arrMaps[UnityEngine.Random.Range(0, arrMaps.Length)]);
				string[] arrPos = treasureEventCfg.Position.Split(new char[]
				{
					';'
				});
				pos = int.Parse(arrPos[UnityEngine.Random.Range(0, arrPos.Length)]);
				this.cachedTreasureMapData.Add((int)materialCfg.Quality, new int[]
				{
					mapId,
					pos
				});
			}
			else
			{
				mapId = this.cachedTreasureMapData[(int)materialCfg.Quality][0];
				pos = this.cachedTreasureMapData[(int)materialCfg.Quality][1];
			}
			// Switches to auto treasure-map mode and announces it before pathfinding starts toward
			// the chosen map and position.
			QGameModeManager.Instance.ChangeGameMode(QGameMode.AUTO_TREASURE_MAP_MODE, false);
			QEventCenter.Instance.SendEvent(QEventType.EVENT_MAP_AUTO_TREASURE_MAP_START, null);
			QCommonFindPathController.Instance.StartMove(mapId, pos, QCommonFindPathController.AutoFindPathType.TreasureMap);
		}

		public void RequestTriggerTreasureMap()
		{
			// When the game mode disallows map use, nothing is sent and no feedback is given.
			if (QGameModeManager.Instance.CanUseTreasureMap)
			{
				TriggerTreasureMapRequest msg = new TriggerTreasureMapRequest
				{
					cfg_id = this.cacheUsedTreasureMapCfgId
				};
				QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_TRIGGER_TREASURE_MAP, msg);
			}
		}

		private void TriggerTreasureMapResponse_Handler(QProtoMessage msg)
		{
			TriggerTreasureMapResponse response = (TriggerTreasureMapResponse)msg.Msg;
			MaterialCfg materialCfg = CfgManager.GetConfigById<MaterialCfg>(this.cacheUsedTreasureMapCfgId, false);
			short quality = materialCfg.Quality;
			// Quality 5 counts against the golden daily counter and every other quality against
			// the normal one, the same split IsTreasureMapUsedCountReachMax checks.
			if (quality != 5)
			{
				QYPlayerInfoData.Instance.DailyUsedNormalTreasureMapCount++;
			}
			else
			{
				QYPlayerInfoData.Instance.DailyUsedGoldenTreasureMapCount++;
			}
			// Only type 1 chains: after a 0.5 second timer the chain event fires and
			// UseAnotherTreasureMap_Handler picks the next map.
			if (response.type == 1)
			{
				QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, delegate(object o)
				{
					QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_BAG_USE_ANOTHER_TREASURE_MAP, null);
				}, null, 0.5f, false, 1);
			}
			QYGlobalData.Instance.TreasureMapAutoUsedCount++;
			QEventCenter.Instance.SendEvent(QEventType.EVENT_MAP_AUTO_TREASURE_MAP_UPDATE_INFO, null);
			// Dropping the cached destination makes the next use of this quality roll a new map
			// and position.
			if (this.cachedTreasureMapData.ContainsKey((int)materialCfg.Quality))
			{
				this.cachedTreasureMapData.Remove((int)materialCfg.Quality);
			}
		}

		public void RequestChangeCombatItemState(int cfgId, bool isCommon)
		{
			ChangeCombatItemStateRequest msg = new ChangeCombatItemStateRequest
			{
				item_cfg_id = cfgId,
				is_common = isCommon
			};
			QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_CHANGE_COMBAT_ITEM_STATE, msg);
		}

		private void ChangeCombatItemStateResponse_Handler(QProtoMessage msg)
		{
			ChangeCombatItemStateResponse response = (ChangeCombatItemStateResponse)msg.Msg;
			CombatItemDto combatItemDto = QYBagData.Instance.GetCombatItemByCfgId(response.item_cfg_id);
			// Updates the locally held combat item object in place with the server's flag.
			combatItemDto.is_common = response.is_common;
		}

		private void PlayerDataChange_Handler(object param)
		{
			// Stored because ShowPetInfo and ShowPetComboInfo read this.push later.
			this.push = (ProtoBuf.PlayerChangePush)param;
			List<QDropParam> dropList = QYGameDataManager.Instance.GetAllDropList(this.push.change);
			// Copied before CheckIsHaveTransformation, which can call RequestUseMaterial and
			// overwrite useMaterialCfgId; the switch below must use the material that produced
			// this push.
			int usedMaterialCfgId = this.useMaterialCfgId;
			this.CheckIsHaveTransformation(dropList);
			// Only pushes with these three msg_ids show results. For 1626 the window depends on
			// the used material's type; the other two always open the gift window.
			if (this.push.msg_id == 1626 || this.push.msg_id == 6063 || this.push.msg_id == 5822)
			{
				if (this.push.msg_id == 1626)
				{
					QMaterialType quality = QCommon.GetMaterialTypeByCfgId(usedMaterialCfgId);
					switch (quality)
					{
					case QMaterialType.PET_FRAGMENT:
						// More than one new pet opens the combo result window, otherwise the
						// single-pet window.
						if (this.push.change.new_pet.Count > 1)
						{
							this.ShowPetComboInfo();
						}
						else
						{
							this.ShowPetInfo(QPetResultUIController.WindowType.OpenPetFragment);
						}
						break;
					case QMaterialType.STAMINA:
					case QMaterialType.PHYSICAL_POWER:
						QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Use_Success"), 3, 1, 0f);
						break;
					// Rename card, red packet, title, spark and transformation show nothing here.
					case QMaterialType.RENAME_CARD:
						break;
					case QMaterialType.PET_EGG:
						this.CreateBagBatchOpenGiftUI(this.push, dropList, QMaterialType.PET_EGG);
						break;
					case QMaterialType.RED_PACKET:
						break;
					case QMaterialType.TITLE:
						break;
					case QMaterialType.SPARK:
						break;
					case QMaterialType.TRANSFORMATION:
						break;
					default:
						this.CreateBagBatchOpenGiftUI(this.push, dropList, QMaterialType.GIFT);
						break;
					}
				}
				else
				{
					this.CreateBagBatchOpenGiftUI(this.push, dropList, QMaterialType.GIFT);
				}
			}
		}

		/// <summary>
		/// For each dropped material of type TRANSFORMATION whose config Para3 parses to 1, a use
		/// of one unit is requested at once. Empty or null lists are skipped.
		/// </summary>
		private void CheckIsHaveTransformation(List<QDropParam> DropParam)
		{
			if (DropParam != null && DropParam.Count > 0)
			{
				for (int i = 0; i < DropParam.Count; i++)
				{
					if (QCommon.GetConfigTypeByCfgId(DropParam[i].ConfigId) == QConfigType.MATERIAL)
					{
						QMaterialType tempQuality = QCommon.GetMaterialTypeByCfgId(DropParam[i].ConfigId);
						if (tempQuality == QMaterialType.TRANSFORMATION)
						{
							MaterialCfg tempConfig = CfgManager.GetConfigById<MaterialCfg>(DropParam[i].ConfigId, false);
							if (tempConfig != null && tempConfig.Para3 != null)
							{
								if (int.Parse(tempConfig.Para3) == 1)
								{
									this.RequestUseMaterial(DropParam[i].Id, DropParam[i].ConfigId, 1, string.Empty, 0f, 0f, 0f);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The change and drop list are delivered through EVENT_UI_BAG_UPDATE_OPEN_GIFT_LIST after
		/// the window is created, under the keys "change" and "drop_list", not through SetInfo.
		/// </summary>
		private void CreateBagBatchOpenGiftUI(ProtoBuf.PlayerChangePush push1, List<QDropParam> openGiftList, QMaterialType type)
		{
			QUIManager.UI_Instance ui_Instance = QUIManager.Instance.CreateUI("UI_BagBatchOpenGift");
			QBagBatchOpenGiftController controller = ui_Instance.objRoot.GetComponent<QBagBatchOpenGiftController>();
			controller.SetInfo(type);
			Dictionary<string, object> param = new Dictionary<string, object>
			{
				{
					"change",
					push1.change
				},
				{
					"drop_list",
					openGiftList
				}
			};
			QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_BAG_UPDATE_OPEN_GIFT_LIST, param);
		}

		private void UseAnotherTreasureMap_Handler(object param)
		{
			// Only a team leader or a player with no team chains maps, and only after a map has
			// been used, since the cached id starts at 0.
			if (QTeamData.Instance.IsTeamLeaderOrNoTeam() && this.cacheUsedTreasureMapCfgId > 0)
			{
				MaterialCfg materialCfg = CfgManager.GetConfigById<MaterialCfg>(this.cacheUsedTreasureMapCfgId, false);
				bool bCanUseMap = false;
				if (materialCfg != null)
				{
					int goodsCount = QYBagData.Instance.GetGoodsCountInBag(this.cacheUsedTreasureMapCfgId);
					// The current map is preferred while it is in the bag and under its daily cap.
					// Otherwise cfg ids 218002 to 218005 are scanned in order, skipping the
					// current one: if 218003 is used up, 218002, 218004 and 218005 are tried and
					// the first with stock and room under its cap wins.
					if (goodsCount > 0 && !this.IsTreasureMapUsedCountReachMax(materialCfg))
					{
						bCanUseMap = true;
					}
					else
					{
						for (int i = 218002; i <= 218005; i++)
						{
							if (i != this.cacheUsedTreasureMapCfgId)
							{
								materialCfg = CfgManager.GetConfigById<MaterialCfg>(i, false);
								goodsCount = QYBagData.Instance.GetGoodsCountInBag(i);
								if (goodsCount > 0 && !this.IsTreasureMapUsedCountReachMax(materialCfg))
								{
									bCanUseMap = true;
									break;
								}
							}
						}
					}
					if (bCanUseMap)
					{
						// materialCfg is now the chosen config, either the original or the one the
						// loop stopped on. Its id becomes the cached map, and a one-second timer
						// requests it.
						this.cacheUsedTreasureMapCfgId = materialCfg.Id;
						QEventCenter.Instance.SendTimerActionEvent(QEventType.CORE_DEFAULT, delegate(object o)
						{
							this.UseAnotherTreasureMap();
						}, null, 1f, false, 1);
					}
					else
					{
						// No usable map: the mode returns to free, the end event is sent, and a
						// popup with a single OK button and no callback appears.
						QGameModeManager.Instance.ChangeGameMode(QGameMode.FREE_MODE, false);
						QEventCenter.Instance.SendEvent(QEventType.EVENT_MAP_AUTO_TREASURE_MAP_END, null);
						string title1 = QLanguage.GetLangCustom("AutoTreasueMap_End");
						List<string> leftChoiceText = new List<string>
						{
							QLanguage.GetLangCustom("Common_OK")
						};
						List<QCommonPopupUIController.Callback> leftCallbacks = new List<QCommonPopupUIController.Callback>
						{
							null
						};
						QCommon.CreateCommonPopup(title1, leftChoiceText, leftCallbacks, 0, null, null, false);
					}
				}
			}
		}

		private void UseAnotherTreasureMap()
		{
			this.RequestUseTreasureMap(this.cacheUsedTreasureMapCfgId);
		}

		/// <summary>
		/// Limits come from misc config 590001: Para1 caps quality-5 maps and Para2 caps all
		/// others. The cap counts as reached at equality: with Para2 "10" and ten normal maps used
		/// today, this returns true.
		/// </summary>
		public bool IsTreasureMapUsedCountReachMax(MaterialCfg materialCfg)
		{
			MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(590001, false);
			int goldenUsedMaxCount = int.Parse(miscCfg.Para1);
			int normalUsedMaxCount = int.Parse(miscCfg.Para2);
			bool isReachMax = false;
			short quality = materialCfg.Quality;
			if (quality != 5)
			{
				if (QYPlayerInfoData.Instance.DailyUsedNormalTreasureMapCount >= normalUsedMaxCount)
				{
					isReachMax = true;
				}
			}
			else if (QYPlayerInfoData.Instance.DailyUsedGoldenTreasureMapCount >= goldenUsedMaxCount)
			{
				isReachMax = true;
			}
			return isReachMax;
		}

		public void ShowPetInfo(QPetResultUIController.WindowType type)
		{
			QUIManager.UI_Instance ui_Instance = QUIManager.Instance.CreateUI("UI_PetResult");
			QPetResultUIController controller = ui_Instance.objRoot.GetComponent<QPetResultUIController>();
			List<OpenEggDropItem> newPetsList = new List<OpenEggDropItem>();
			// Uses the push stored by PlayerDataChange_Handler. Only the first new pet is passed;
			// when there is none, the parameter dictionary stays empty.
			QCommon.GetNewPetsAndFragsFromChange(this.push, ref newPetsList);
			Dictionary<string, object> param = new Dictionary<string, object>();
			if (newPetsList.Count > 0)
			{
				param.Add("pet", newPetsList[0]);
			}
			controller.ShowResultByType(param, type);
		}

		public void ShowPetComboInfo()
		{
			QUIManager.UI_Instance ui_Instance = QUIManager.Instance.CreateUI("UI_ShopOpenEgg_Result_10");
			QShopOpenEggComboResultUIController controller = ui_Instance.objRoot.GetComponent<QShopOpenEggComboResultUIController>();
			List<OpenEggDropItem> newPetsList = new List<OpenEggDropItem>();
			// Unlike ShowPetInfo, the whole new-pet list is passed under "pet_list".
			QCommon.GetNewPetsAndFragsFromChange(this.push, ref newPetsList);
			Dictionary<string, object> param = new Dictionary<string, object>
			{
				{
					"pet_list",
					newPetsList
				}
			};
			controller.ShowOpenEggResultList(param);
		}

		public string GetTypeAndBelongTo(string type, string belongTo)
		{
			// A null or empty belongTo returns type unchanged; otherwise the localized
			// "Parenthesis" text with %1 replaced by belongTo is appended.
			if (string.IsNullOrEmpty(belongTo))
			{
				return type;
			}
			return type + QLanguage.GetLangCustom("Parenthesis").Replace("%1", belongTo);
		}

		public void GemComposeOperation(int id, int gemCfgId, int gemCount)
		{
			GemCfg cfg = CfgManager.GetConfigById<GemCfg>(gemCfgId, false);
			// A ComposeId of 0 or less shows the max-level tip. Otherwise the count must reach
			// ComposeNum: with ComposeNum 3 and gemCount 2, the not-enough tip appears and no
			// window opens.
			if (cfg.ComposeId > 0)
			{
				if (gemCount >= cfg.ComposeNum)
				{
					this.DoGemOperate(QOpenBagSelectNumController.OperateType.GemCompose, id, gemCfgId, gemCount, new QOpenBagSelectNumController.ComposeCallback(this.DoComposeGem));
				}
				else
				{
					string result = QLanguage.GetLangCustom("Gem_Compose_Fail_Not_Enough");
					QCommon.CreateAutoTips(result, 3, 1, 0f);
				}
			}
			else
			{
				string result2 = QLanguage.GetLangCustom("Gem_Compose_Fail_Max_Lv");
				QCommon.CreateAutoTips(result2, 3, 1, 0f);
			}
		}

		public void GemDecomposeOperation(int id, int gemCfgId, int gemCount)
		{
			GemCfg cfg = CfgManager.GetConfigById<GemCfg>(gemCfgId, false);
			// Decomposing checks only SplitId and never the count.
			if (cfg.SplitId > 0)
			{
				this.DoGemOperate(QOpenBagSelectNumController.OperateType.GemDecompose, id, gemCfgId, gemCount, new QOpenBagSelectNumController.ComposeCallback(this.DoDecomposeGem));
			}
			else
			{
				string result = QLanguage.GetLangCustom("Gem_Decompose_Fail");
				QCommon.CreateAutoTips(result, 3, 1, 0f);
			}
		}

		/// <summary>
		/// The select-number window later calls the callback with id, cfg id and chosen count;
		/// DoComposeGem and DoDecomposeGem ignore id.
		/// </summary>
		private void DoGemOperate(QOpenBagSelectNumController.OperateType operateType, int id, int cfgId, int count, QOpenBagSelectNumController.ComposeCallback callback)
		{
			QUIManager.UI_Instance ui_Instance = QUIManager.Instance.CreateUI("UI_OpenBag_SelectNum");
			QOpenBagSelectNumController controller = ui_Instance.objRoot.GetComponent<QOpenBagSelectNumController>();
			controller.SetGemInfo(operateType, id, cfgId, count, callback);
		}

		private void DoComposeGem(int id, int cfgId, int count)
		{
			this.RequestComposeGem(cfgId, count);
		}

		private void DoDecomposeGem(int id, int cfgId, int count)
		{
			this.RequestDecomposeGem(cfgId, count);
		}

		/// <summary>
		/// Same callback shape as the gem operations; id is ignored.
		/// </summary>
		public void DoComposePetEgg(int id, int cfgId, int count)
		{
			this.RequestComposePetEgg(cfgId, count);
		}

		public void CreateTreasureMapTipsUI()
		{
			QUIManager.UI_Instance ui_Instance = QUIManager.Instance.CreateUI("UI_CommonTreasureTips");
			QCommonTreasureMapTipsUIController controller = ui_Instance.objRoot.GetComponent<QCommonTreasureMapTipsUIController>();
			// Both texts are keyed by the event id from the last use response, which is 0 before
			// any response.
			controller.SetParam(QLanguage.GetLang(LangConfig.TREASUREEVENT_TITLE, this.cachedTreasureMapEventId), QLanguage.GetLang(LangConfig.TREASUREEVENT_DESC, this.cachedTreasureMapEventId));
		}

		[ExportToLua]
		private static QBagData instance;

		/// <summary>
		/// Holds -1 until the first RequestUseMaterial.
		/// </summary>
		private int useMaterialId = -1;

		private int useMaterialCfgId = -1;

		/// <summary>
		/// 0 means no map has been used yet, which UseAnotherTreasureMap_Handler treats as nothing
		/// to chain.
		/// </summary>
		private int cacheUsedTreasureMapCfgId;

		private int cachedTreasureMapEventId;

		/// <summary>
		/// Keyed by material quality; each value holds the map id at index 0 and the position at
		/// index 1.
		/// </summary>
		private Dictionary<int, int[]> cachedTreasureMapData = new Dictionary<int, int[]>();

		/// <summary>
		/// Last player-change push, read by the pet result windows.
		/// </summary>
		private ProtoBuf.PlayerChangePush push;
	}
}
