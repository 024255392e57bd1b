using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// Mailbox screen controller: two tabs (unread, all) share one detail pane on the right. List
    /// cells are recycled by a QGridLoop, so a cell's transform is reused for different mails as
    /// the list scrolls, and the selection is tracked by index rather than by object.
    /// </summary>
    public class QMailUIController : QBaseController
    {
        #region Const
        /// <summary>
        /// Placeholders replaced in the mail text by UpdateMailContentByType. String.Replace is
        /// case-sensitive, so each token must match the configured text exactly.
        /// </summary>
        private const string WILDCARD_PLAYERNAME = "@playername";
        private const string WILDCARD_OTHER_PLAYERNAME = "@otherplayername";
        private const string WILDCARD_ATTACHMENT = "@attachment";
        private const string WILDCARD_SELL_ITEM = "@sellitem";
        private const string WILDCARD_PLAYER_RANK = "@playerrank";
        private const string GUILD_GUILD_NAME = "@guildname";
        private const string GUILD_RANK = "@guildrank";
        private const string GUILD_RANK_GOLD = "@guildRankgold";
        private const string RANKING = "@ranking";
        private const string PERCENT = "@percent";
        private const string TIME = "@time";
        private const string NUMBER = "@number";

        /// <summary>
        /// Both per-tab arrays below are sized by this. The tab objects are named "Tab_0"/"Tab_1"
        /// and "Content0"/"Content1", so the count must match the scene.
        /// </summary>
        private const int TAB_COUNT = 2;
        /// <summary>
        /// UIToggle group id shared by the two tab toggles. GetActiveToggle(TAB_GROUP) reads the
        /// current tab from it.
        /// </summary>
        private const int TAB_GROUP = 1;
        /// <summary>
        /// These values double as array indexes and as the trailing digit in the tab names.
        /// OnChange_Tab parses m_SelectListType from that digit.
        /// </summary>
        private const int LIST_TYPE_UNREAD = 0;
        private const int LIST_TYPE_ALL = 1;
        #endregion

        #region Private Field

        private Transform left;
        private Transform right;

        // 红点状态
        private Transform redPointUnread;
        private Transform redPointAll;
        private Color DefaultColor;

        // 未读邮件数为0时 绿色背景板 未读邮件个数
        private int unreadMailCount = 0;

        private UILabel unreadMailLabel;
        private UILabel allMailLabel;

        private UILabel m_Right_Title;                      // 邮件标题
        private UILabel m_Right_Date;                       // 邮件日期
        private UIImageButton m_Right_GetAttachment;        // 领取附件
        private UILabel m_Right_Content;                    // 邮件内容
        private Transform m_Right_Attachment;               // 附件
        private UIScrollView m_ContentScrollView;           // 邮件内容ScrollView
        private UIScrollBar m_ScrollBar;                    // 附件Scrollbar

        private Transform m_PrefabItem;                     // 邮件列表UI预设体
        private Transform m_PrefabAttachment;               // 附件列表ui预设体
        private int m_AttachmentWidth = 0;                  // 每个附件预设体的宽

        // 未读列表缓存
        private List<MailDto> m_UnreadList = null;

        // 已读、未读、全部列表记录
        private int m_SelectListType;

        // 全部附件合并后的名字
        private string m_AllAttachmentName;

        private QMailData data;

        private UILabel mailCountInfo;
        private List<QMailData.AttachmentStruct> m_AttachmentStructList;
        private UIToggle[] m_TabToggles = new UIToggle[TAB_COUNT];
        private Transform[] m_UIGrid = new Transform[TAB_COUNT];
        private UIScrollView[] m_ScrollView = new UIScrollView[TAB_COUNT];
        /// <summary>
        /// m_ListGroup is only ever created empty in PreInit and is never filled in the shown code.
        /// UpdateMailList_Handler tests m_ListGroupCount instead.
        /// </summary>
        private List<Transform>[] m_ListGroup = new List<Transform>[TAB_COUNT];
        private int[] m_ListGroupCount = new int[TAB_COUNT];
        /// <summary>
        /// "%1" is replaced with a count. InitUI prefixes the localized tab caption, so until
        /// InitUI runs only the bare "(n)" is shown.
        /// </summary>
        private string UnreadMailTemplate = "(%1)";
        private string AllMailTemplate = "(%1)";
        private List<Transform> m_AttachmentTrans = new List<Transform>();
        #endregion

        private QGridLoop unreadMialGridLoop;
        private QGridLoop allMailGridLoop;
        #region Init
        /// <summary>
        /// Ordering matters here. MailLoad_OK must be registered before GetMailListData, so the
        /// load reply cannot arrive unhandled. InitUI is deferred to that handler, not done here.
        /// </summary>
        protected override void PreInit()
        {
            m_ListGroupCount[LIST_TYPE_UNREAD] = 0;
            m_ListGroupCount[LIST_TYPE_ALL] = 0;
            m_ListGroup[LIST_TYPE_UNREAD] = new List<Transform>();
            m_ListGroup[LIST_TYPE_ALL] = new List<Transform>();

            data = QMailData.Instance;
            // Reset each time the screen opens, before requesting the mail list.
            data.isLoadNewMails = false;
            data.CreateInternalData();
            // Registered here instead of in RegisterEvent, but removed in UnregisterEvent along
            // with the others.
            QEventCenter.Instance.RegisterEvent(QEventType.MailLoad_OK, LateInitUI_Handler);
            data.internalData.GetMailListData();  // 获取玩家邮件数据
        }

        protected override void PostInit()
        {

        }


        /// <summary>
        /// Internal data is created in PreInit and released here, so it lives exactly as long as
        /// this screen.
        /// </summary>
        protected override void DoDestroy()
        {
            data.DestroyInternalData();
        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_MAIL_MARK_MAILS_READ, MarkMailsRead_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_MAIL_OPEN_ATTACHMENT, OpenAttachment_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.On_MailDataUpdated_ReadMailList, UpdateMailList_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.On_MailDataUpdated_UnreadMailInfo, UpdateUnreadMailState_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.On_MailDataUpdated_MailList, SetMailListUI);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_MAIL_MARK_MAILS_READ, MarkMailsRead_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_MAIL_OPEN_ATTACHMENT, OpenAttachment_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.On_MailDataUpdated_ReadMailList, UpdateMailList_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.On_MailDataUpdated_UnreadMailInfo, UpdateUnreadMailState_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.On_MailDataUpdated_MailList, SetMailListUI);
            QEventCenter.Instance.UnregisterEvent(QEventType.MailLoad_OK, LateInitUI_Handler);
        }

        /// <summary>
        /// Runs once per MailLoad_OK phase, so it can run twice (phase 1 and phase 2). Assigning
        /// onClick with "=" and overwriting labels is repeatable. EventDelegate.Add is told to skip
        /// a delegate that is already present, but it is still called again each time.
        /// </summary>
        private void InitUI()
        {
            Transform trans = transform.Find("Root/Panel");
            left = trans.Find("Left");
            right = trans.Find("Right");

            Transform btnClose = trans.Find("BtnClose");
            UIEventListener.Get(btnClose.gameObject).onClick = OnClick_BtnClose;

            var btnDeleteRead = left.Find("BtnDelete");
            redPointUnread = left.Find("Tab_0/State");
            redPointAll = left.Find("Tab_1/State");
            for (int i = 0; i < TAB_COUNT; i++)
            {
                Transform tab = left.Find("Tab_" + i);
                Transform content = left.Find("Content" + i);

                m_TabToggles[i] = tab.GetComponent<UIToggle>();
                // The toggle shows only the content panel of its own index. This depends on
                // "Tab_i" and "Content"+i pairing up by index.
                m_TabToggles[i].GetComponent<UIToggledObjects>().activate[0] = content.gameObject;

                m_UIGrid[i] = content.Find("List/Grid");
                m_ScrollView[i] = content.Find("List").GetComponent<UIScrollView>();

                EventDelegate.Add(m_TabToggles[i].onChange, OnChange_Tab);
                if (i == LIST_TYPE_UNREAD)
                {
                    unreadMialGridLoop = m_UIGrid[i].GetComponent<QGridLoop>();
                }
                else if (i == LIST_TYPE_ALL)
                {
                    allMailGridLoop = m_UIGrid[i].GetComponent<QGridLoop>();
                }
            }
            // 邮件列表预设 
            m_PrefabItem = left.Find("Prefab_Item");
            // The unread title colour is overridden later. This keeps the prefab's colour so read
            // mails can be restored to it.
            DefaultColor = m_PrefabItem.Find("Title").GetComponent<UILabel>().color;
            // The prefab is only a template for grid cells and must never show itself.
            m_PrefabItem.gameObject.SetActive(false);

            m_Right_Attachment = right.Find("Attachment");
            m_ScrollBar = m_Right_Attachment.Find("ScrollBar").GetComponent<UIScrollBar>();
            m_PrefabAttachment = m_Right_Attachment.Find("List/Icon");
            m_PrefabAttachment.gameObject.SetActive(false);
            // The border sprite's width is the spacing used to centre attachment icons
            // horizontally.
            m_AttachmentWidth = m_PrefabAttachment.Find("Border").GetComponent<UISprite>().width;

            // 右侧邮件内容
            m_Right_Title = right.Find("Title/Label").GetComponent<UILabel>();
            m_Right_Date = right.Find("Date/Label").GetComponent<UILabel>();
            m_Right_GetAttachment = m_Right_Attachment.Find("BtnGet").GetComponent<UIImageButton>();
            // The claim button starts disabled until a mail with attachments is shown.
            m_Right_GetAttachment.isEnabled = false;
            m_ContentScrollView = right.Find("Content/List").GetComponent<UIScrollView>();
            m_Right_Content = m_ContentScrollView.transform.Find("Table/Item").GetComponent<UILabel>();
            mailCountInfo = right.Find("Desc/Label").GetComponent<UILabel>();

            Transform t = left.Find("Tab_0/Animation/Count");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            t = left.Find("Tab_1/Animation/Count1");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            t = left.Find("Tab_1/Animation/Count2");
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
            UIEventListener.Get(btnDeleteRead.gameObject).onClick = OnClick_BtnDeleteReadMail;
            UIEventListener.Get(m_Right_GetAttachment.gameObject).onClick = OnClick_BtnGetAttachment;

            UnreadMailTemplate = QLanguage.GetLangCustom("Mail_UnRead_Page") + "(%1)";
            AllMailTemplate = QLanguage.GetLangCustom("Mail_AllMail_Page") + "(%1)";

            UILabel titleLabel = trans.Find("LabelTitle").GetComponent<UILabel>();
            titleLabel.text = QLanguage.GetLangWithSpace("Mail_Title", 1);

            UILabel deleteLabel = btnDeleteRead.Find("Label").GetComponent<UILabel>();
            deleteLabel.text = QLanguage.GetLangCustom("Mail_DeleteRead");

            unreadMailLabel = left.Find("Tab_0/Animation/Label").GetComponent<UILabel>();
            unreadMailLabel.text = String.Empty;
            allMailLabel = left.Find("Tab_1/Animation/Label").GetComponent<UILabel>();
            allMailLabel.text = String.Empty;

            UILabel getLabel = m_Right_GetAttachment.transform.Find("Label").GetComponent<UILabel>();
            getLabel.text = QLanguage.GetLangCustom("Common_Claim");
        }
        #endregion

        #region ShowMailList 邮件列表
        private bool m_Start = true;

        /// <summary>
        /// onChange fires for both the toggle being turned off and the one turned on. Only the
        /// turned-on tab proceeds.
        /// </summary>
        private void OnChange_Tab()
        {
            bool isActive = UIToggle.current.value;
            if (isActive)
            {
                // -1 matches no cell index, so no row keeps its highlight after a tab switch.
                selcetMailNum = -1;
                m_SelectListType = QCommon.GetIntFromStringEnding(UIToggle.GetActiveToggle(TAB_GROUP).gameObject.name);
                ShowMailList();

                // First activation only: auto-select the first unread mail. If there is none,
                // switch to the All tab and select its first mail. If there is no mail at all,
                // hide both red points.
                if (m_Start)
                {
                    m_Start = false;
                    if (m_ListGroupCount[0] != 0)
                    {
                        QGridLoop.CellInfo cell = unreadMialGridLoop.GetUsedCell(0);
                        if (cell != null)
                        {
                            UIToggle toggle = cell.transCell.gameObject.GetComponent<UIToggle>();
                            if (toggle != null)
                            {
                                toggle.value = true;
                            }
                            OnClick_BtnSelectMail(cell.transCell.gameObject);
                        }
                    }
                    else if (m_ListGroupCount[1] != 0)
                    {
                        // Setting this toggle fires OnChange_Tab again. m_Start is already false,
                        // so it does not recurse into this block.
                        m_TabToggles[1].value = true;
                        m_SelectListType = 1;
                        QGridLoop.CellInfo cell = allMailGridLoop.GetUsedCell(0);
                        if (cell != null)
                        {
                            UIToggle toggle = cell.transCell.gameObject.GetComponent<UIToggle>();
                            if (toggle != null)
                            {
                                toggle.value = true;
                            }
                            OnClick_BtnSelectMail(cell.transCell.gameObject);
                        }
                    }
                    else
                    {
                        redPointUnread.gameObject.SetActive(false);
                        redPointAll.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// 按邮件类型显示不同邮件， 未读 , 或者 全部
        private void ShowMailList()
        {
            // The notice text depends on mail count: under 30 gives Few, 30 to 98 gives Normal, 99
            // or more gives Full. 99 matches the "/99" cap shown on the All tab.
            if (data.m_MailList.Count < 30)    //少于30封
            {
                mailCountInfo.text = QLanguage.GetLangCustom("Mail_Num_Few");
            }
            else if (data.m_MailList.Count < 99)   //多于30 小于 99
            {
                mailCountInfo.text = QLanguage.GetLangCustom("Mail_Num_Normal");
            }
            else   //大于等于 99
            {
                mailCountInfo.text = QLanguage.GetLangCustom("Mail_Num_Full");
            }
            // The unread list is rebuilt on every refresh. Cells index into this cached list, so
            // it must be replaced before the grids are re-initialised below.
            m_UnreadList = data.internalData.GetUnreadMailList();

            unreadMailCount = m_UnreadList.Count;
            unreadMailLabel.text = UnreadMailTemplate.Replace("%1", m_UnreadList.Count.ToString());
            allMailLabel.text = AllMailTemplate.Replace("%1", data.m_MailList.Count.ToString() + "/99");

            // Unread first, then All. The unread call reads m_ListGroupCount[LIST_TYPE_ALL], which
            // at that point still holds the previous refresh's count.
            ShowMailList(0, m_UnreadList);
            ShowMailList(1, data.m_MailList);

            // Coroutines cannot start on an inactive GameObject, hence the hierarchy check.
            if (gameObject.activeInHierarchy)
                StartCoroutine(ResetScrollView(m_ScrollView[1]));
        }

        private void OnUnreadMailItemChange(QGridLoop.CellInfo cellInfo)
        {
            UpdateItem(cellInfo, m_UnreadList);
        }

        private void OnAllMailItemChange(QGridLoop.CellInfo cellInfo)
        {
            UpdateItem(cellInfo, data.m_MailList);

        }

        /// <summary>
        /// Called by the grid loop whenever a recycled cell is bound to a list index. The highlight
        /// is set before the bounds check, so a cell past the end still has its highlight cleared.
        /// </summary>
        private void UpdateItem(QGridLoop.CellInfo cellInfo, List<MailDto> mailList)
        {
            GameObject trans = cellInfo.transCell.gameObject;
            int index = cellInfo.index;
            if (selcetMailNum != index)
            {
                trans.transform.Find("HighLight").gameObject.SetActive(false);
            }
            else
            {
                trans.transform.Find("HighLight").gameObject.SetActive(true);
            }
            // The grid may ask for more cells than there are mails. Those cells keep their
            // previous content.
            if (index >= mailList.Count)
            {
                return;
            }
            MailDto dto = mailList[index];
            UISprite icon = trans.transform.Find("Icon").GetComponent<UISprite>();
            UILabel sender = trans.transform.Find("Sender").GetComponent<UILabel>();
            UILabel title = trans.transform.Find("Title").GetComponent<UILabel>();
            UISprite sprite = trans.transform.Find("Attachment").GetComponent<UISprite>();

            // 已读、未读图标
            if (dto.is_read)
            {
                icon.spriteName = "ele_01";
                title.color = DefaultColor;
            }
            else
            {
                icon.spriteName = "ele_02";
                // Fixed yellow for unread titles. MarkMailsRead_Handler restores DefaultColor.
                title.color = new Color(1f, 0.88235295f, 0.09803922f);
            }

            string titleStr, senderStr;
            data.internalData.GetMailBasicInfo(dto, out titleStr, out senderStr);

            sender.text = senderStr;
            title.text = titleStr;


            // 附件图标
            sprite.gameObject.SetActive(dto.has_attachment);

            // Reassigned on each rebind because cells are recycled between different mails.
            UIEventListener.Get(trans).onClick = OnClick_BtnSelectMail;
        }
        /// <summary>
        /// Shows or hides one tab's list and (re)initialises its grid loop with the mail count and
        /// 6 visible rows, using the item prefab.
        /// </summary>
        private void ShowMailList(int list_type, List<MailDto> mail_list)
        {
            m_ListGroupCount[list_type] = mail_list.Count;
            right.gameObject.SetActive(true);

            // With an empty list the list object is hidden and the grid is not re-initialised. If
            // the All list is empty too, the whole right pane is hidden.
            if (m_ListGroupCount[list_type] == 0)
            {
                left.Find("Content" + list_type + "/List").gameObject.SetActive(false);

                if (m_ListGroupCount[LIST_TYPE_ALL] == 0) //如果全部邮件为0，关闭整个右边
                {
                    right.gameObject.SetActive(false);
                }
                return;
            }
            left.Find("Content" + list_type + "/List").gameObject.SetActive(true);

            if (list_type == 0)
            {
                unreadMialGridLoop.SetDelegate(OnUnreadMailItemChange, null);
                unreadMialGridLoop.Init(mail_list.Count, 6, m_PrefabItem);
            }
            else if(list_type == 1)
            {
                allMailGridLoop.SetDelegate(OnAllMailItemChange, null);
                allMailGridLoop.Init(mail_list.Count, 6, m_PrefabItem);
            }

            // Runs for each non-empty list, so twice in a refresh where both have mails.
            data.CheckHaveUnreadMails();




        }

        /// <summary>
        /// Index of the highlighted cell. UpdateItem compares it with each cell's index, and -1
        /// means none.
        /// </summary>
        private int selcetMailNum = 0;
        /// <summary>
        /// 选中邮件
        /// </summary>
        /// <param name="obj"></param>
        private void OnClick_BtnSelectMail(GameObject obj)
        {
            // Kept so MarkMailsRead_Handler and OpenAttachment_Handler can update this row's icons
            // after the server replies.
            selectMail = obj.transform;
            //通过邮件名字获得选中邮件的序号
            selcetMailNum = int.Parse(selectMail.name);

            // The cell name's trailing number is the index into the current tab's list.
            // m_SelectListType must match the tab the cell came from.
            int index = QCommon.GetIntFromStringEnding(obj.name);
            switch (m_SelectListType)
            {
                case LIST_TYPE_UNREAD:
                {
                    if (m_UnreadList[index] != null)
                    {
                        data.internalData.m_SelectedMailDto = m_UnreadList[index];
                    }
                    else
                    {
                        return;
                    }
                }
                break;
                case LIST_TYPE_ALL:
                {
                    if (data.m_MailList[index] != null)
                    {
                        data.internalData.m_SelectedMailDto = data.m_MailList[index];
                    }
                    else
                    {
                        return;
                    }
                }
                break;
            }

            ShowMailDetails(data.internalData.m_SelectedMailDto);

            if (gameObject.activeInHierarchy)
                StartCoroutine(ResetScrollView(m_ContentScrollView));

            // The read request is only sent for unread mails. The row's visuals change in
            // MarkMailsRead_Handler, not here.
            if (!data.internalData.m_SelectedMailDto.is_read)
            {
                data.internalData.RequestMarkReadMails();
            }
        }
        /// <summary>
        /// 标记已读
        /// </summary>
        /// <param name="obj"></param>
        private void MarkMailsRead_Handler(System.Object obj)
        {
            if (unreadMailCount > 0)
            {
                unreadMailCount--;
            }
              unreadMailLabel.text= UnreadMailTemplate.Replace("%1", unreadMailCount.ToString());
            UISprite icon = selectMail.Find("Icon").GetComponent<UISprite>();
            icon.spriteName = "ele_01";
            UILabel title = selectMail.Find("Title").GetComponent<UILabel>();
            title.applyGradient = false;
            title.color = DefaultColor;
        }

        private void UpdateUnreadMailState_Handler(System.Object obj)
        {
            // The payload is a bool saying whether the All list still holds unread mails.
            bool hasUnReadInReadList = (bool)obj;

            redPointUnread.gameObject.SetActive(data.internalData.GetUnreadMailList().Count > 0);
            redPointAll.gameObject.SetActive(hasUnReadInReadList);

        }
        #endregion

        #region ShowMailDetails 邮件详细

        /// <summary>
        /// 根据"选中的邮件"来显示邮件详细信息
        /// </summary>
        /// <param name="dto"></param>
        private void ShowMailDetails(MailDto dto)
        {
            // 1. 显示附件
            // 销毁所有附件
            DestroyAllAttachment();
            m_AttachmentStructList = data.internalData.GetAttachment(dto);
            ShowMailAttachment();
            // 2. 显示邮件内容
            ShowMailContent(dto);

            if (dto.has_attachment)
            {
                m_Right_GetAttachment.isEnabled = true;
            }
            else
            {
                m_Right_GetAttachment.isEnabled = false;
                // Blacks out the icons of a mail without attachments. DestroyAllAttachment has
                // just cleared them, so this affects none here.
                BlackAttachIco();
            }
        }

        /// <summary>
        /// 邮件内容+标题
        /// </summary>
        /// <param name="dto"></param>
        private void ShowMailContent(MailDto dto)
        {
            // 邮件内容
            string title, sender;
            // GetMailBasicInfo returns the raw content text and gives the title and sender through
            // out parameters.
            string mailContent = data.internalData.GetMailBasicInfo(dto, out title, out sender);

            mailContent = UpdateMailContentByType(mailContent, dto);

            // 邮件标题
            m_Right_Title.text = "[" + sender + "] " + title;

            // 发件日期
            m_Right_Date.text = TransTicksToString(dto.sent_time);

            // 内容
            m_Right_Content.text = mailContent;
        }

        /// <summary>
        /// Formats a timestamp as year-month-day, then two spaces, then hour:minute. Only hour and
        /// minute are zero-padded. Example: 2 March at 9:05 gives "-3-2  09:05" after the year.
        /// </summary>
        private string TransTicksToString(int timeStamp)
        {
            DateTime time = QCommon.GetDateTimeByTimeStamp(timeStamp);
            string dateString = time.Year + "-" + time.Month + "-" + time.Day + string.Format("  {0:D2}", time.Hour) + ":" + string.Format("{0:D2}", time.Minute);
            return dateString;
        }

        /// <summary>
        /// 把信件详细内容显示出来
        /// </summary>
        /// <param name="srcContent"></param>
        /// <param name="dto"></param>
        /// <returns></returns>
        string UpdateMailContentByType(string srcContent, MailDto dto)
        {
            string finalContent = srcContent;
            string body = dto.body;
            switch (dto.type)
            {
                case MailDto.MailType.ActivityMailType_SellChangeToGoing: //拍卖行出价竞争失败
                    {
                        if (!string.IsNullOrEmpty(body))
                        {
                            int cfgId = 0;
                            // If TryParse fails, cfgId stays 0 and the placeholder is left
                            // unreplaced.
                            int.TryParse(body, out cfgId);
                            if (cfgId > 0)
                            {
                                QGoodsIconParamStruct goodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfgId, null);
                                finalContent = finalContent.Replace(WILDCARD_SELL_ITEM, goodsIconParam.Name);
                            }
                        }
                    }
                    break;
                case MailDto.MailType.ActivityMailType_ChampionshipRankReward: //诸神黄昏排名奖励
                    {
                        finalContent = finalContent.Replace(WILDCARD_PLAYER_RANK, body);
                    }
                    break;
                case MailDto.MailType.ActivityMailType_AdvancePvpGuildRankReward: //宗门战奖励
                    {
                        //body 传递的是排名
                        finalContent = finalContent.Replace(GUILD_GUILD_NAME, QYPlayerInfoData.Instance.PlayerInfo.public_info.guild_name);

                        // int.Parse throws on a body that is not a number. Rank-dependent
                        // placeholders are only filled when a config exists for that rank.
                        int num = int.Parse(body);
                        AdvancePvpGuildRewardCfg cfg = CfgManager.GetConfigById<AdvancePvpGuildRewardCfg>(num, true);
                        if (null != cfg)
                        {
                            finalContent = finalContent.Replace(GUILD_RANK_GOLD, cfg.Reward.ToString());
                            finalContent = finalContent.Replace(GUILD_RANK, body);
                        }
                        
                    }
                    break;
                case MailDto.MailType.ActivityMailType_MailMessageForKickPersonFromGuild:     // 被踢出公会           
                case MailDto.MailType.ActivityMailType_MailMessageForAgreeJoinGuild: // 入会被允许
                case MailDto.MailType.ActivityMailType_MailMessageForRefuseJoinGuild: //公会拒绝申请
                    {
                        //body 传递的是公会名称
                        finalContent = finalContent.Replace(GUILD_GUILD_NAME, body);

                    }
                    break;
                case MailDto.MailType.KingOfCoinsReward:
                    // The body is "ranking,percent". Example: "3,15" replaces @ranking with 3 and
                    // @percent with 15.
                    string[] ss = body.Split(',');
                    finalContent = finalContent.Replace(RANKING, ss[0]);
                    finalContent = finalContent.Replace(PERCENT, ss[1]);
                    break;

                case MailDto.MailType.ActivityMailType_MailMessageForGuildBossPunish://公会Boss 惩罚
                    {
                        finalContent = finalContent.Replace("%1", body);
                    }
                    break;
                case MailDto.MailType.ActivityMailType_SellOutTimeGetBack: //玩家在拍出时间内没有竞价成功，物品返还
                    {
                        //v1.1 增加返还物品的名字提示玩家。
                        var data = body.Split(',');
                        QGoodsIconParamStruct goodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(int.Parse(data[0]), null);
                        finalContent = finalContent.Replace(WILDCARD_SELL_ITEM, goodsIconParam.Name);

                        finalContent = finalContent.Replace(PERCENT, data[1]);//返还的百分比
                        
                    }
                    break;
                case MailDto.MailType.ActivityMailType_ClubCityConqueror://资源大争夺-征服者邮件
                    {
                        // The body is "otherPlayerName,time".
                        var data = body.Split(',');
                        finalContent = finalContent.Replace(WILDCARD_OTHER_PLAYERNAME, data[0]);
                        finalContent = finalContent.Replace(TIME, data[1]);
                    }                    
                    break;

                case MailDto.MailType.ActivityMailType_SkyCityDeath:
                case MailDto.MailType.ActivityMailType_SkyCityStay:
                case MailDto.MailType.ActivityMailType_SkyCityKill:
                case MailDto.MailType.ActivityMailType_PersonalWildBossDeath:
                case MailDto.MailType.ActivityMailType_PersonalWildBossKill:
                case MailDto.MailType.ActivityMailType_WorldBossDeath:
                    finalContent = finalContent.Replace(WILDCARD_OTHER_PLAYERNAME, body);
                    break;
                case MailDto.MailType.ActivityMailType_BeShowOff:
                    finalContent = finalContent.Replace(NUMBER, dto.body);
                    break;

                default:
                    break;
            }
            //替换通用通配符
            finalContent = finalContent.Replace(WILDCARD_PLAYERNAME, QYPlayerInfoData.Instance.Name);
            // m_AllAttachmentName is only reset when a mail has attachments. For a mail with none,
            // it still holds the previous mail's names.
            finalContent = finalContent.Replace(WILDCARD_ATTACHMENT, m_AllAttachmentName);
            return finalContent;
        }

        /// <summary>
        /// 显示附件
        /// </summary>
        private void ShowMailAttachment()
        {
            // m_ScrollBar is reset only after the null check, and the mail name is reset only
            // after the zero-count check.
            if (null == m_AttachmentStructList)
            {
                QDebug.Log(DEBUG_LEVEL.WARNING, "Warning! m_AttachmentStructList = null  !!!!!!!!!!!!!!!!", false);
                return;
            }
            // Resets the attachment scroll bar for each newly shown mail.
            m_ScrollBar.value = 0.5f;

            int attachmentNum = m_AttachmentStructList.Count;
            if (attachmentNum == 0)
            {
                return;
            }

            // 返还附件合并之后的名字
            m_AllAttachmentName = string.Empty;

            Vector3 firstPos = m_PrefabAttachment.localPosition;
            const int maxRow = 5;

            Vector3[] alignCenterPositionArray = null;

            // 计算每个附件的位置信息
            alignCenterPositionArray = QCommon.GetAlignCenterPos_Horizontal(firstPos, attachmentNum, m_AttachmentWidth, maxRow);

            for (int i = 0; i < attachmentNum; i++)
            {
                QMailData.AttachmentStruct attach_struct = m_AttachmentStructList[i];
                int cfg_id = 0;
                int count = 0;

                #region 获得物品配置id与数量
                if(attach_struct.attachmentType == QMailData.AttachmentType.Pet)
                {
                    PetDto pet_dto = (PetDto)attach_struct.obj;
                    cfg_id = pet_dto.cfg_id;
                    count = 1;
                }
                else if (attach_struct.attachmentType == QMailData.AttachmentType.Spirit)
                {
                    PetSpiritDto pet_spirit = (PetSpiritDto)attach_struct.obj;
                    cfg_id = pet_spirit.cfg_id;
                    count = 1;
                }
                else if (attach_struct.attachmentType == QMailData.AttachmentType.Signet)
                {
                    SignetDto signet = (SignetDto)attach_struct.obj;
                    cfg_id = signet.cfgId;
                    count = 1;
                }
                else if (attach_struct.attachmentType == QMailData.AttachmentType.Item)
                {
                    ItemDto itemDto = (ItemDto)attach_struct.obj;
                    cfg_id = itemDto.cfg_id;
                    count = itemDto.count;
                }
                #endregion
                // Entries that resolve to no config id or a zero count are skipped. The index i is
                // still used for name and position, so a skipped slot leaves a gap.
                if (cfg_id == 0 || count == 0) continue;

                QGoodsIconParamStruct goodsIconParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(cfg_id, attach_struct.obj);

                Transform trans = ((GameObject)Instantiate(m_PrefabAttachment.gameObject)).transform;
                trans.gameObject.SetActive(true);
                // The suffix is the index into m_AttachmentStructList. OnClickTips_BtnAttachment
                // parses it back.
                trans.name = "Item_" + i;
                trans.parent = m_PrefabAttachment.parent;
                // 使用 LocalPosition 代替 局部SetPosition 提升运行效率
                trans.localPosition = alignCenterPositionArray[i];
                trans.localScale = Vector3.one;

                // 生成所有附件的合并后的总名字
                m_AllAttachmentName += goodsIconParam.Name;
                // The separator goes between names. It depends on the raw index, not on whether
                // later entries are skipped.
                if (i < attachmentNum - 1)
                {
                    m_AllAttachmentName += QLanguage.GetLangCustom("Common_SlightPause");
                }
                // 物品图标，数量，Quality设置
                QCommon.SetCommonItemSprite(trans, goodsIconParam, count, false);

                m_AttachmentTrans.Add(trans);

                // 附件点击 Tips
                UIEventListener.Get(trans.gameObject).onClick = OnClickTips_BtnAttachment;
            }
        }

        private void DestroyAllAttachment()
        {
            // 销毁所有附件
            for (int i = 0; i < m_AttachmentTrans.Count; i++)
            {
                Destroy(m_AttachmentTrans[i].gameObject);
            }
            m_AttachmentTrans.Clear();
        }
        #endregion

        #region 按钮
        /// <summary>
        /// 删除已读邮件
        /// </summary>
        /// <param name="obj"></param>
        private void OnClick_BtnDeleteReadMail(GameObject obj)
        {
            m_UnreadList = data.internalData.GetUnreadMailList();
            // If every mail is unread there is nothing to delete, so a tip is shown instead of the
            // confirmation.
            if (data.m_MailList.Count == m_UnreadList.Count)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Main_No_Read_Mail"), 3, 1);
            }
            else
            {
                string tips = QLanguage.GetLangCustom("Main_Delete_All_Read_Mail_Ask");

                List<string> titleList = new List<string>()
                    {
                        QLanguage.GetLangCustom("Common_Cancel"),
                        QLanguage.GetLangCustom("Common_OK")
                    };
                // The callbacks pair by position with titleList: Cancel does nothing, OK sends the
                // delete request.
                List<QCommonPopupUIController.Callback> callbackList = new List<QCommonPopupUIController.Callback>()
                    {
                        null,
                        data.internalData.RequestDeleteReadMail
                    };
                QCommon.CreateCommonPopup(tips, titleList, callbackList);

            }
        }

        /// <summary>
        /// 领取附件
        /// </summary>
        /// <param name="obj"></param>
        private void OnClick_BtnGetAttachment(GameObject obj)
        {
            #region 领取前的背包提示

            // A mail carrying a pet checks the pet limit only. Any other mail checks the item
            // bags.
            if (data.internalData.m_SelectedMailDto.pet!=null)
            {

                if (QPetData.Instance.IsPetCountMax())
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Pet_Bag_siFull"), 3, 1);
                    return;
                }

            }
            else if (QYBagData.Instance.IsAnyBagFull())
            {
                QCommon.CreateBagFullTipsUI();
                return;
            }
            #endregion
            // The result arrives as OpenAttachment, handled by OpenAttachment_Handler.
            data.internalData.RequestOpenAttachment(false);
        }

        /// <summary>
        /// 更新邮件列表
        /// </summary>
        /// <param name="obj"></param>
        private void UpdateMailList_Handler(System.Object obj)
        {
            // 邮件数据有变更,请求新的邮件信息
            QMailData.Instance.RequestMailInfo();

            ShowMailList();

            if (m_SelectListType == LIST_TYPE_UNREAD)
            {
                if (m_ListGroupCount[0] > 0 && unreadMialGridLoop.GetUsedCell(0) != null)
                {
                    unreadMialGridLoop.GetUsedCell(0).transCell.gameObject.GetComponent<UIToggle>().value = true;
                    OnClick_BtnSelectMail(unreadMialGridLoop.GetUsedCell(0).transCell.gameObject);
                }
            }
            else if (m_SelectListType == LIST_TYPE_ALL)
            {
                if (m_ListGroupCount[1] > 0 && allMailGridLoop.GetUsedCell(0) != null)
                {
                    m_TabToggles[1].value = true;
                    m_SelectListType = LIST_TYPE_ALL;
                    allMailGridLoop.GetUsedCell(0).transCell.gameObject.GetComponent<UIToggle>().value = true;
                    OnClick_BtnSelectMail(allMailGridLoop.GetUsedCell(0).transCell.gameObject);
                }
            }
        }


        /// <summary>
        /// 领取附件
        /// </summary>
        /// <param name="obj"></param>
        private void OpenAttachment_Handler(System.Object obj)
        {
            // Claimed attachments are blacked out and the claim button is disabled, so the same
            // mail cannot be claimed again.
            BlackAttachIco();
            m_Right_GetAttachment.isEnabled = false;
            int index = -1;
            List<MailDto> mail_list = data.m_MailList;
            for (int i = 0; i < mail_list.Count; i++)
            {
                MailDto dto = mail_list[i];
                if (data.internalData.m_SelectedMailDto.id == dto.id)
                {
                    index = i;
                    break;
                }
            }
            int unreadIndex = -1;
            for (int i = 0; i < m_UnreadList.Count; i++)
            {
                MailDto dto = m_UnreadList[i];
                if (data.internalData.m_SelectedMailDto.id == dto.id)
                {
                    unreadIndex = i;
                    break;
                }
            }
            // Both lookups only decide whether to hide the attachment marker on the remembered row
            // selectMail.
            if (unreadIndex >= 0)
            {
                selectMail.Find("Attachment").gameObject.SetActive(false);
            }
            if (index >= 0)
            {
                selectMail.Find("Attachment").gameObject.SetActive(false);
            }
        }


        // 附件全黑
        private void BlackAttachIco()
        {
            for (int i = 0; i < m_AttachmentTrans.Count; i++)
            {
                UISprite goodsIconSprite = m_AttachmentTrans[i].GetComponent<UISprite>();
                UISprite borderIconSprite = m_AttachmentTrans[i].Find("Border").GetComponent<UISprite>();
                goodsIconSprite.color = Color.black;
                borderIconSprite.color = Color.black;
            }
        }

        private void OnClickTips_BtnAttachment(GameObject obj)
        {
            int attachmentIndex = QCommon.GetIntFromStringEnding(obj.name);

            // The index comes from the "Item_" name suffix. It refers to the list of the mail
            // currently shown.
            if (QMailData.AttachmentType.Pet == m_AttachmentStructList[attachmentIndex].attachmentType)
            {
                PetDto petDto = (PetDto)m_AttachmentStructList[attachmentIndex].obj;
                QPetInfoTipsUIController.CreatePetTipsUi(petDto, OwnerType.Else, true);
            }
            else if (QMailData.AttachmentType.Spirit == m_AttachmentStructList[attachmentIndex].attachmentType)
            {
                PetSpiritDto petSpiritDto = (PetSpiritDto)m_AttachmentStructList[attachmentIndex].obj;
                QUIManager.Instance.CreateCommonGoodsTips(petSpiritDto.cfg_id, false);
            }
            else if (QMailData.AttachmentType.Signet == m_AttachmentStructList[attachmentIndex].attachmentType)
            {
                SignetDto signetDto = (SignetDto)m_AttachmentStructList[attachmentIndex].obj;
                QUIManager.Instance.CreateCommonGoodsTips(signetDto.cfgId, false, signetDto);
            }
            else if (QMailData.AttachmentType.Item == m_AttachmentStructList[attachmentIndex].attachmentType)
            {
                ItemDto itemDto = (ItemDto)m_AttachmentStructList[attachmentIndex].obj;
                QUIManager.Instance.CreateCommonGoodsTips(itemDto.cfg_id, false);
            }
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName(EStartManagerUI.UI_Mail);
        }

        #endregion

        #region 打开邮件界面
        private Transform selectMail = null;

        /// <summary>
        /// Full redraw whenever the mail list data changes.
        /// </summary>
        private void SetMailListUI(System.Object param) //收到邮件清单，打开邮箱界面
        {
            ShowMailList();//界面刷新。
        }
        /// <summary>
        /// 请求完服务器邮件信息后的处理
        /// </summary>
        /// <param name="param"></param>
        private void LateInitUI_Handler(System.Object param)
        {
            int phase = (int)param;
            switch (phase)
            {

                case 1:
                    // 界面组件引用获取
                    InitUI();
                    break;
                case 2:
                    //界面组件引用获取
                    InitUI();
                    m_ListGroupCount[LIST_TYPE_UNREAD] = data.internalData.GetUnreadMailList().Count;
                    m_ListGroupCount[LIST_TYPE_ALL] = data.m_MailList.Count;

                    if (m_Start)
                    {
                        if (m_ListGroupCount[0] == 0)
                        {
                            if (m_ListGroupCount[1] != 0)
                            {
                                // Turning this toggle on fires OnChange_Tab with m_Start still
                                // true, so the first-open selection runs there as well as below.
                                m_TabToggles[1].value = true;
                            }
                            else    //都为0..设定未读红点和全部显示红点都为不显示
                            {
                                redPointUnread.gameObject.SetActive(false);
                                redPointAll.gameObject.SetActive(false);

                            }

                        }
                    }

                    // 根据当前邮件显示界面列表
                    ShowMailList();

                    if (unreadMialGridLoop != null)
                    {
                        // 默认选择第一封未读邮件
                        QGridLoop.CellInfo cell = unreadMialGridLoop.GetUsedCell(0);
                        if (cell != null)
                        {
                            UIToggle toggle = cell.transCell.gameObject.GetComponent<UIToggle>();
                            if (toggle != null)
                            {
                                toggle.value = true;
                            }
                            OnClick_BtnSelectMail(cell.transCell.gameObject);
                        }
                    }
                    break;
            }
        }



        #endregion
    }
}
