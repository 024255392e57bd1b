// Stand-in for the game's servers: chat, private chat, friends and mail. Chat lines go to every role logged in
// on the chat server in the line's channel (the sender too), and a link in a line shows the linked pet or spirit;
// a private line goes to the one role it names. A role's friends and black list, and its mails: a new role starts
// with mails that carry attachments, and an attachment moves into the bag once.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace StandInServer
{
    public partial class State
    {
        public partial class Role
        {
            public readonly List<int> Friends = new List<int>(), Blacks = new List<int>();
            /// <summary>The private lines this role was sent.</summary>
            public readonly List<PrivateLine> Inbox = new List<PrivateLine>();
            public readonly List<Mail> Mails = Mail.ForNewRole();
        }

        public class PrivateLine
        {
            public int From, Time;
            public string Msg;
            public bool Read;
            public readonly List<ChatHyperlinkDto> Links = new List<ChatHyperlinkDto>();
        }

        public class Mail
        {
            public int Id, SentTime;
            public string Sender, Title, Body;
            public bool Read;
            public readonly List<ItemDto> Items = new List<ItemDto>();

            /// <summary>Two gifts (roses and herbs, refining stones), then a welcome without attachment.</summary>
            public static List<Mail> ForNewRole()
            {
                int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                var gift = new Mail { Id = 1, SentTime = now - 7200, Sender = "系統", Title = "新手禮包", Body = "送上鮮花與材料，請收下附件。" };
                gift.Items.Add(new ItemDto { cfg_id = 219001, count = 3 });
                gift.Items.Add(new ItemDto { cfg_id = 209001, count = 2 });
                var stones = new Mail { Id = 2, SentTime = now - 3600, Sender = "系統", Title = "開服補償", Body = "伺服器維護補償。" };
                stones.Items.Add(new ItemDto { cfg_id = 209002, count = 5 });
                var welcome = new Mail { Id = 3, SentTime = now - 60, Sender = "系統", Title = "歡迎", Body = "歡迎來到這個世界。" };
                return new List<Mail> { gift, stones, welcome };
            }
        }
    }

    public partial class Handlers
    {
        // A line goes to the roles logged in on the chat server that hear its channel: everyone for the world,
        // the sender's map for the map, the named players (the team) and the sender for the others.
        [Answers(MsgIdEnum.MSG_SEND_CHAT)]
        private void SendChat(Session s, SendChatRequest req)
        {
            var line = new ChatDto
            {
                channel = req.channel, msg = req.msg, player_id = s.Role.Id, player_name = s.Role.Name, pro_id = s.Role.Profession,
                map_id = req.map_id, sound = req.sound, sound_time = req.sound_time,
            };
            line.hyper_link.AddRange(req.hyper_link);
            foreach (var to in Online("chat"))
            {
                bool hears = req.channel == ChannelType.CHANNEL_WORLD || to.Role == s.Role
                    || (req.channel == ChannelType.CHANNEL_MAP && to.Role.SceneId == s.Role.SceneId)
                    || req.player_id.Contains(to.Role.Id);
                if (hears) Reply(to, MsgIdEnum.PUSH_RECEIVE_CHAT, new ReceiveChatPush { chat = line });
            }
            Reply(s, MsgIdEnum.MSG_SEND_CHAT, new SendChatResponse());
        }

        // A link in a chat line: the pet, spirit or listing on sale of the role that put it there, as that role has it now.
        [Answers(MsgIdEnum.MSG_GET_CHAT_HYPER_LINK_INFO)]
        private void GetChatHyperLinkInfo(Session s, GetChatHyperLinkInfoRequest req)
        {
            var res = new GetChatHyperLinkInfoResponse();
            var owner = state.RoleById(req.player_id);
            lock (state)
                if (owner != null)
                {
                    res.pet = Pet(owner, req.pet_id);
                    res.pet_spirit = Spirit(owner, req.pet_spirit_id);
                    res.trade_item = state.Listings.FirstOrDefault(l => l.Item.id == req.trade_item_id && l.Seller == owner.Id && l.Item.status == TradeItemStatus.TRADE_ITEM_SELLING)?.Item;
                }
            Reply(s, MsgIdEnum.MSG_GET_CHAT_HYPER_LINK_INFO, res);
        }

        private bool Online(int roleId) { return OnlineRole("game", roleId) != null; }

        private FriendDto FriendDto(State.Role r)
        {
            return new FriendDto { player_id = r.Id, name = r.Name, profession = r.Profession, level = r.Level, online = Online(r.Id) };
        }

        [Answers(MsgIdEnum.MSG_GET_OTHER_PLAYER_BASIC_INFO)]
        private void GetOtherPlayerBasicInfo(Session s, GetOtherPlayerBasicInfoRequest req)
        {
            var r = state.RoleById(req.player_id);
            if (r == null) return;
            Reply(s, MsgIdEnum.MSG_GET_OTHER_PLAYER_BASIC_INFO, new GetOtherPlayerBasicInfoResponse
            {
                player_id = r.Id, name = r.Name, level = r.Level, profession = r.Profession, is_online = Online(r.Id),
            });
        }

        [Answers(MsgIdEnum.MSG_GET_FRIEND_INFO)]
        private void GetFriendInfo(Session s, GetFriendInfoRequest req)
        {
            var res = new GetFriendInfoResponse();
            lock (state)
            {
                res.friends.AddRange(s.Role.Friends.Select(state.RoleById).Where(r => r != null).Select(FriendDto));
                res.blacklist.AddRange(s.Role.Blacks.Select(state.RoleById).Where(r => r != null).Select(FriendDto));
            }
            Reply(s, MsgIdEnum.MSG_GET_FRIEND_INFO, res);
        }

        // The new friend hears of it, and whether the friendship goes both ways.
        [Answers(MsgIdEnum.MSG_ADD_FRIEND)]
        private void AddFriend(Session s, AddFriendRequest req)
        {
            var r = state.RoleById(req.player_id);
            if (r == null || r == s.Role) { Reply(s, MsgIdEnum.MSG_ADD_FRIEND, new AddFriendResponse()); return; }
            bool twoWay;
            lock (state)
            {
                s.Role.Blacks.Remove(r.Id);
                if (!s.Role.Friends.Contains(r.Id)) s.Role.Friends.Add(r.Id);
                twoWay = r.Friends.Contains(s.Role.Id);
            }
            Reply(s, MsgIdEnum.MSG_ADD_FRIEND, new AddFriendResponse { new_friend = FriendDto(r) });
            var to = OnlineRole("game", r.Id);
            if (to != null) Reply(to, MsgIdEnum.PUSH_FRIEND, new FriendPush { player_id = s.Role.Id, name = s.Role.Name, is_two_way = twoWay });
        }

        [Answers(MsgIdEnum.MSG_REMOVE_FRIEND)]
        private void RemoveFriend(Session s, RemoveFriendRequest req)
        {
            lock (state) s.Role.Friends.Remove(req.player_id);
            Reply(s, MsgIdEnum.MSG_REMOVE_FRIEND, new RemoveFriendResponse { player_id = req.player_id });
        }

        [Answers(MsgIdEnum.MSG_ADD_BLACKLIST)]
        private void AddBlacklist(Session s, AddBlacklistRequest req)
        {
            var r = state.RoleById(req.player_id);
            if (r == null || r == s.Role) { Reply(s, MsgIdEnum.MSG_ADD_BLACKLIST, new AddBlacklistResponse()); return; }
            lock (state)
            {
                s.Role.Friends.Remove(r.Id);
                if (!s.Role.Blacks.Contains(r.Id)) s.Role.Blacks.Add(r.Id);
            }
            Reply(s, MsgIdEnum.MSG_ADD_BLACKLIST, new AddBlacklistResponse { friend = FriendDto(r) });
        }

        [Answers(MsgIdEnum.MSG_REMOVE_BLACKLIST)]
        private void RemoveBlacklist(Session s, RemoveBlacklistRequest req)
        {
            lock (state) s.Role.Blacks.Remove(req.player_id);
            Reply(s, MsgIdEnum.MSG_REMOVE_BLACKLIST, new RemoveBlacklistResponse { player_id = req.player_id });
        }

        // A private line is kept for the role it names and pushed to it. A role that black-listed the sender
        // takes nothing; the reply's result has a member for that case alone, so only then is one sent.
        [Answers(MsgIdEnum.MSG_SEND_PRIVATE_CHAT)]
        private void SendPrivateChat(Session s, SendPrivateChatRequest req)
        {
            var r = state.RoleById(req.player_id);
            if (r == null) return;
            var line = new State.PrivateLine { From = s.Role.Id, Time = req.speak_time, Msg = req.msg };
            line.Links.AddRange(req.hyper_link);
            lock (state)
            {
                if (r.Blacks.Contains(s.Role.Id)) line = null;
                else r.Inbox.Add(line);
            }
            if (line == null) { Reply(s, MsgIdEnum.MSG_SEND_PRIVATE_CHAT, new SendPrivateChatResponse { result = SendPrivateChatResponse.Result.OTHER_BLACK_YOU }); return; }
            var to = OnlineRole("game", r.Id);
            if (to != null) Reply(to, MsgIdEnum.PUSH_RECEIVE_PRIVATE_CHAT, new ReceivePrivateChatPush { chat = PrivateChatDto(line) });
        }

        private static PrivateChatDto PrivateChatDto(State.PrivateLine l)
        {
            var dto = new PrivateChatDto { player_id = l.From, msg = l.Msg, speak_time = l.Time };
            dto.hyper_link.AddRange(l.Links);
            return dto;
        }

        private PrivateChatPlayerInfoDto ChatPlayer(State.Role me, State.Role other)
        {
            var lines = me.Inbox.Where(l => l.From == other.Id).ToList();
            return new PrivateChatPlayerInfoDto
            {
                player_id = other.Id, player_name = other.Name, profession_id = other.Profession, level = other.Level, is_online = Online(other.Id),
                no_read_num = lines.Count(l => !l.Read), last_talk_time = lines.Select(l => l.Time).DefaultIfEmpty(0).Max(),
            };
        }

        // Those who wrote to the role, with how many of their lines it has not read.
        [Answers(MsgIdEnum.MSG_GET_PRIVATE_CHAT_INFO)]
        private void GetPrivateChatInfo(Session s, GetPrivateChatInfoRequest req)
        {
            var res = new GetPrivateChatInfoResponse();
            lock (state)
                res.chat_info.AddRange(s.Role.Inbox.Select(l => l.From).Distinct().Select(state.RoleById).Where(r => r != null).Select(r => ChatPlayer(s.Role, r)));
            Reply(s, MsgIdEnum.MSG_GET_PRIVATE_CHAT_INFO, res);
        }

        [Answers(MsgIdEnum.MSG_GET_PRIVATE_CHAT_PLAYER_INFO)]
        private void GetPrivateChatPlayerInfo(Session s, GetPrivateChatPlayerInfoRequest req)
        {
            var r = state.RoleById(req.player_id);
            var res = new GetPrivateChatPlayerInfoResponse();
            lock (state) if (r != null) res.chat_info = ChatPlayer(s.Role, r);
            Reply(s, MsgIdEnum.MSG_GET_PRIVATE_CHAT_PLAYER_INFO, res);
        }

        // The unread lines from the other role; confirming marks them read.
        [Answers(MsgIdEnum.MSG_GET_PRIVATE_CHAT_DETAIL)]
        private void GetPrivateChatDetail(Session s, GetPrivateChatDetailRequest req)
        {
            var res = new GetPrivateChatDetailResponse();
            lock (state)
            {
                var lines = s.Role.Inbox.Where(l => l.From == req.other_id && !l.Read).ToList();
                res.chats.AddRange(lines.Select(PrivateChatDto));
                if (req.is_to_confirm) foreach (var l in lines) l.Read = true;
            }
            Reply(s, MsgIdEnum.MSG_GET_PRIVATE_CHAT_DETAIL, res);
        }

        private static MailDto MailDto(State.Mail m)
        {
            var dto = new MailDto
            {
                id = m.Id, type = (int)MailType.MAIL_TYPE_NORMAL, sent_time = m.SentTime, is_read = m.Read,
                has_attachment = m.Items.Count > 0, sender_name = m.Sender, title = m.Title, body = m.Body,
            };
            dto.item.AddRange(m.Items.Select(i => new ItemDto { cfg_id = i.cfg_id, count = i.count }));
            return dto;
        }

        [Answers(MsgIdEnum.MSG_GET_MAIL_NUM)]
        private void GetMailNum(Session s, GetMailNumRequest req)
        {
            lock (state)
                Reply(s, MsgIdEnum.MSG_GET_MAIL_NUM, new GetMailNumResponse { num = s.Role.Mails.Count, last_id = s.Role.Mails.Select(m => m.Id).DefaultIfEmpty(0).Max() });
        }

        // A page: the mails after last_id, in the order they came.
        [Answers(MsgIdEnum.MSG_GET_MAIL_LIST)]
        private void GetMailList(Session s, GetMailListRequest req)
        {
            var res = new GetMailListResponse();
            lock (state) res.mail.AddRange(s.Role.Mails.Where(m => m.Id > req.last_id).OrderBy(m => m.Id).Take(req.num).Select(MailDto));
            Reply(s, MsgIdEnum.MSG_GET_MAIL_LIST, res);
        }

        [Answers(MsgIdEnum.MSG_MARK_MAILS_READ)]
        private void MarkMailsRead(Session s, MarkMailsReadRequest req)
        {
            lock (state)
                foreach (var m in s.Role.Mails.Where(m => req.mail_id.Contains(m.Id))) m.Read = true;
            Reply(s, MsgIdEnum.MSG_MARK_MAILS_READ, new MarkMailsReadResponse());
        }

        // Each named mail's attachment moves into the bag, once; the bag's change is pushed first.
        [Answers(MsgIdEnum.MSG_OPEN_ATTACHMENT)]
        private void OpenAttachment(Session s, OpenAttachmentRequest req)
        {
            var change = new PlayerChangeDto();
            OperateMailResultType result;
            lock (state)
            {
                var mails = s.Role.Mails.Where(m => req.mail_id.Contains(m.Id)).ToList();
                result = mails.Count < req.mail_id.Count ? OperateMailResultType.OPERATE_MAIL_NOT_EXIST
                    : mails.Any(m => m.Items.Count > 0) ? OperateMailResultType.OPERATE_MAIL_OK : OperateMailResultType.OPERATE_MAIL_FAIL;
                if (result == OperateMailResultType.OPERATE_MAIL_OK)
                    foreach (var m in mails)
                    {
                        foreach (var item in m.Items) s.Role.AddItem(item.cfg_id, item.count, change);
                        m.Items.Clear();
                        m.Read = true;
                    }
            }
            if (result == OperateMailResultType.OPERATE_MAIL_OK) PushChange(s, MsgIdEnum.MSG_OPEN_ATTACHMENT, change);
            Reply(s, MsgIdEnum.MSG_OPEN_ATTACHMENT, new OpenAttachmentResponse { result = result });
        }

        [Answers(MsgIdEnum.MSG_DELETE_READ_MAILS)]
        private void DeleteReadMails(Session s, DeleteReadMailsRequest req)
        {
            lock (state) s.Role.Mails.RemoveAll(m => m.Read && m.Items.Count == 0);
            Reply(s, MsgIdEnum.MSG_DELETE_READ_MAILS, new DeleteReadMailsResponse());
        }
    }
}
