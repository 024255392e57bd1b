/*
 * Handles server notice pushes through a singleton. A timed-notice push carries either a list of
 * GM notices, which are queued in noticeList, or, when that list is empty, a guild notice and/or a
 * general notice. Those two are filled in from localized templates and shown at once through chat
 * or UI events. A per-second timer started in DoInit walks the queue, repeating each active notice
 * every `space` time units and dropping it once its end time is reached. A cancel push removes one
 * queued entry by id. Cleanup removes the timer, and Destroy unregisters handlers, cleans up and
 * clears the static instance.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QGMSupportData : QBaseData
    {
        /// <summary>
        /// One queued GM notice; startTime and endTime are compared with QYGlobalData's current
        /// time, and space is the repeat interval in the same units.
        /// </summary>
        private struct GMNoticeData
        {
            public int id;
            public string content;
            public int startTime;
            public int endTime;
            public int space;
        }

        private static QGMSupportData instance = null;

        /// <summary>
        /// Created in DoInit; TickSecond and TimeNoticePush_Handler use it without a null check, so
        /// DoInit must have run before either fires.
        /// </summary>
        private List<GMNoticeData> noticeList;

        public static QGMSupportData Instance
        {
            get { return instance ?? (instance = new QGMSupportData()); }
        }

        protected override void DoInit()
        {
            noticeList = new List<GMNoticeData>();
            // TickSecond is scheduled with a 1.0 second interval and a count of -1, unlike the
            // single-run count of 1 used for the flower effect.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.TickSecond, TickSecond, null, 1.0f, -1);
        }

        /// <summary>
        /// Only the timer is removed here; queued notices stay until ClearData empties the list.
        /// </summary>
        public override void Cleanup()
        {
            QEventCenter.Instance.RemoveTimerEvent(QEventType.TickSecond);
        }

        public void ClearData()
        {
            if (noticeList != null)
            {
                noticeList.Clear();
            }
        }

        public static void Destroy()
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
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_TIMED_NOTICE, TimeNoticePush_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.PUSH_CANCEL_GM_NOTICE, CancelGmNoticePush_Handler);
        }

        protected override void UnregisterMsgHandler()
        {
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_TIMED_NOTICE, TimeNoticePush_Handler);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.PUSH_CANCEL_GM_NOTICE, CancelGmNoticePush_Handler);
        }

        void TimeNoticePush_Handler(QProtoMessage msg)
        {
            TimedNoticePush data = msg.Msg as TimedNoticePush;
            // Guild and general notices are read only when the timed list is empty; in that case
            // the queuing loop further down adds nothing.
            if(data.timed_notice.Count <= 0)
            {
                GuildNoticeDto guildNotice = data.guild_notice;
                if (guildNotice != null)
                {
                    ShowGuildNotice(guildNotice);
                }
                NoticeDto notice = data.notice;
                if (notice != null)
                {
                    string value = QLanguage.GetLang(LangConfig.NOTICE_CONTENT, notice.notice_id);
                    List<string> param = notice.param;
                    // For notice 5 the six characters after the first '[' are read as a colour
                    // code. Each player name is wrapped in it, names are joined with the pause
                    // separator, and the result replaces "[colour]@playername[-]"; names A and B
                    // give "[c]A[-]" + separator + "[c]B[-]".
                    if (notice.notice_id == 5)
                    {
                        int colorIndex = value.IndexOf('[');
                        string color = value.Substring(colorIndex + 1, 6);
                        string playerNames = string.Empty;
                        for (int i = 0; i < param.Count; i++)
                        {
                            string playerName = "[" + color + "]" + param[i] + "[-]";
                            string playerNames2 = i == 0 ? playerName : (QLanguage.GetLangCustom(LangCustomIds.Common_SlightPause) + playerName);
                            playerNames = playerNames + playerNames2;
                        }
                        value = value.Replace("[" + color + "]@playername[-]", playerNames);
                    }
                    else
                    {
                        for (int j = 0; j < param.Count; j++)
                        {
                            // Placeholders look like "@1item_id@1": splitting "Got @1item_id@1!"
                            // on "@1" yields "Got ", "item_id", "!", so element 1 names the token
                            // type and the whole marked span is replaced using param[0].
                            string tempPattern = "@" + (j + 1);
                            string[] rsltParam = System.Text.RegularExpressions.Regex.Split(value, tempPattern);
                            // Fewer than three parts means no matched pair of markers for this
                            // index, so that parameter is skipped.
                            if (rsltParam.Length <= 2)
                            {
                                continue;
                            }
                            if (rsltParam[1].CompareTo("item_id") == 0)
                            {
                                value = value.Replace(tempPattern + rsltParam[1] + tempPattern, QCommon.GetGoodsNameByCfgId(int.Parse(param[j])));
                            }
                            else if (rsltParam[1].CompareTo("wing_id") == 0)
                            {
                                value = value.Replace(tempPattern + rsltParam[1] + tempPattern, QLanguage.GetLang(LangConfig.WING_NAME, int.Parse(param[j])));
                            }
                            else if (rsltParam[1].CompareTo("pokedex_id") == 0)
                            {
                                value = value.Replace(tempPattern + rsltParam[1] + tempPattern, QLanguage.GetLang(LangConfig.POKEDEX_NAME, int.Parse(param[j])));
                            }
                            else if (rsltParam[1].CompareTo("towername") == 0)
                            {
                                value = value.Replace(tempPattern + rsltParam[1] + tempPattern, QLanguage.GetLang(LangConfig.ETERNALTOWERRESOURCE_NAME, int.Parse(param[j])));
                            }
                            else if (rsltParam[1].CompareTo("number") == 0)
                            {
                                value = value.Replace(tempPattern + rsltParam[1] + tempPattern, int.Parse(param[j]).ToString());
                            }
                            else if (rsltParam[1].CompareTo("time") == 0)
                            {
                                // The parameter is a timestamp whose year, month, day, hour and
                                // minute fill %1 to %5 of the date template.
                                string timeStr = QLanguage.GetLangCustom(LangCustomIds.Marry_Date_Time);
                                DateTime time = QCommon.GetDateTimeByTimeStamp(int.Parse(param[j]));
                                timeStr = timeStr.Replace("%1", time.Year.ToString());
                                timeStr = timeStr.Replace("%2", time.Month.ToString());
                                timeStr = timeStr.Replace("%3", time.Day.ToString());
                                timeStr = timeStr.Replace("%4", time.Hour.ToString());
                                timeStr = timeStr.Replace("%5", time.Minute.ToString());
                                value = value.Replace(tempPattern + rsltParam[1] + tempPattern, timeStr);
                            }
                            else
                            {
                                // An unrecognised token type inserts the raw parameter text.
                                value = value.Replace(tempPattern + rsltParam[1] + tempPattern, param[j]);
                            }
                        }
                    }
                    // Ids 1 and 2 also set the world boss state and raise WillOpen; id 31 forwards
                    // the whole push only while the Christmas data is unlocked.
                    if (notice.notice_id == 1 || notice.notice_id == 2)
                    {
                        QWorldBossData.Instance.worldBossState = QWorldBossData.WorldBossState.WorldBossActiveEnd;
                        QEventCenter.Instance.SendEvent(QEventType.WorldBoss_WillOpen);
                    }
                    else if (notice.notice_id == 31 && QChristmasData.Instance.isUnlock)
                    {
                        QEventCenter.Instance.SendEvent(QEventType.AntiDuplicatePlayerEnterShengdan, (object)data);
                    }
                    NoticeCfg cfg2 = CfgManager.GetConfigById<NoticeCfg>(notice.notice_id);
                    if (cfg2 != null)
                    {
                        // NoticeCfg Type 1 goes to the top notice, any other type to the banner;
                        // with no config entry the formatted text is not shown.
                        QEventCenter.Instance.SendEvent((cfg2.Type == 1) ? QEventType.Top_Notice : QEventType.Banner_Broadcast, value);
                    }
                }
            }
            for (int k = 0; k < data.timed_notice.Count; k++)
            {
                TimedNoticeDto t = data.timed_notice[k];
                // Each server entry is copied into a struct so the queue holds only the fields the
                // ticker needs.
                GMNoticeData t2 = default(GMNoticeData);
                t2.id = t.id;
                t2.content = t.text;
                t2.startTime = t.start_time;
                t2.endTime = t.end_time;
                t2.space = t.space;
                noticeList.Add(t2);
            }
        }

        void CancelGmNoticePush_Handler(QProtoMessage msg)
        {
            CancelGmNoticePush data = msg.Msg as CancelGmNoticePush;
            if (noticeList != null)
            {
                // Only the first queued entry with the id is removed; the loop stops right after
                // Remove, so it never continues over the changed list.
                for (int i = 0; i < noticeList.Count; i++)
                {
                    GMNoticeData item = noticeList[i];
                    if (data.gm_notice_id == item.id)
                    {
                        noticeList.Remove(item);
                        break;
                    }
                }
            }
        }

        private void TickSecond(object param)
        {
            // With an empty queue the tick does nothing and does not read the clock.
            if(noticeList.Count > 0)
            {
                int currTime = QYGlobalData.Instance.GetCurrTime();

                List<GMNoticeData> remList = null;

                for (int i = 0; i < noticeList.Count; i++)
                {
                    GMNoticeData notice = noticeList[i];
                    // A notice fires only once time is strictly past startTime and while elapsed
                    // time is a multiple of space; with start 100, end 200 and space 30 it shows
                    // at 130, 160 and 190. It is queued for removal at 200.
                    if (currTime > notice.startTime)
                    {
                        if (currTime >= notice.endTime)
                        {
                            if (remList == null)
                            {
                                remList = new List<GMNoticeData>();
                            }
                            remList.Add(notice);
                        }
                        else
                        {
                            if ((currTime - notice.startTime) % notice.space == 0)
                            {
                                QChatService.Instance.SendSelfNotice(ChannelType.CHANNEL_SYSTEM, notice.content);
                                QEventCenter.Instance.SendEvent(QEventType.Top_Notice, notice.content);
                            }
                        }
                    }
                }

                // Expired entries are removed after the scan so the list is not changed while
                // being iterated.
                if(remList != null)
                {
                    for (int i = 0; i < remList.Count; ++i)
                    {
                        noticeList.Remove(remList[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a guild chat notice from the template for the notice id and fills %1, %2, … from
        /// a copy of the parameters.
        /// </summary>
        private void ShowGuildNotice(GuildNoticeDto notice)
        {
            string noticeDetail = string.Empty;
            // Copying the list lets some ids be turned into names without altering the push's own
            // parameter list.
            List<string> param = new List<string>(notice.param);
            switch (notice.notice_id)
            {
                // Each case converts the listed parameter positions from material or goods ids to
                // names; e.g. a contribute notice turns param[1] from a material id into its
                // material name.
                case (int)ProtoBuf.GuildNoticeType.GUILD_CONTRIBUTE:
                    noticeDetail = QLanguage.GetLang(LangConfig.NOTICE_CONTENT, (int)ProtoBuf.GuildNoticeType.GUILD_CONTRIBUTE);
                    param[1] = QLanguage.GetLang(LangConfig.MATERIAL_NAME, int.Parse(notice.param[1]));
                    break;
                case (int)ProtoBuf.GuildNoticeType.GUILDTRAINING_BREAK1:
                    noticeDetail = QLanguage.GetLang(LangConfig.NOTICE_CONTENT, (int)ProtoBuf.GuildNoticeType.GUILDTRAINING_BREAK1);
                    param[2] = QLanguage.GetLang(LangConfig.MATERIAL_NAME, int.Parse(notice.param[2]));
                    break;
                case (int)ProtoBuf.GuildNoticeType.GUILDTRAINING_BREAK2:
                    noticeDetail = QLanguage.GetLang(LangConfig.NOTICE_CONTENT, (int)ProtoBuf.GuildNoticeType.GUILDTRAINING_BREAK2);
                    param[1] = QLanguage.GetLang(LangConfig.MATERIAL_NAME, int.Parse(notice.param[1]));
                    break;
                case (int)ProtoBuf.GuildNoticeType.GUILD_SHOP_PROP_BUY:
                    noticeDetail = QLanguage.GetLang(LangConfig.NOTICE_CONTENT, (int)ProtoBuf.GuildNoticeType.GUILD_SHOP_PROP_BUY);
                    param[1] = QCommon.GetGoodsNameByCfgId(int.Parse(notice.param[1]));
                    break;
                case (int)ProtoBuf.GuildNoticeType.GUILD_SHOP_ADV_BUY:
                    noticeDetail = QLanguage.GetLang(LangConfig.NOTICE_CONTENT, (int)ProtoBuf.GuildNoticeType.GUILD_SHOP_ADV_BUY);
                    param[2] = QCommon.GetGoodsNameByCfgId(int.Parse(notice.param[2]));
                    param[3] = QCommon.GetGoodsNameByCfgId(int.Parse(notice.param[3]));
                    break;
                case (int)ProtoBuf.GuildNoticeType.GUILD_SALARY_BUY:
                    noticeDetail = QLanguage.GetLang(LangConfig.NOTICE_CONTENT, (int)ProtoBuf.GuildNoticeType.GUILD_SALARY_BUY);
                    param[1] = QCommon.GetGoodsNameByCfgId(int.Parse(notice.param[1]));
                    break;
                // Lucky-draw notices use their parameters unchanged; an id that matches no case
                // leaves noticeDetail empty.
                case (int)ProtoBuf.GuildNoticeType.GUILD_LUCKYDRAW_BUY:
                    noticeDetail = QLanguage.GetLang(LangConfig.NOTICE_CONTENT, (int)ProtoBuf.GuildNoticeType.GUILD_LUCKYDRAW_BUY);
                    break;
            }
            // Parameter i replaces "%" + (i + 1), so param[0] fills %1 and param[1] fills %2.
            for (int i = 0; i < param.Count; i++)
            {
                noticeDetail = noticeDetail.Replace("%" + (i + 1), param[i]);
            }
            QChatService.Instance.SendSelfNotice(ChannelType.CHANNEL_GUILD, noticeDetail);
        }
    }
}
