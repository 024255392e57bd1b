/*
 * Keeps the client's cache of mail headers in the singleton QMailData and exchanges mail requests
 * with the server. A timer set up in DoInit periodically asks for the mail count and newest id.
 * GetMailListData in InternalData then pulls the list in batches of 33, each starting after the
 * newest id held locally, and each response chains the next request until the computed section
 * count is reached. Every response merges into m_MailList, which is kept sorted with unread mail
 * first and newest first, and refreshes the mail remind flag. InternalData is a reference-counted
 * helper that owns the read, delete and attachment requests and works on the outer list through
 * Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ProtoBuf;

namespace MELVERIX
{
    public class QMailData : QBaseData
    {
        /// <summary>
        /// Number of item and count column pairs a MailCfg row offers; GetMailAttachmentInCsv fills
        /// exactly this many slots.
        /// </summary>
        const int ATTACHMENT_MAX_COUNT_IN_CSV = 5;
        /// <summary>
        /// Batch size of every mail list request, and also the divisor GetMailListData uses to work
        /// out how many batches remain.
        /// </summary>
        const int onceRequestNum = 33;
        /// <summary>
        /// How many chained batch requests GetMailListResponse_Handler may issue; it starts at 3
        /// and GetMailListData recomputes it before each fresh load.
        /// </summary>
        int sectionNum = 3;

        /// <summary>
        /// One attachment entry: obj holds the payload (an ItemDto, or the mail's pet, spirit or
        /// signet object) and attachmentType says which. Item entries are built without setting the
        /// type, so they keep the default Item.
        /// </summary>
        public struct AttachmentStruct//附件结构
        {
            public AttachmentType attachmentType;
            public object obj;
        }

        public enum AttachmentType
        {
            Item,
            Pet,
            Spirit,
            Signet,
        }

        private static QMailData instance;
        /// <summary>
        /// The reference is readonly but the contents change in place: this class and InternalData
        /// both add, sort, remove and flag entries.
        /// </summary>
        public readonly List<MailDto> m_MailList = new List<MailDto>();//记录邮件信息
        /// <summary>
        /// Id of the most recent mail appended by AddToMailList, and 0 when nothing is loaded
        /// (ClearMailList resets it). It is where the next batch starts and what serverLastId is
        /// compared against.
        /// </summary>
        private int m_MailLastId;
        private int m_RequestNewMailSecond;

        /// <summary>
        /// When false, the next list response skips the UI events and further batches, fires
        /// MailLoad_OK with 2 and sets this back to true. GetMailListData does the same with 1 when
        /// nothing needs fetching.
        /// </summary>
        public bool isLoadNewMails =true;
        public InternalData internalData;

        /// <summary>
        /// Mail count from the latest count response; GetMailListData subtracts the local count
        /// from it to size the batch run.
        /// </summary>
        public int totalMailCount;

        /// <summary>
        /// Newest mail id the server reported; when it equals m_MailLastId, the local list counts
        /// as up to date.
        /// </summary>
        private int serverLastId;
        /// <summary>
        /// Batch requests sent since GetMailListData last reset it; the first request of a run is
        /// not counted.
        /// </summary>
        private int sectionReqeust;

        public QMailData()
        {

        }

        public static QMailData Instance
        {
            // Built lazily on first access; the static Destroy nulls it, so the next access
            // creates a fresh instance.
            get { return instance ?? (instance = new QMailData()); }
        }

        protected override void DoInit()
        {
            // The polling interval comes from Para1 of a MiscCfg entry; int.Parse throws if that
            // text is not an integer.
            MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(220003, false);
            m_RequestNewMailSecond = int.Parse(miscCfg.Para1);
            
            ClearMailList();

            // Registers the periodic count poll under QMaliData_RequestMailInfo, the event type
            // Cleanup removes.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.QMaliData_RequestMailInfo, new QEventCenter.Event_Handler(RequestMailInfo), null, m_RequestNewMailSecond, -1);
        }
        public override void Cleanup()
        {
            // Polling stops before the helper is dropped, so no further count requests go out from
            // the timer.
            QEventCenter.Instance.RemoveTimerEvent(QEventType.QMaliData_RequestMailInfo);

            if (internalData != null)
            {
                internalData.Destroy();
                internalData = null;
            }
        }
        /// <summary>
        /// Hides the base Destroy: it unregisters the three outer handlers, runs Cleanup, then
        /// drops the singleton so Instance builds a new one next time.
        /// </summary>
        new public static void Destroy()
        {
            if (instance != null)
            {
                instance.UnregisterMsgHandler();
                instance.Cleanup();
                
                instance = null;
            }
        }
        protected override void RegisterMsgHandler()
        {
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_MAIL_NUM, new QMessageService.Message_Handler(this.GetMailNumResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_MAIL_LIST, new QMessageService.Message_Handler(this.GetMailListResponse_Handler));
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_DELETE_USELESS_MAIL, new QMessageService.Message_Handler(this.DeleteUselessMail_Handler));
        }
        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_MAIL_NUM, new QMessageService.Message_Handler(this.GetMailNumResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_MAIL_LIST, new QMessageService.Message_Handler(this.GetMailListResponse_Handler));
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_DELETE_USELESS_MAIL, new QMessageService.Message_Handler(this.DeleteUselessMail_Handler));
        }

        /// <summary>
        /// Each user of InternalData calls this once and pairs it with DestroyInternalData. If a
        /// delayed destroy is pending, removing its timer cancels it, so the existing helper and
        /// its handlers are reused. Example: the count drops from 1 to 0 and a destroy is
        /// scheduled; a create within the delay removes the timer and brings the count back to 1.
        /// </summary>
        public void CreateInternalData()
        {
            if (internalData == null)
            {
                internalData = new InternalData();
            }
            else
            {
                QEventCenter.Instance.RemoveTimerEvent(QEventType.QMail_Destory);
            }
            internalData.ReferenceCount++;
        }
        public void DestroyInternalData()
        {
            if (internalData != null)
            {
                internalData.ReferenceCount--;
                if (internalData.ReferenceCount <= 0)
                {
                    // Destruction is deferred by a one-shot timer with delay 8, and
                    // CreateInternalData during that window removes the timer. The lambda reads
                    // the field only when it fires.
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.QMail_Destory, delegate
                    {
                        internalData.Destroy();
                        internalData = null;
                    }, null, 8f, 1);
                }
            }
        }


        /// <summary>
        /// 请求未读邮件
        /// </summary> 
        public void RequestMailInfo()
        {
            var req = new GetMailNumRequest();

            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_MAIL_NUM, req);
        }
        /// <summary>
        /// Timer callback shape; the parameter is ignored.
        /// </summary>
        void RequestMailInfo(object param)
        {
            RequestMailInfo();
        }
        void GetMailNumResponse_Handler(QProtoMessage msg)
        {
            var res = (GetMailNumResponse)msg.Msg;
            // The unread-info event fires only when the count changes and passes whether it
            // reached 99 or more. For example, 98 to 99 sends true, while 99 to 99 sends nothing.
            if (res.num != totalMailCount)
            {
                QEventCenter.Instance.SendEvent(QEventType.On_MailDataUpdated_UnreadMailInfo,res.num >= 99 ? true : false);
            }

            totalMailCount = res.num;
            serverLastId = res.last_id;

            // Runs with the serverLastId just stored.
            CheckHaveNewMails(serverLastId,m_MailLastId);
        }

        /// <summary>
        /// 分批请求邮件数据
        /// </summary>
        public void SectionRequest()
        {
            // Starts after the newest mail already held, so each batch continues from the previous
            // one.
            RequestMailListInfo(m_MailLastId, onceRequestNum);
            sectionReqeust++;
        }
        /// <summary>
        /// 请求邮件info  EMsgId_MailListRequest
        /// </summary>
        void RequestMailListInfo(int localLastId,int num)
        {
            var req = new GetMailListRequest();
            req.last_id = localLastId;
            req.num = num;
            QMessageService.Instance.SendLogicMsg((UInt16)MsgIdEnum.MSG_GET_MAIL_LIST,req);
        }
        /// <summary>
        /// Mails already present are skipped via List.Contains. m_MailLastId ends as the id of the
        /// last mail appended in response order, so a response made only of duplicates leaves it
        /// unchanged.
        /// </summary>
        void AddToMailList(List<MailDto> new_list)//将新邮件添加进邮件列表
        {
            for (int i = 0; i < new_list.Count; i++)
            {
                if (!m_MailList.Contains(new_list[i]))
                {
                    m_MailList.Add(new_list[i]);
                    m_MailLastId = new_list[i].id;
                }
            }
            SortAllMailList();

            if (isLoadNewMails)
            {
                QEventCenter.Instance.SendEvent(QEventType.On_MailDataUpdated_ReadMailList);
                CheckHaveUnreadMails();
            }

        }
        void SortAllMailList()//按未读和时间排序已收到的邮件
        {
            // Unread (0) sorts before read (1); within the same read state, the larger sent_time
            // comes first. Example: unread t=5, unread t=9 and read t=10 sort as t=9, t=5, t=10.
            m_MailList.Sort((dto1, dto2) =>
            {
                int read1 = dto1.is_read? 1:0;
                int read2 = dto2.is_read ? 1 : 0;
                if (read1 == read2)
                {
                    return dto1.sent_time < dto2.sent_time ? 1 : dto1.sent_time == dto2.sent_time ? 0 : -1;
                }
                else
                {
                    return read1 > read2 ? 1 : -1;
                }
            });
        }

        public void CheckHaveUnreadMails()
        {
            // A mail is markable when it is unread or still holds an attachment.
            bool isMail = HaveMarkableMail();
            if (isLoadNewMails)
            {
                // The UI event is sent only during normal loading; the remind manager is updated
                // in every case.
                QEventCenter.Instance.SendEvent(QEventType.QMail_MailRemindMethod, isMail);
            }
            
            QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.MAIL, hasNew = isMail });
        }

        /// <summary>
        /// 判断是否有新的未读邮件
        /// </summary>
        /// <param name="serverLastId1"></param>
        /// <param name="lcoalLastId1"></param>
        void CheckHaveNewMails(int serverLastId1 , int lcoalLastId1)
        {
            // A local id of 0 means no list has been loaded, so the mismatch is ignored. Otherwise
            // any difference sets the mail remind without fetching anything. This check only ever
            // sets the remind, never clears it.
            if (serverLastId1 != lcoalLastId1 && lcoalLastId1 !=0)
            {
                QNewEventRemindManager.Instance.UpdateRemind(new QRemindParam() { type = QRemindType.MAIL, hasNew = true });
            }
        }
        void GetMailListResponse_Handler(QProtoMessage msg)
        {
            var res = (GetMailListResponse)msg.Msg;
            // AddToMailList already sorts and, when isLoadNewMails is true, raises the read-list
            // event and the unread check.
            AddToMailList(res.mail);
            
            if (isLoadNewMails)
            {
                CheckHaveUnreadMails();
            }
            // Chain step: each response sends the next batch until sectionReqeust reaches
            // sectionNum. Trace with sectionNum 4: the first request is uncounted, responses 1 to
            // 4 each send one more (counter 0 to 4), and response 5 stops, giving five requests of
            // up to 33 mails.
            if (isLoadNewMails && sectionReqeust < sectionNum)
            {
                SectionRequest();
            }

            if (isLoadNewMails)
            {
                QEventCenter.Instance.SendEvent(QEventType.On_MailDataUpdated_MailList);
            }

            // Because the earlier blocks are all skipped while the flag is false, such a response
            // produces only MailLoad_OK(2) and then re-enables the flag for later responses.
            if (!isLoadNewMails)
            {
                QEventCenter.Instance.SendEvent(QEventType.MailLoad_OK, 2);
                isLoadNewMails = true;
            }

           
        }

        
       
        /// <summary>
        /// Resetting m_MailLastId to 0 makes the next GetMailListData fetch from the start and
        /// keeps CheckHaveNewMails quiet until a list is loaded again.
        /// </summary>
        void ClearMailList()
        {
            m_MailLastId = 0;
            m_MailList.Clear();
        }

        /// <summary>
        /// 判断是否有可标记已读的邮件
        /// </summary>
        /// <returns></returns>
        bool HaveMarkableMail()
        {
            // Stops at the first unread or attachment-bearing mail; an empty list returns false.
            bool ret = false;
            for (int i = 0; i < m_MailList.Count; i++)
            {
                MailDto dto = m_MailList[i];
                if (!dto.is_read || dto.has_attachment)
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        void DeleteUselessMail_Handler(QProtoMessage msg)
        {
            var res = (DeleteUselessMailPush)msg.Msg;
            // Only the first mail per pushed id is removed. The break ends the inner foreach right
            // after Remove, so the modified list is not enumerated further. Ids not found are
            // ignored.
            foreach (var item in res.mail_id)
            {
                foreach (var mailListDto in m_MailList)
                {
                    if (mailListDto.id == item)
                    {
                        m_MailList.Remove(mailListDto);
                        break;
                    }
                }
            }
            // A fresh count request brings totals and remind state in line with the deletion.
            RequestMailInfo();
        }

        /// <summary>
        /// Helper whose handlers are registered by its constructor and unregistered only by
        /// Destroy. Every piece of mail state it changes lives on the outer singleton, reached
        /// through Instance.
        /// </summary>
        public class InternalData
        {
            public int ReferenceCount;
            /// <summary>
            /// The mail the UI has selected. The single-mail attachment request, the mark-read
            /// request and the mark-read response all read it.
            /// </summary>
            public MailDto m_SelectedMailDto;
            // The mails the last open-attachment request named; its answer names none.
            List<int> m_OpenAttachmentMailIds = new List<int>();

            public InternalData()
            {
                RegisterMsgHandler();
            }

            void RegisterMsgHandler()
            {
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_DELETE_READ_MAILS, new QMessageService.Message_Handler(this.DeleteReadMailsResponse_Handler));
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_MARK_MAILS_READ, new QMessageService.Message_Handler(this.MarkReadMailsResponse_Handler));
                QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_OPEN_ATTACHMENT, new QMessageService.Message_Handler(this.OpenAttachmentResponse_Handler));
            }

            void UnregisterMsgHandler()
            {
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_DELETE_READ_MAILS, new QMessageService.Message_Handler(this.DeleteReadMailsResponse_Handler));
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_MARK_MAILS_READ, new QMessageService.Message_Handler(this.MarkReadMailsResponse_Handler));
                QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_OPEN_ATTACHMENT, new QMessageService.Message_Handler(this.OpenAttachmentResponse_Handler));
            }

            public void Destroy()
            {
                UnregisterMsgHandler();
            }

            /// <summary>
            /// 获取邮件列表数据
            /// </summary>
            public void GetMailListData()
            {
                // A new load run starts its batch counter at zero.
                Instance.sectionReqeust = 0;

                if (Instance.m_MailLastId != Instance.serverLastId)
                {
                    // Remaining batches: a total of 100 with 10 local mails gives 90/33 = 2, plus
                    // 1 = 3, then 4 after the increment before the first request. With 40 local
                    // mails and a total of 0, integer division gives -1, plus 1 = 0, so nothing is
                    // requested.
                    Instance.sectionNum = (Instance.totalMailCount - Instance.m_MailList.Count) / onceRequestNum + 1;
                    if (Instance.sectionNum > 0)
                    {
                        Instance.sectionNum++;
                        Instance.RequestMailListInfo(Instance.m_MailLastId, onceRequestNum);
                    }  
                }
                else
                {
                    // Already up to date, so only a pending load completion is reported, with 1.
                    if (!QMailData.instance.isLoadNewMails)
                    {
                        QEventCenter.Instance.SendEvent(QEventType.MailLoad_OK, 1);
                        QMailData.instance.isLoadNewMails = true;
                    }
                }
            }

            /// <summary>
            /// 请求删除已读邮件
            /// </summary>
            public void RequestDeleteReadMail()
            {
                // The request carries no ids.
                var req = new DeleteReadMailsRequest();
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_DELETE_READ_MAILS, req);
            }

            void DeleteReadMailsResponse_Handler(QProtoMessage msg)
            {
                DeleteReadMails();
            }

            /// <summary>
            /// 删除已读邮件 , 打开所有的已读邮件
            /// </summary>
            void DeleteReadMails()
            {
                // Matches are collected first and removed afterwards, so removal does not shift
                // the index loop. Read mails that still hold an attachment are kept.
                List<MailDto> list = new List<MailDto>();
                for (int i = 0; i < Instance.m_MailList.Count; i++)
                {
                    if (Instance.m_MailList[i].is_read && !Instance.m_MailList[i].has_attachment)
                    {
                        list.Add(Instance.m_MailList[i]);
                    }
                }
                for (int i = 0; i < list.Count; i++)
                {
                    Instance.m_MailList.Remove(list[i]);
                }

                QEventCenter.Instance.SendEvent(QEventType.On_MailDataUpdated_ReadMailList);

                // The tip shows whether or not anything was removed locally.
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Main_Delete_All_Read_Mail_Confirm"), (int)CommonTipszpLevel.LEVEL3, (int)CommonTipsPosition.SCREENCENTER, 0);
            }

            /// <summary>
            /// 请求打开附件
            /// </summary>
            /// <param name="isGetAll"></param>
            public void RequestOpenAttachment(bool isGetAll = false)
            {
                var req = new OpenAttachmentRequest();

                if (isGetAll)
                {
                    // Taking all builds the ids from the whole list, which also marks every local
                    // mail read before the server answers.
                    req.mail_id.AddRange(CheckGetatableAttachment());
                }
                else
                {
                    // m_SelectedMailDto must be set first. The same holds for RequestMarkReadMails
                    // and its response handler.
                    req.mail_id.Add(m_SelectedMailDto.id);
                }
                // This holds the same list instance as the request, not a copy. A later request
                // replaces it, so a response is applied to the ids of the most recent request.
                m_OpenAttachmentMailIds = req.mail_id;

                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_OPEN_ATTACHMENT, req);
            }

            List<int> CheckGetatableAttachment()
            {
                List<int> ret = new List<int>();
                // Distinct item config ids gathered across the attachment mails seen so far. It is
                // never reset per mail, so each IsAbleToPut check covers this mail's items plus
                // all earlier ones, including those of skipped mails.
                List<int> mailItemIdList = new List<int>();
                foreach (var item in Instance.m_MailList)
                {
                    // Every mail, with or without an attachment, gets is_read set here.
                    item.is_read = true;
                    if (!item.has_attachment) continue;

                    foreach (var dto in item.item)
                    {
                        if (mailItemIdList.Contains(dto.cfg_id)) continue;
                        mailItemIdList.Add(dto.cfg_id);
                    }

                    // Mails that fail the bag check are left out, so their attachments stay
                    // unclaimed.
                    if (!QYBagData.Instance.IsAbleToPut(mailItemIdList))
                        continue;

                    ret.Add(item.id);
                }
                return ret;
            }

            void OpenAttachmentResponse_Handler(QProtoMessage msg)
            {
                var res = (OpenAttachmentResponse)msg.Msg;
                // Any result other than this one is treated as success.
                if (res.result == OperateMailResultType.OPERATE_MAIL_NOT_EXIST)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Mail_Get_Attachment_Fail"), (int)CommonTipszpLevel.LEVEL3, (int)CommonTipsPosition.SCREENCENTER, 0);
                    // The local list is treated as stale: it is emptied and reloaded through the
                    // count request. That response will not set the remind, because the local last
                    // id is now 0.
                    Instance.ClearMailList();
                    Instance.RequestMailInfo();
                }
                else
                {
                    // Every mail the request named is cleared: the selected one, or all those
                    // collected at once.
                    foreach (int id in m_OpenAttachmentMailIds)
                    {
                        // An id missing from the local list changes nothing.
                        MarkOpenAttachment(id);
                    }
                    QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_MAIL_OPEN_ATTACHMENT);
                    // The remind check runs again, since clearing attachments may leave no
                    // markable mail.
                    Instance.CheckHaveUnreadMails();
                }
            }

            /// <summary>
            /// Clears the flag on the first mail with this id. The list is not resorted, because
            /// the sort order ignores attachments.
            /// </summary>
            void MarkOpenAttachment(int id)
            {
                for (int i = 0; i < Instance.m_MailList.Count; i++)
                {
                    MailDto dto = Instance.m_MailList[i];
                    if (dto.id == id)
                    {
                        dto.has_attachment = false;
                        break;
                    }
                }
            }

            /// <summary>
            /// 标记已读
            /// </summary>
            public void RequestMarkReadMails()
            {
                var req = new MarkMailsReadRequest();
                // Only the selected mail's id is sent.
                req.mail_id.Add(m_SelectedMailDto.id);
                QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_MARK_MAILS_READ, req);
            }

            void MarkReadMailsResponse_Handler(QProtoMessage msg)
            {
                // Uses whichever mail is selected when the reply arrives; the reply's contents are
                // not read.
                MarkMailToRead(m_SelectedMailDto );
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_MAIL_MARK_MAILS_READ);
                Instance.CheckHaveUnreadMails();
            }

            /// <summary>
            /// Matches by id, so a separate object with the same id still finds the list entry. The
            /// resort afterwards moves the now-read mail below the unread ones.
            /// </summary>
            void MarkMailToRead(MailDto dto)
            {
                for (int i = 0; i < Instance.m_MailList.Count; i++)
                {
                    MailDto item = Instance.m_MailList[i];
                    if (dto.id == item.id)
                    {
                        item.is_read = true;
                        break;
                    }
                }
                Instance.SortAllMailList();
            }

            /// <summary>
            /// Returns a new list, newest sent_time first, holding the same mail objects as
            /// m_MailList.
            /// </summary>
            public List<MailDto> GetUnreadMailList()//获得未读邮件列表
            {
                List<MailDto> unreadMailList = new List<MailDto>();
                for (int i = 0; i < Instance.m_MailList.Count; i++)
                {
                    MailDto dto = Instance.m_MailList[i];
                    if (!dto.is_read)
                    {
                        unreadMailList.Add(dto);
                    }
                }
                unreadMailList.Sort((dto1, dto2) => { return dto1.sent_time < dto2.sent_time ? 1 : dto1.sent_time == dto2.sent_time ? 0 : -1; });
                return unreadMailList;
            }

            /// <summary>
            /// Config-driven mail reads its attachments from MailCfg; every other type reads them
            /// from fields carried on the mail itself.
            /// </summary>
            public List<AttachmentStruct> GetAttachment(MailDto mailDto)//获取附件中的物品
            {
                List<AttachmentStruct> ret = null;
                switch (mailDto.type)
                {
                    case (int)MailType.MAIL_TYPE_CFG:
                        ret = GetMailAttachmentInCsv(mailDto);
                        break;
                    default:
                        ret = GetMailAttachmentInMailDto(mailDto);
                        break;
                }

                return ret;
            }

            List<AttachmentStruct> GetMailAttachmentInCsv(MailDto mailDto)
            {
                List<AttachmentStruct> attachmentList = new List<AttachmentStruct>();

                // A cfg_id of 0 means there is no config row, so an empty list is returned without
                // a lookup.
                if (mailDto.cfg_id == 0)
                {
                    return attachmentList;
                }

                MailCfg cfg = CfgManager.GetConfigById<MailCfg>(mailDto.cfg_id, false);

                // A fresh ItemDto per slot gives the five assignments below objects to write into.
                ItemDto[] items = new ItemDto[ATTACHMENT_MAX_COUNT_IN_CSV];

                for (int i = 0; i < items.Length; i++)//初始化附件列表
                {
                    items[i] = new ItemDto();
                }
                int idx = 0;
                items[idx].cfg_id = cfg.Item1;  items[idx].count = cfg.Num1;   idx++;
                items[idx].cfg_id = cfg.Item2;  items[idx].count = cfg.Num2;   idx++;
                items[idx].cfg_id = cfg.Item3;  items[idx].count = cfg.Num3;   idx++;
                items[idx].cfg_id = cfg.Item4;  items[idx].count = cfg.Num4;   idx++;
                items[idx].cfg_id = cfg.Item5;  items[idx].count = cfg.Num5;

                for (int i = 0; i < items.Length; i++)
                {
                    // Slots with no item id or a zero count are dropped. For example, Item1 with
                    // Num1 of 2 and Item2 with Num2 of 0 yield one entry.
                    if (items[i].cfg_id == 0 || items[i].count == 0) continue;
                    AttachmentStruct attachmentStru = new AttachmentStruct() { obj = items[i] };
                    attachmentList.Add(attachmentStru);
                }

                return attachmentList;
            }

            /// <summary>
            /// Returns the body, with title and sender passed back through out parameters. Normal
            /// mail uses the text it carries; every other type looks up all three strings by one
            /// language id.
            /// </summary>
            public string GetMailBasicInfo( MailDto dto, out string title, out string sender)//获取普通邮件和配置邮件的title,body,sender
            {
                string body;
                if (dto.type == (int)MailType.MAIL_TYPE_NORMAL)
                {
                    sender = dto.sender_name;
                    body = dto.body;
                    title = dto.title;
                }
                else
                {
                    int langId;
                    // The listed types map to fixed language ids; any other type uses the mail's
                    // cfg_id as the id.
                    switch (dto.type)//邮件类型
                    {
                        case (int)MailType.MAIL_TYPE_FRIEND:
                            langId = 2002;
                            break;
                        case (int)MailType.MAIL_TYPE_ZHEN_FA_GRASP:
                            langId = 2001;
                            break;
                        case (int)MailType.MAIL_TYPE_ZHEN_FA_CHANGE:
                            langId = 2003;
                            break;
                        case (int)MailType.MAIL_TYPE_ORGAN_BE_CAPTURED:
                            langId = 7003;
                            break;
                        case 11:
                            langId = 11001;
                            break;
                        case 12:
                            langId = 12001;
                            break;
                        case 13:
                            langId = 13001;
                            break;
                        case 14:
                            langId = 14001;
                            break;
                        case 15:
                            langId = 15001;
                            break;
                        case 16:
                            langId = 16001;
                            break;
                        case 17:
                            langId = 17001;
                            break;
                        case 18:
                            langId = 18001;
                            break;
                        case 19:
                            langId = 19001;
                            break;
                        case (int)MailType.MAIL_PET_HUNT_CLEARANCE:
                            langId = 28001;
                            break;
                        case 40:
                            langId = 40001;
                            break;
                        default:
                            langId = dto.cfg_id;//根据cfgId来读取languagecsv
                            break;
                    }
                    // Sender, body and title share langId across three language tables.
                    sender = QLanguage.GetLang(LangConfig.MAIL_SENDER, langId);
                    body = QLanguage.GetLang(LangConfig.MAIL_BODY, langId);
                    title = QLanguage.GetLang(LangConfig.MAIL_TITLE, langId);
                }
                return body;
            }

            List<AttachmentStruct> GetMailAttachmentInMailDto(MailDto mailDto)
            {
                List<AttachmentStruct> attachmentList = new List<AttachmentStruct>();

                // Only one attachment category is returned: a pet wins over a spirit, a spirit
                // over a signet, and items are used only when none of those is set. Entries from
                // the item branch keep the default Item type. A mail carrying nothing returns an
                // empty list.
                AttachmentStruct struct1, struct2, struct3;

                if (mailDto.pet != null)
                {
                    struct1 = new AttachmentStruct() { attachmentType = AttachmentType.Pet, obj = mailDto.pet };
                    attachmentList.Add(struct1);
                }
                else if (mailDto.spirit != null)
                {
                    struct2 = new AttachmentStruct() { attachmentType = AttachmentType.Spirit, obj = mailDto.spirit };
                    attachmentList.Add(struct2);
                }
                else if (mailDto.signet != null)
                {
                    struct3 = new AttachmentStruct() { attachmentType = AttachmentType.Signet, obj = mailDto.signet };
                    attachmentList.Add(struct3);
                }
                else if (mailDto.item != null && mailDto.item.Count != 0)
                {
                    for (int i = 0; i < mailDto.item.Count; i++)
                    {
                        var item = mailDto.item[i];
                        AttachmentStruct attachmentStru = new AttachmentStruct() { obj = item };
                        attachmentList.Add(attachmentStru);
                    }
                }
                return attachmentList;
            }
        }
    }

}
