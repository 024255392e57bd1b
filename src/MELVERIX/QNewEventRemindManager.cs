/*
 * Keeps a has-new flag for each reminder type and rolls some types up into two groups, More and
 * Activity, for summary badges. Flags arrive from Lua through SetNewEventRemind, from other code
 * through UpdateRemind, and from three events that Init registers. Destroy unregisters those
 * handlers, clears all state and drops the singleton, so the next Instance access starts fresh.
 * UpdateRemind only records a type whose function is unlocked, apart from BAG and ANSWER_QUESTION.
 * Only a changed flag updates the groups and sends EVENT_REMIND_CHANGE.
 */
using System.Collections.Generic;

namespace MELVERIX
{
	[ExportToLua]
	public class QNewEventRemindManager
	{
	  /// <summary>
	  /// Latest parameter for each type; a type missing from it reads as not new.
	  /// </summary>
	  public 	Dictionary<QRemindType, QRemindParam> NewRemindDic = new Dictionary<QRemindType, QRemindParam>();
	  /// <summary>
	  /// Types in each group whose flag is currently true, kept free of duplicates by Add2Ref.
	  /// </summary>
	  private   List<QRemindType> MoreRefList = new List<QRemindType>();
	  private   List<QRemindType> ActivityRefList = new List<QRemindType>();

	  private static QNewEventRemindManager instance;

	  public QNewEventRemindManager()
	  {
	  }

	  [ExportToLua]
	  public static QNewEventRemindManager Instance
	  {
	    get {
	      return instance ?? (instance = new QNewEventRemindManager ());
	    }
	  }

	  public void Init()
	  {
	    QEventCenter.Instance.RegisterEvent (QEventType.EQUIPMENTDATA_UPDATEPLAYERINFOPANEL, new QEventCenter.Event_Handler (UpdatePlayerInfoData_Handler));
		QEventCenter.Instance.RegisterEvent (QEventType.BAG_DATA_RSP, new QEventCenter.Event_Handler (UpdateBagData_Handler));
        QEventCenter.Instance.RegisterEvent(QEventType.SEARCHTARGET_UPDATE_RESULT, new QEventCenter.Event_Handler(UpdatePokedex_Handler));
	  }

	  public void Cleanup()
	  {
		NewRemindDic.Clear ();
		MoreRefList.Clear ();
		ActivityRefList.Clear ();
	  }

	  public static void Destroy ()
	  {
		if (instance != null) {
		  instance.UnregisterMsgHandler();
		  instance.Cleanup();
		  instance = null;
		}
	  }

	  private void UnregisterMsgHandler ()
	  {
	    QEventCenter.Instance.UnregisterEvent (QEventType.EQUIPMENTDATA_UPDATEPLAYERINFOPANEL, new QEventCenter.Event_Handler (UpdatePlayerInfoData_Handler));
		QEventCenter.Instance.UnregisterEvent (QEventType.BAG_DATA_RSP, new QEventCenter.Event_Handler (UpdateBagData_Handler));
        QEventCenter.Instance.UnregisterEvent(QEventType.SEARCHTARGET_UPDATE_RESULT, new QEventCenter.Event_Handler(UpdatePokedex_Handler));
	  }

	  private void UpdatePlayerInfoData_Handler (object param)
	  {
	    QBeastData.Instance.CheckNewBeastCanBeUnlocked ();
		UpdateRemind (new QRemindParam (){ type = QRemindType.GET_NEW_TITLE, hasNew = QYPlayerInfoData.Instance.IsShowTitleRemind () });
	  }

	  /// <summary>
	  /// Records nothing itself; it only reruns the beast-unlock and gem checks after bag data
	  /// arrives.
	  /// </summary>
	  private void UpdateBagData_Handler (object param)
	  {
	    QBeastData.Instance.CheckNewBeastCanBeUnlocked ();
		QYEquipmentData.Instance.CheckCanEquipGem ();
	  }

