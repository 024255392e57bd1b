using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MELVERIX
{
    /// <summary>
    /// A MonoBehaviour, so Awake runs when the component is created and coroutines can be started
    /// from it. Each reply handler takes a single string, which is the only kind of argument a
    /// message sent to a GameObject by method name can carry.
    /// </summary>
    [ExportToLuaAttribute]
    public class SDKManager : MonoBehaviour
    {
        /// <summary>
        /// Item ids SDKOnPurchase reports for purchases made with diamonds.
        /// </summary>
        public enum SDKPurchaseType
        {
            CHANNEL_BUY_FREYA = 1,
            eSDKPT_MapExplore = 2,
        }

        public enum EShopType
        {
            MysteryShop = 3,
        }

        /// <summary>
        /// Where a purchase was made, passed as SDKOnPurchase's count.
        /// </summary>
        public enum SDKPurchasePaySource
        {
            PS_VIP = 1,
        }

        /// <summary>
        /// The SDK reports results as these integer codes. LoginResult checks only 1200, and
        /// PayResult switches on the 17xx values. QYSDKCODE_PAY_FAILED has no case in PayResult, so
        /// it reaches the default branch and changes nothing.
        /// </summary>
        public const int QYCODE_LOGIN_SUCCESSFUL = 1200;
        public const int QYSDKCODE_DOORDER_SUCCESSFUL = 1700;
        public const int QYSDKCODE_DOORDER_FAILED = 1701;
        public const int QYSDKCODE_PAY_SUCCESS = 1720;
        public const int QYSDKCODE_PAY_FAILED = 1721;
        public const int QYSDKCODE_PAY_CANCEL = 1722;
        public const int QYSDKCODE_PAY_PAYING = 1723;
        [ExportToLua] public static string PackageName = "packageName";

        private bool hasInitXG = false;
        private static SDKManager _instance;
        /// <summary>
        /// -1 means the MiscCfg switch has not been read yet. After the first read it holds Para1
        /// as an int, and only a value above zero enables the call. A negative Para1 leaves the
        /// sentinel state in place, so the config is read again on the next call.
        /// </summary>
        private int IsOpenOnReward = -1;
        private int IsOpenSDKOnPurchase = -1;
        private int SharePlatformType;

        public static bool loginSDKSuccess = false;

        /// <summary>
        /// The exact number of comma-separated "host:port" entries SetServerInfo accepts in the
        /// "address" value: login, game and chat, in that order.
        /// </summary>
        private static int SERVERPORTLENGTH = 3;
        //用户是否有切换账号按钮
        public static bool HasChangeAccountBtn = false;
        /// <summary>
        /// OnGetImageSuccess sets this flag and UploadHeadImageFromPhotoOrCapture clears it, so one
        /// picked image is uploaded at most once.
        /// </summary>
        private bool isBackFromPhotoOrCapture = false;
        [ExportToLua]
        public static SDKManager Instance
        {
            // This stays null until some SDKManager's Awake has run, so callers during early
            // startup can get null back.
            get { return _instance; }
        }
        protected void Awake()
        {
            // The last instance to wake overwrites the static, so with two components in the scene
            // Instance points at the newer one.
            _instance = this;

            GetChangeAccountType();
            GetPackageName();
        }
        //登录SDK
        public void Login()
        {
            // Only the LANMETIA case does anything. The reply is parsed later by LoginResult,
            // which sets loginSDKSuccess.
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        // The Java Login method is posted to the Android UI thread rather than
                        // called on Unity's thread. An exception thrown inside the runnable
                        // therefore happens later, on that thread, and not at this call site.
                        jo.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                        {
                            jo.Call("Login", new object[] { string.Empty, string.Empty });
                        }));
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 获取包名
        /// </summary>
        static void GetPackageName()
        {
        }
        //切换账号
        private void ChangeAccount()
        {
            // The same Java call as Login, with two empty strings. CreateLoginUI picks this path
            // when a user name is already known.
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        jo.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                        {
                            jo.Call("Login", new object[] { string.Empty, string.Empty });
                        }));
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }
        //打开退出页面
        public void ShowExitPanel()
        {
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        // Unlike Login, this is called directly on the current thread, without
                        // runOnUiThread.
                        jo.Call("ShowExit", new object[] { });
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }
        //登陆成功后返回值,目前返回参数(账号,账号ID,gameId(游戏ID),Token,IsTourist(是否游客登陆)
        //1200:登陆成功
        public void LoginResult(string result)
        {
            // The reply is a list of "key#value" pairs, each ending in '&'. For example
            // "result#1200&account#a&token#t&" decodes to three entries.
            Dictionary<string, string> dict = DecodeStringToDict(result);
            // A missing "result" key gives code 0, so the reply takes the failure branch. A
            // non-numeric value makes int.Parse throw before any state is changed.
            int code = dict.ContainsKey("result") ? int.Parse(dict["result"]) : 0;
            if (code == QYCODE_LOGIN_SUCCESSFUL)
            {
                loginSDKSuccess = true;
                QLoginData.Instance.CachedUserName = dict.ContainsKey("account") ? dict["account"] : string.Empty;
                QLoginData.Instance.CacheUserId = dict.ContainsKey("userid") ? dict["userid"] : string.Empty;
                QLoginData.Instance.CacheUserSign = dict.ContainsKey("sign") ? dict["sign"] : string.Empty;
                // Missing string fields become empty strings, and a missing GameId becomes 0.
                // GameId is later matched against RechargeCfg.ChargeType by
                // GetRechargeMonthCardCfg, so 0 finds only configs with ChargeType 0.
                QLoginData.Instance.GameId = dict.ContainsKey("GameId") ? int.Parse(dict["GameId"]) : 0;
                QLoginData.Instance.Token = dict.ContainsKey("token") ? dict["token"] : string.Empty;
                QLoginData.Instance.IsTourist = dict.ContainsKey("tourist") ? dict["tourist"] : string.Empty;
                // Server data is applied only on success. SetServerInfo needs "serverid" and
                // "servername" in the reply; without them the indexer throws KeyNotFoundException,
                // and the login event below is never sent.
                SetServerInfo(dict);
            }
            else
            {
                // Only the name and user id are cleared. Sign, GameId, Token and IsTourist keep
                // whatever an earlier successful login stored.
                loginSDKSuccess = false;
                QLoginData.Instance.CachedUserName = string.Empty;
                QLoginData.Instance.CacheUserId = string.Empty;
            }
            // Listeners receive the bool result after QLoginData has been updated, so they can
            // read the new values straight away.
            QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_LOGIN_SDK_RESULT, loginSDKSuccess);
        }
        #region 角色登录登录国服Service方法
        /// <summary>
        /// 设置服务器信息
        /// </summary>
        /// <param name="dict"></param>
        private void SetServerInfo(Dictionary<string, string> dict)
        {
            // A null dictionary returns before the selected-server event is sent.
            if (dict == null)
            {
                return;
            }
            // The server entry is created on first use, so later code can always reach
            // SelectedServer.id once this has run.
            if (QLoginData.Instance.SelectedServer == null)
            {
                QLoginData.Instance.SelectedServer = new QLoginData.ServerListItem();
            }
            // The id and name are written before the address is checked. A malformed address
            // therefore still leaves the new id and name in place.
            QLoginData.Instance.SelectedServer.id = int.Parse(dict["serverid"]);
            QLoginData.Instance.SelectedServer.name = dict["servername"];
            string address = dict.ContainsKey("address") ? dict["address"] : null;
            if (address != null)
            {
                // Example: "a:1,b:2,c:3" gives login a/1, game b/2, chat c/3. Any other count of
                // entries returns early, so EVENT_LOGIN_UPDATE_SELECTED is not sent.
                string[] addresses = address.Split(',');
                if (addresses.Length != SERVERPORTLENGTH)
                {
                    return;
                }
                // Each entry must contain ':' followed by a numeric port. Otherwise ipPort[1] is
                // out of range or int.Parse throws, and the earlier entries have already been
                // written by then.
                for (int i = 0; i < addresses.Length; i++)
                {
                    string[] ipPort = addresses[i].Split(':');
                    switch (i)
                    {
                        case 0:
                            QLoginData.Instance.SelectedServer.loginServerIp = ipPort[0];
                            QLoginData.Instance.SelectedServer.loginServerPort = int.Parse(ipPort[1]);
                            break;
                        case 1:
                            QLoginData.Instance.SelectedServer.gameServerIp = ipPort[0];
                            QLoginData.Instance.SelectedServer.gameServerPort = int.Parse(ipPort[1]);
                            break;
                        case 2:
                            QLoginData.Instance.SelectedServer.chatServerIp = ipPort[0];
                            QLoginData.Instance.SelectedServer.chatServerPort = int.Parse(ipPort[1]);
                            break;
                    }
                }
            }
            // Sent both when the address was applied and when no address key was present.
            QEventCenter.Instance.SendEvent(QEventType.EVENT_LOGIN_UPDATE_SELECTED);
        }
        #endregion        
        //打开登录页面
        [ExportToLua]
        public void EnterLoginUI()
        {
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        // Shows the SDK login directly. The Windows case does nothing here;
                        // CreateLoginUI opens the local account UI instead.
                        Login();
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }
        //创建登录界面
        public void CreateLoginUI(string username)
        {
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        // No known user name opens a fresh SDK login. A known one goes through
                        // ChangeAccount, which makes the same Java Login call.
                        if (string.IsNullOrEmpty(username))
                        {
                            Login();
                        }
                        else
                        {
                            ChangeAccount();//混服当中显示的界面和大区切换界面是一样的
                        }
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                        QUIManager.Instance.CreateUI("UI_LoginAccount");
                    }
                    break;
                default:
                    break;
            }
        }
        //创建选择服务器的界面
        public void CreateSeverUI()
        {
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        // Server selection needs a successful SDK login first. Otherwise the login
                        // is started instead, and the server UI is not opened in this call.
                        if (loginSDKSuccess)
                        {
                            SelectServer();
                        }
                        else
                        {
                            Login();
                        }

                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                        QUIManager.Instance.CreateUI("UI_ServerList");
                    }
                    break;
                default:
                    break;
            }
        }

        //进入游戏前的在验证服务器验证登陆信息
        public void EnterGameValid()
        {
            UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
            UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
            // Called without a platform check, so on other platforms the Java lookup itself is
            // attempted. EnterGameValidResult is the handler that then calls ConnectLoginServer.
            jo.Call("VerifyServer", new object[] { });
        }

        //返回信息：NGUT_HC#result#0&
        //result：0为验证成功。-1为验证失败                                         
        public void EnterGameValidResult(string result)
        {
            QLoginData.Instance.ConnectLoginServer();
        }
        //登陆验证，是否登陆有问题之类的
        public bool LoginValid()
        {
            // This check runs before the platform switch and covers every platform. A false flag
            // returns false with a "LoginFirst" tip even on Windows.
            if (!loginSDKSuccess)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("LoginFirst"), (int)EAutoType.Normal, (int)EBroadcast.Horizontal, 0f);
                return false;
            }
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        if (!loginSDKSuccess)
                        {
                            Login();
                            return false;
                        }
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                        // On Windows the local account flow must also have stored a user name in
                        // QLoginData before the check passes.
                        if (string.IsNullOrEmpty(QLoginData.Instance.CachedUserName))
                        {
                            QCommon.CreateAutoTips(QLanguage.GetLangCustom("LoginFirst"), (int)EAutoType.Normal, (int)EBroadcast.Horizontal, 0f);
                            return false;
                        }
                    }
                    break;
                default:
                    break;
            }
            return true;
        }//把传过来的参数分解
        private Dictionary<string, string> DecodeStringToDict(string target)
        {
            Dictionary<string, string> variables = new Dictionary<string, string>();
            // Pairs are separated by '&'. The part after the final '&' is never added, so a
            // message must end with '&' or its last pair is dropped. For example "a#1&b#2" yields
            // only a=1.
            string[] values = target.Split('&');
            for (int i = 0; i < values.Length - 1; i++)
            {
                string keyValue = values[i];
                string[] key_value = keyValue.Split('#');
                // Only the first two '#' parts are used, so "k#v#x" stores k=v. A piece without
                // '#' throws IndexOutOfRangeException, and a repeated key makes Dictionary.Add
                // throw.
                variables.Add(key_value[0], key_value[1]);
            }
            return variables;
        }

        /// <summary>
        /// 返回月卡类型配置
        /// </summary>
        /// <param name="type">月卡类型</param>
        /// <returns></returns>
        [ExportToLua]
        public RechargeCfg GetRechargeMonthCardCfg(int type)
        {
            // A linear scan over all RechargeCfg entries. It returns the first one whose
            // ChargeType equals the logged-in GameId and whose LastType equals the requested card
            // type, or null when none matches.
            IList<CfgBase> dataList = CfgManager.GetConfig<RechargeCfg>();
            for (int i = 0; i < dataList.Count; i++)
            {
                RechargeCfg cfg = dataList[i] as RechargeCfg;
                if (cfg != null && QLoginData.Instance.GameId == cfg.ChargeType && type == cfg.LastType)
                {
                    return cfg;
                }
            }
            return null;
        }

        [ExportToLua]
        public void RechargeMonthCard(int type)
        {
            // The config for this type is passed on; if none matches, Recharge sends an empty productId.
            Recharge(GetRechargeMonthCardCfg(type));
        }

        /// <summary>
        /// 充值
        /// </summary>
        [ExportToLua]
        public void Recharge(RechargeCfg cfg)
        {
            int amt = 0;//充值金额
            string extraData = "SExtraData";
            string productName = "SProductName";
            // Reading the player id and SelectedServer.id needs both singletons filled. A null
            // SelectedServer throws here, before the platform switch.
            string playerId = QYPlayerInfoData.Instance.PlayerId.ToString();
            string serverId = QLoginData.Instance.SelectedServer.id.ToString();
            // A null config still goes through to Java, with an empty productId.
            string productId = cfg != null ? cfg.ProductId : string.Empty;

            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        // Arguments are passed by position, so this order (amount 0, product name,
                        // server id, extra data, product id, player id) has to stay matched with
                        // the Java Recharge signature.
                        jo.Call("Recharge", new object[] { amt, productName, serverId, extraData, productId, playerId });
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:

                    break;
                default:
                    break;
            }
        }
        //游戏设置中静音情况:true:静音 false：声音打开
        public void OnMutedKeyChange(string muted)
        {
            // Only the exact string "1" mutes. Any other value, including null or "true", unmutes.
            bool mute = muted == "1" ? true : false;
            QSoundManager.Instance.SetMute(mute);
        }

        /// <summary>
        /// 分享成功通知服务器
        /// </summary>
        /// <param name="param"></param>
        private void NoticeServerShareSucess(object param)
        {
            QYPlayerInfoData.Instance.RequestNoticeShareSuccess();
        }

        public void OnReward(int count, string MsgId)
        {
            // MiscCfg XG_IsOpenReward is read once and cached. A missing config entry would make
            // the miscCfg.Para1 access throw.
            if (IsOpenOnReward < 0)
            {
                MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>((int)XGMiscIdType.XG_IsOpenReward);
                IsOpenOnReward = int.Parse(miscCfg.Para1);
            }
            if (IsOpenOnReward > 0)
            {
                switch (GameConfig.platformType)
                {
                    case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                        {
                        }
                        break;
                    case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                        {
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        [ExportToLua]
        public void SDKOnPurchase(int ItemId, double Price, int CostCount = 1)
        {
            // The same lazy read as OnReward, using XG_IsOpenSDKOnPurchase. Para1 must parse as an
            // int.
            if (IsOpenSDKOnPurchase < 0)
            {
                MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>((int)XGMiscIdType.XG_IsOpenSDKOnPurchase);
                IsOpenSDKOnPurchase = int.Parse(miscCfg.Para1);
            }
            if (IsOpenSDKOnPurchase > 0)
            {
                // The arguments are reordered for OnPurchase: count first, then the item id as
                // text, then the price. CostCount defaults to 1 for callers that omit it.
                OnPurchase(CostCount, ItemId.ToString(), Price);
            }
        }

        private void OnPurchase(int CostCount, string ItemId, double Price)
        {
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {

                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 提交角色信息
        /// </summary>
        public void DoSubmitExtendData()
        {
            // GetExtendData runs before the platform check, so PlayerInfo.public_info and
            // SelectedServer must be non-null even on Windows.
            string data = GetExtendData();
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        jo.Call("DoSubmitExtendData", new object[] { data });
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 获取玩家信息拓展数据
        /// </summary>
        private string GetExtendData()
        {
            // Builds
            // "Name,<name>#Level,<lvl>#RoleId,<id>#ServerId,<sid>#ServerName,<sname>#GuildName,<guild>".
            // Key and value are joined by ',' and pairs by '#', which is a different layout from
            // the replies DecodeStringToDict reads.
            StringBuilder sb = new StringBuilder();
            sb.Append("Name,");
            sb.Append(QYPlayerInfoData.Instance.Name);
            sb.Append("#");
            sb.Append("Level,");
            sb.Append(QYPlayerInfoData.Instance.Level.ToString());
            sb.Append("#");
            sb.Append("RoleId,");
            sb.Append(QYPlayerInfoData.Instance.PlayerId.ToString());
            sb.Append("#");
            sb.Append("ServerId,");
            sb.Append(QLoginData.Instance.SelectedServer.id.ToString());
            sb.Append("#");
            sb.Append("ServerName,");
            sb.Append(QLoginData.Instance.SelectedServer.name);
            sb.Append("#");
            sb.Append("GuildName,");
            // A player with no guild sends the literal text "GuildName" as the value, so the field
            // is never empty.
            sb.Append(string.IsNullOrEmpty(QYPlayerInfoData.Instance.PlayerInfo.public_info.guild_name) ? "GuildName" : QYPlayerInfoData.Instance.PlayerInfo.public_info.guild_name);
            // Trim removes only leading and trailing whitespace. Spaces inside a name are kept.
            return sb.ToString().Trim();
        }
        public static int batteryState = 100;
        //接受通知电池电量
        public void RefreshBattery(string SValue)
        {
            // Starts at 100 until the first notification arrives. A non-numeric value makes
            // int.Parse throw, and then no event is sent.
            batteryState = int.Parse(SValue);
            QEventCenter.Instance.SendEvent(QEventType.Battery_Refresh);
        }
        public static int networkState = 1;
        //接受通知网络连接情况
        public void RefreshNetwork(string SValue)
        {
            // Starts at 1 until notified.
            networkState = int.Parse(SValue);
            // Sends Battery_Refresh, the same event RefreshBattery raises, so one listener reads
            // both batteryState and networkState.
            QEventCenter.Instance.SendEvent(QEventType.Battery_Refresh);            
        }

        //游戏调用退出
        [ExportToLua]
        public void GameCallLogOut()
        {
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        // Only the LANMETIA case calls Java, passing a single empty string.
                        jo.Call("GameCallLogOut", new object[] { string.Empty });
                    } break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                        break;
                    default:
                        break;
            }
        }
        /// <summary>
        /// 接受创建角色的信息
        /// </summary>
        /// <param name="Name"></param>
        public void DoCreateRole(string Name)
        {
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        // The role name is passed through unchanged to Java DoCreateRole.
                        jo.Call("DoCreateRole", new object[] { Name });
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 玩家升级
        /// </summary>
        /// <param name="Level"></param>
        public void PlayerUpLevel(string Name, string Level)
        {
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        // Name and Level are passed as given strings; no player data is read here.
                        jo.Call("PlayerUpLevel", new object[] { Name, Level });
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }
        //RoleUpgrade  RoleCreate
        public void doReortOptData(string type, string level)
        {
            string name = QYPlayerInfoData.Instance.Name;
            string playerId = QYPlayerInfoData.Instance.PlayerId.ToString();
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        // Name and player id come from QYPlayerInfoData, while level and type come
                        // from the caller. The Java order is name, id, level, type, which differs
                        // from this method's own parameter order.
                        jo.Call("doReortOptData", new object[] { name, playerId, level, type });
                    }
                    break;

                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 获取玩家角色信息
        /// </summary>
        private void IOS_DoSubmitExtendData()
        {
            int iLevel = QYPlayerInfoData.Instance.Level;
            string playerId = QYPlayerInfoData.Instance.PlayerId.ToString();
            string serverId = QLoginData.Instance.SelectedServer.id.ToString();
        }

        /// <summary>
        /// 选服
        /// </summary>
        private void SelectServer()
        {
            // CreateSeverUI checks the same flag before calling, so this guard matters only for
            // other callers.
            if (!loginSDKSuccess)		//请先登录游戏通行证
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("LoginFirst"), (int)EAutoType.Normal, (int)EBroadcast.Horizontal, 0f);
                return;
            }
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        jo.Call("SelectServer", new object[] { });
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }

        //大区列表刷新后接受返回信息： NGUT_HC#servername#测试服&serverid#2&isnewserver#0&
        public void SelectServerResult(string result)
        {
            // The message carries serverid and servername. SetServerInfo also reads "address" when
            // it is present.
            Dictionary<string, string> dict = DecodeStringToDict(result);
            SetServerInfo(dict);
        }
        [ExportToLua]
        public void CallCustomerService()
        {
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        string loginUserName = QYPlayerInfoData.Instance.Name;
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        jo.Call("CallCSCenter", new object[] { });
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 绑定账号
        /// </summary>
        [ExportToLua]
        public void BindTourist()
        {
            switch (GameConfig.platformType)
            {
                case ProtoBuf.LoginPlatformType.LOGIN_SDK_LANMETIA:
                    {
                        UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                        // Opens the SDK binding flow. BindTouristResult receives the outcome.
                        jo.Call("BindUser", new object[] { });
                    }
                    break;
                case ProtoBuf.LoginPlatformType.LOGIN_WINDOWS:
                    {
                    }
                    break;
                default:
                    break;
            }
        }
        public void BindTouristResult(string result)
        {
            // The raw reply string is stored as IsTourist without parsing, the same field
            // LoginResult fills from its "tourist" key.
            QLoginData.Instance.IsTourist = result;
            QEventCenter.Instance.SendEvent(QEventType.TouristChange);
        }

        //初始化充值表情
        [ExportToLua]
        public void RechargeInit()
        {
        }
        static public void GetChangeAccountType()
        {
            HasChangeAccountBtn = false;
            HasChangeAccountBtn = true;
        }

        //购买成功后会返回信息  伯乐\.sdk支付成功后会通过unity 的消息机制发消息返回支付界面 PayResult(\"1700\");这个方法中
        //支付SDK 失败返回1701.游戏收到返回的标志后设计自己的页面逻辑。
        [ExportToLua]
        public void PayResult(string PayResult)
        {
            // Pay replies are ignored unless a gift-bag purchase is in progress.
            if (!QActivitySummaryData.Instance.IsPurchaseGiftBag) return;
            float buyTime = 0f;
            // The delay in seconds for the success timer comes from MiscCfg 520007's Para1, and
            // stays 0 if that entry is missing.
            MiscCfg miscCfg = CfgManager.GetConfigById<MiscCfg>(520007);
            if (miscCfg != null)
            {
                buyTime = float.Parse(miscCfg.Para1);
            }
            // A non-numeric reply makes int.Parse throw. Unknown numeric codes fall to default and
            // change nothing.
            int ResultCode = int.Parse(PayResult);
            switch (ResultCode)
            {
                // A created order blocks further gift-bag purchases until a cancel or order
                // failure allows them again.
                case QYSDKCODE_DOORDER_SUCCESSFUL://生成订单成功
                    {
                        QActivitySummaryData.Instance.IsAllowBuyPurchaseGiftBag = false;
                    }
                    break;
                // Cancel and order failure share one path: the pending success timer is dropped
                // and buying is allowed again.
                case QYSDKCODE_PAY_CANCEL://支付取消
                case QYSDKCODE_DOORDER_FAILED://生成订单失败
                    {
                        QEventCenter.Instance.RemoveTimerEvent(QEventType.PurchaseGiftBag_Success);
                        QActivitySummaryData.Instance.IsAllowBuyPurchaseGiftBag = true;
                    }
                    break;
                case QYSDKCODE_PAY_SUCCESS://支付成功
                    {
                    }
                    break;
                case QYSDKCODE_PAY_PAYING://正在支付e
                    {
                        QActivitySummaryData.Instance.IsAllowBuyPurchaseGiftBag = false;
                        QEventCenter.Instance.RemoveTimerEvent(QEventType.PurchaseGiftBag_Success);
                        // The old timer is removed first, so repeated "paying" replies restart the
                        // countdown instead of queueing several PurchaseGiftBag_Success events.
                        QEventCenter.Instance.SendTimerEvent(QEventType.PurchaseGiftBag_Success, null,buyTime,false,1);
                    }
                    break;
                default:
                    break;
            }
        }
        //从相册获取照片
        [ExportToLua]
        public void DoGetImageFromPhoto()
        {
            try
            {
                UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                jo.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    jo.Call("GetImageFromPhoto", new object[] { string.Empty });
                }));
            }
            catch (Exception e)
            {
                // Only exceptions from building the Java objects or posting the runnable are
                // caught here. A failure inside GetImageFromPhoto happens later on the UI thread.
                QDebug.Log("DoGetImageFromPhoto: " + e.ToString());
            }
        }
        //从相机拍照
        [ExportToLua]
        public void DoGetImageFromCapture(GameObject obj)
        {
            try
            {
                UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
                jo.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    jo.Call("GetImageFromCapture", new object[] { string.Empty });
                }));
            }
            catch (Exception e)
            {
                QDebug.Log("DoGetImageFromCapture: " + e.ToString());
            }
        }
        //libPath 图片存储路径 成功后调用
        public void OnGetImageSuccess(string param)
        {
            QDebug.Log("=====OnGetImageSuccess======");
            // The flag lets the delayed upload run once.
            isBackFromPhotoOrCapture = true;
            // The upload is deferred 0.2 s on the Main_Frame timer rather than run inside this
            // reply handler.
            QEventCenter.Instance.SendTimerActionEvent(QEventType.Main_Frame, (p) =>
            {
                UploadHeadImageFromPhotoOrCapture();
            }, null, 0.2f);
        }
        public void UploadHeadImageFromPhotoOrCapture()
        {
            // Both the flag and QMessageService connection 2 are required. If the connection is
            // down, the flag stays set and a later call can still upload.
            if (isBackFromPhotoOrCapture && QMessageService.Instance.IsConnected(2))
            {
                // Cleared before reading the file, so a read failure does not cause another upload
                // attempt on the next call.
                isBackFromPhotoOrCapture = false;
                // Reads the fixed file head_image.png under persistentDataPath. File.ReadAllBytes
                // throws if that file does not exist.
                string filePath = Application.persistentDataPath + "/head_image.png";
                {
                    byte[] bytes = System.IO.File.ReadAllBytes(filePath);
                    Texture2D tex = new Texture2D(1, 1, TextureFormat.RGB24, false);
                    // LoadImage resizes the 1x1 texture to the image's own size, so the initial
                    // dimensions do not matter.
                    tex.LoadImage(bytes);
                    QResourceManager.Instance.UploadHeadImage(tex);
                }
            }
        }

        //点击分享入口
        [ExportToLua]
        public void OnClickShare(int PlatformType)
        {
            UnityEngine.AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
            UnityEngine.AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
            jo.Call("InitShare", new object[] { });
            // Application.CaptureScreenshot writes the file at the end of the frame, under
            // persistentDataPath on device, which is where SaveImageToPhoto and GetScreenshot2
            // look for it.
            Application.CaptureScreenshot("Screenshot.png");
            // The chosen platform is kept on the instance, because the share continues across a
            // timer and a coroutine after this method returns.
            SharePlatformType = PlatformType;
            {
                QUIManager.Instance.CreateUI("UI_ShareLogo");
                QUIManager.Instance.RemoveUIByName("UI_Share");
                QEventCenter.Instance.SendEvent(QEventType.BattleWindow_Btn, true);
                // After 1.2 s ShareUIWait_Handler starts the SaveImage coroutine, giving the
                // screenshot time to be written before it is used.
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.EVENT_LOGIC_SHARE_UI_WAIT, ShareUIWait_Handler, null, 1.2f, 1);
            }

        }
        //截图要延时执行才能得到图像，否则图片空
        private void ShareUIWait_Handler(object param)
        {
            // Coroutines need a live MonoBehaviour, so disabling or destroying this object stops
            // the chain before the confirm UI appears.
            base.StartCoroutine(SaveImage());
        }
        IEnumerator SaveImage()
        {
            // Yielding an int waits one frame, the same as yield return null; the value 2 does not
            // mean two frames.
            yield return 2;//去掉ui截图，不可去掉，否则为黑屏截图
            SaveImageToPhoto();
            QUIManager.Instance.RemoveUIByName("UI_ShareLogo");
            QUIManager.Instance.CreateUI("UI_ConfirmShare");
            QEventCenter.Instance.SendEvent(QEventType.Share_ShowLogo, true);
        }

        //调用系统接口保存截图
        private void SaveImageToPhoto()
        {
            // The same file name CaptureScreenshot wrote in OnClickShare. Java receives the full
            // path.
            string path = Application.persistentDataPath + "/Screenshot.png";
            AndroidJavaClass jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
            jo.Call("SaveImageToPhotos", new object[] { path });
        }

        [ExportToLua]
        public Texture2D GetScreenshot2()
        {
            int w = 0; int h = 0;
            // Float ratio of width to height, so a scaled-down size keeps the screen aspect for
            // both landscape and portrait screens.
            float ratio = (float)Screen.width / Screen.height;
            //宽小于1024时直接取原尺寸  否则高度换算
            if (Screen.width >= 1024)
            {
                w = 1024;
                // Widths of 1024 or more are scaled to 1024 with the aspect kept. 1920x1080 gives
                // ratio 1.777 and h = 576, while portrait 1080x1920 gives ratio 0.5625 and h =
                // 1820.
                h = (int)(w / ratio);
            }
            else
            {
                w = Screen.width;
                h = Screen.height;
            }
            // These sizes hold only if the PNG is missing, because LoadImage below replaces them
            // with the PNG's own size.
            Texture2D tex = new Texture2D(w, h, TextureFormat.RGB24, false);
            string pngImagePath = Application.persistentDataPath + "/Screenshot.png";
            string jpgImagePath = Application.persistentDataPath + "/Screenshot.jpg";
            if (File.Exists(pngImagePath))
            {
                byte[] bytes = System.IO.File.ReadAllBytes(pngImagePath);
                if (bytes != null)
                {
                    tex.LoadImage(bytes);
                    // Quality 80 JPG written beside the PNG. DestroyShareSDK deletes only the PNG.
                    bytes = tex.EncodeToJPG(80);
                    System.IO.File.WriteAllBytes(jpgImagePath, bytes);
                }
            }
            else
            {
                QDebug.Log("=====Screenshot.png==not exists====");
            }
            // Compression happens after the JPG is written, so it affects only the returned
            // texture and not the file. Without a PNG the returned texture is blank at the
            // computed size.
            tex.Compress(true);
            return tex;
        }
        //确定分享图片
        [ExportToLua]
        public void ConfirmShare()
        {
            QDebug.Log(DEBUG_LEVEL.DLOG, "ConfirmShare");
            // Nothing more happens in this method unless the MI_WeChat_Tile config exists.
            MiscCfg shareCfg = CfgManager.GetConfigById<MiscCfg>((int)MiscIdType.MI_WeChat_Tile);
            if (shareCfg == null)
            {
                return;
            }
            string title = shareCfg.Para1;
            string text = shareCfg.Para1;
            string url = shareCfg.Para2;
            string imagePath = Application.persistentDataPath + "/Screenshot.jpg";
        }
        //分享返回性回调
        public void shareCallBack(string param)
        {
            // A null reply returns silently, with no cancel tip.
            if (param == null) return;
            QDebug.Log(DEBUG_LEVEL.DLOG, "shareCallBack  " + param);
            int result = 0;
            // Text that fails to parse leaves result at 0, so it is treated like a cancel.
            int.TryParse(param, out result);
            if (result == 1)//成功那就发送成果的领取奖励
            {
                if (QYPlayerInfoData.Instance.PlayerInfo.share_state_type == 0)
                {
                    // The server is notified only when share_state_type is 0.
                    // NoticeServerShareSucess runs from the timer 0.5 s later.
                    QEventCenter.Instance.SendTimerHandlerEvent(QEventType.NoticeServerShareSucess, NoticeServerShareSucess, null,0.5f,1000);
                }
            }
            else
            {
                // Every result other than 1 shows the "Cancel_share" tip.
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Cancel_share"), (int)EAutoType.Normal, (int)EBroadcast.Horizontal, 0f);
            }
        }

        //分享回来清理照片缓存
        [ExportToLua]
        public void DestroyShareSDK()
        {
            // File.Delete does not throw when the file is absent, so calling this twice is
            // harmless. Screenshot.jpg is left in place.
            File.Delete(Application.persistentDataPath + "/Screenshot.png");
        }
    }


    /// <summary>
    /// Transform相关数据
    /// </summary>
    public class TransformData
    {
        /// <summary>
        /// Only fields, no logic. The Vector3 values are structs and are copied on assignment,
        /// while parent is a reference to a live Transform.
        /// </summary>
        public Vector3 position;
        public Vector3 rotation;

        public Vector3 localPosition;
        public Vector3 localRotation;
        public Vector3 localScale;
        public Transform parent;
    }
}
