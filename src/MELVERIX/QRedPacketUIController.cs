/*
 * Shows one red-packet popup and handles claiming it. Outside code calls SetInfo after setup; it
 * spawns the effect, fills the sender and packet names and the icon, and sets a lifetime. Update
 * counts that lifetime down each frame, then closes the popup and raises the list-update event,
 * unless SetInfo marked the packet as a guild packet with zero lifetime. Clicking the content
 * sends a claim request carrying the stored uuid. The response handler turns the result code into
 * a localized tip, closes the popup and sends that tip with the list-update event. Leaving the
 * guild also closes the popup.
 */
using UnityEngine;
namespace MELVERIX
{
    public class QRedPacketUIController : QBaseController
    {
        private UILabel mSrcName;
        private UILabel mRedPacketName;
        private Transform mEffect;
        private UISprite spriteIcon;
        /// <summary>
        /// Lifetime in seconds; 10 stays in effect if SetInfo is never called.
        /// </summary>
        private float mSurvive = 10;
        /// <summary>
        /// Uuid sent in the claim request and matched against responses.
        /// </summary>
        private string mRedPacketUuid = string.Empty;
        /// <summary>
        /// True by default; only SetInfo clears it, for a guild packet with a lifetime of 0.
        /// </summary>
        private bool isAotoRemove = true;

        protected override void PreInit()
        {
            InitUI();
        }

        private void InitUI()
        {
            Transform panel = transform.Find("Root/Panel");

            Transform content = panel.Find("Content");
            mSrcName = panel.Find("Content/SrcName").GetComponent<UILabel>();
            mRedPacketName = panel.Find("Content/RedPacketName").GetComponent<UILabel>();
            mEffect = panel.Find("effect");
            spriteIcon = panel.Find("Sprite").GetComponent<UISprite>();

            // The whole content area acts as the claim button.
            UIEventListener.Get(content.gameObject).onClick = OnClickRedPacket;
            UILabel mLabel2 = content.Find("Label2").GetComponent<UILabel>();
            mLabel2.text = QLanguage.GetLangCustom("RedPacket_Label2");

        }
        /// <summary>
        /// 初始化面板
        /// </summary>
        /// <param name="RedPacketUuid"></param>
        /// <param name="SrcName"></param>
        /// <param name="RedPacketId"></param>
        /// <param name="Survive"></param>
        public void SetInfo(string RedPacketUuid, string SrcName, int RedPacketId, int Survive)
        {
            // The effect is parented under mEffect, and particle scaling runs only when creation
            // returned an effect.
            QFxManager.FxInfo fx = QFxManager.Instance.CreateFx("UI_RedPacket_01", (int)QFxType.UI, mEffect);
            if (fx != null)
            {
                QFxManager.AutoScaleParticle(fx);
            }
            mSrcName.text = SrcName;
            mRedPacketUuid = RedPacketUuid;
            mSurvive = Survive;
            //获得红包名称
            mRedPacketName.text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, RedPacketId);

            //获取红包材料信息
            MaterialCfg mRedPacketMaterialCfg = CfgManager.GetConfigById<MaterialCfg>(RedPacketId);
            //获取红包内容信息
            RedPacketCfg mRedPacketCfg = CfgManager.GetConfigById<RedPacketCfg>(mRedPacketMaterialCfg.Para1);
            // The icon comes from the RedPacketCfg reached through the material config's Para1,
            // not from RedPacketId itself.
            spriteIcon.spriteName = mRedPacketCfg.Icon.ToString();
            // With a lifetime of 0, a guild packet never closes on its own. A packet of any other
            // type has mSurvive at 0 and closes on the next Update.
            if (mRedPacketCfg.Type == (int)RedPacketCfg.RedPacketType.GUILD && Survive == 0)
            {
                isAotoRemove = false;
            }
        }
        /// <summary>
        /// 点击红包事件
        /// </summary>
        /// <param name="obj"></param>
        void OnClickRedPacket(GameObject obj)
        {
            RequestGetRedPacket();
        }
        /// <summary>
        /// 发送获取红包请求
        /// </summary>
        private void RequestGetRedPacket()
        {
            // The request carries only the uuid.
            ProtoBuf.GetRedPacketRequest request = new ProtoBuf.GetRedPacketRequest();
            request.uuid = mRedPacketUuid;

            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_RED_PACKET, request);
        }

        /// <summary>
        /// 领取红包返回
        /// </summary>
        /// <param name="msg"></param>
        private void GetRedPacketRespone_Handler(QProtoMessage msg)
        {
            string str = null;
            ProtoBuf.GetRedPacketResponse response = msg.Msg as ProtoBuf.GetRedPacketResponse;
            // Responses whose uuid does not end with this popup's uuid are ignored entirely.
            if (response.uuid.EndsWith(mRedPacketUuid))
            {
                switch (response.result)
                {
                    case (int)GET_RED_PACKET_RESULT.SUCCESS:
                        {
                            break;
                        }
                    case (int)GET_RED_PACKET_RESULT.EXPIRED:
                        {
                            //“红包已失效！”
                            str = QLanguage.GetLangCustom("NO_RED_PACKET");
                            break;
                        }
                    case (int)GET_RED_PACKET_RESULT.ALREADY:
                        {
                            //“领取太慢了！”
                            str = QLanguage.GetLangCustom("GET_LATER");
                            break;
                        }
                    case (int)GET_RED_PACKET_RESULT.NO_GUILD:
                        {
                            //没有军团领了红包就没了。提示【没有军团，不能领取该红包】
                            str = QLanguage.GetLangCustom("NO_GUILD");
                            break;
                        }
                    default:
                        break;
                }
                // Runs for every result code; str stays null for SUCCESS and for unknown codes,
                // and that null is what the event carries.
                QUIManager.Instance.RemoveUIByName("UI_RedPacket");

                QEventCenter.Instance.SendEvent(QEventType.UPDATE_RAB_PACKET_LIST, str);
            }           
        }
        /// <summary>
        /// 退出军团成功
        /// </summary>
        /// <param name="param"></param>
        private void QuitGuildSuccess_Handler(object param)
        {
            QUIManager.Instance.RemoveUIByName("UI_RedPacket");
        }
        protected override void RegisterEvent()
        {
            //接受领取红包信息
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_RED_PACKET, GetRedPacketRespone_Handler);
            //监听退出军团成功（处理军团红包）
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_GUILD_QUIT_SUCCESS, QuitGuildSuccess_Handler);
        }

        protected override void UnregisterEvent()
        {
            //接受领取红包信息
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_RED_PACKET, GetRedPacketRespone_Handler);
            //监听退出军团成功（处理军团红包）
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_GUILD_QUIT_SUCCESS, QuitGuildSuccess_Handler);
        }

        /// <summary>
        /// The countdown uses Time.deltaTime, so a lifetime of 10 at a steady 60 fps runs out after
        /// about 600 frames. The event sent here has no tip argument, unlike the one in the claim
        /// path.
        /// </summary>
        void Update()
        {
            if (isAotoRemove)
            {
                mSurvive -= Time.deltaTime;
                if (mSurvive <= 0)
                {
                    QUIManager.Instance.RemoveUIByName("UI_RedPacket");
                    QEventCenter.Instance.SendEvent(QEventType.UPDATE_RAB_PACKET_LIST);
                    return;
                }
            }

        }
    }
}