	  public void UpdateRemind (QRemindParam param)
	  {
		QRemindType tempType = param.type;
		// The enum value doubles as the function id passed to the unlock check.
		if (tempType == QRemindType.BAG || QTaskDataNew.IsFunctionUnlock ((int)tempType, 0, 0, QTaskDataNew.UnlockType.OnlyId) || QRemindType.ANSWER_QUESTION == tempType) {
				
		  bool b = false;
		  // The first report for a type counts as a change even when hasNew is false, so listeners
		  // still get one event.
		  if (NewRemindDic.ContainsKey(tempType))
		  {
		    if (NewRemindDic[tempType].hasNew != param.hasNew)
			{
			  NewRemindDic[tempType] = param;
			  b = true;
			}
		  }
		  else 
		  {
		    NewRemindDic.Add(tempType, param);
			b = true;
		  }
		  if (b)
		  {
		  JudgeRef (param);
		  QEventCenter.Instance.SendEvent (QEventType.EVENT_REMIND_CHANGE, param);
		    // These types also refresh QActivitySummaryData's activity state.
		    switch (tempType) 
			{
			case QRemindType.EXCHANGEFB: 
			case QRemindType.NEWFB: 
			case QRemindType.TITLEFB: 
			case QRemindType.ROOKIEFB: 
			case QRemindType.SPORTMEETFB: 
			case QRemindType.GUILDACTIVITY: 
			case QRemindType.HALLOWSEND: 
			  QActivitySummaryData.Instance.UpdateActivityState();
			  break ;
			}
		}
	  }
	}

	  public bool HasMoreRef ()
	  {
	    return MoreRefList.Count > 0;
	  }

	  public bool HasActivityRef ()
    {
      return ActivityRefList.Count > 0;
    }

	  /// <summary>
	  /// A type belongs to at most one group; types in neither switch only change NewRemindDic.
	  /// </summary>
	  private void JudgeRef (QRemindParam param)
	  {
	    switch (param.type) 
		{
		case QRemindType.GUILD: 
		case QRemindType.TOTEM: 
		case QRemindType.BEAST: 
		case QRemindType.MAIL: 
		case QRemindType.SKILL: 
		case QRemindType.SHARE: 
		case QRemindType.SIGNET: 
        case QRemindType.POKEDEX_SHOW:
        case QRemindType.PLAYER_INFO:
		  Add2Ref(MoreRefList, param);
		  break ;
		}
	    switch (param.type) 
		{
		case QRemindType.WORLDBOSS: 
		case QRemindType.SLIME: 
		case QRemindType.REAL_PVP: 
		case QRemindType.ADVANCEDPVP: 
		case QRemindType.TREASURE_CAT: 
      case QRemindType.ANSWER_QUESTION:
        Add2Ref(ActivityRefList, param);
		  break ;
		}
	  }

	  /// <summary>
	  /// Adds the type when it turns new and removes it when it stops being new. For example, MAIL
	  /// true then false leaves the list as it was. A false for an absent type, or a true for a
	  /// present one, changes nothing.
	  /// </summary>
	  private void Add2Ref (List<QRemindType> refList, QRemindParam param)
	  {
	    if (refList.Contains (param.type))
		{
		  if (!param.hasNew) 
		  {
			refList.Remove (param.type);
		  }
		}
	    else if (param.hasNew) 
		{
		  refList.Add (param.type);
		}
	  }

	  [ExportToLua]
	  public bool IsRemindNew(int type)
	  {
	    if (NewRemindDic.ContainsKey((QRemindType)type))
	    {
	      return NewRemindDic[(QRemindType) type].hasNew;
	    }
	    return false;
	  }

	  [ExportToLua]
	  public void SetNewEventRemind(int type,bool hasNew)
	  {
	    UpdateRemind(new QRemindParam() { type = (QRemindType)type, hasNew = hasNew });
	  }

	public bool PlayerInfoRemindUpdate()
	{
		return QYEquipmentData.Instance.CheckHasNewOperation () || QYPlayerInfoData.Instance.IsShowTitleRemind ();
	}

    private void UpdatePokedex_Handler(object param)
    {
      // The event parameter must be a boxed bool; any other value makes the cast throw.
      UpdateRemind(new QRemindParam() { type = QRemindType.POKEDEX_SHOW, hasNew = (bool)param});
    }
    }
}
