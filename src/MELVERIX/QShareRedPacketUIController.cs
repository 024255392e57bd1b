/*
 * Confirms use of a selected bag item, shown with its icon and name, and shows how many members of
 * the player's guild are online. PostInit sends a guild online-count request. The registered
 * message handler writes the count only when the response says the player has a guild. SetInfo
 * writes to widgets that InitUI looks up, so it has to come after InitUI. Pressing use closes the
 * window, asks to use one of the stored item, sets the default chat channel to 8 and opens the
 * chat window.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QShareRedPacketUIController : QBaseController
    {
        private UILabel mOnlineCount ;
        private UILabel mNameLable;
        /// <summary>
        /// Set only by SetInfo; until then both ids stay 0 and would be sent as-is by the use
        /// button.
        /// </summary>
        private int mSelectedBagItemId;
        private int mSelectedBagItemCfgId;
        private Transform mIncon;   
        protected override void PreInit()
        {
            InitUI();
        }
        private void InitUI()
        {
            Transform transform = base.transform.Find("Root/Panel");
            Transform BtnClose = transform.Find("BtnClose");
            UIEventListener.Get(BtnClose.gameObject).onClick = OnClickClose;

            Transform useBtn = transform.Find("UseBtn");
            mIncon = transform.Find("Content/Icon");
            mNameLable = transform.Find("Content/NameLabel").GetComponent<UILabel>();
            mOnlineCount = transform.Find("Content/onlineCount").GetComponent<UILabel>();
            UIEventListener.Get(useBtn.gameObject).onClick = OnClcickUserBtn;
        }
        protected override void PostInit()
        {
            RequestGuildOnlineNum();
        }
        protected override void RegisterEvent()
        {
            QMessageService.Instance.RegisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_GUILD_ONLINE_NUM, GetGuildOnlineNumRespone_Handler);
        }
        protected override void UnregisterEvent()
        {
            QMessageService.Instance.UnregisterMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_GUILD_ONLINE_NUM, GetGuildOnlineNumRespone_Handler);
        }
        private void OnClcickUserBtn(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_ShareRedPacket");
            // Uses exactly one of the item; the count argument is fixed at 1.
            QBagData.Instance.RequestUseMaterial(mSelectedBagItemId, mSelectedBagItemCfgId, 1, string.Empty, 0, 0, 0);
            QChatService.Instance.localControl.SetDefaultChannelChatWindow(8);
            QUIManager.Instance.CreateUI("UI_Chat");
        }
        public void RequestGuildOnlineNum()
        {
            ProtoBuf.GetGuildOnlineNumRequest request = new ProtoBuf.GetGuildOnlineNumRequest();
            QMessageService.Instance.SendLogicMsg((int)ProtoBuf.MsgIdEnum.MSG_GET_GUILD_ONLINE_NUM, request);
        }

        void GetGuildOnlineNumRespone_Handler(QProtoMessage msg)
        {
            ProtoBuf.GetGuildOnlineNumResponse response = (ProtoBuf.GetGuildOnlineNumResponse)msg.Msg;
            // Without a guild the label keeps its prefab text.
            if (response.has_guild == true)
            {
                mOnlineCount.text = QLanguage.GetLangCustom("Allow_GET_PEOPLE_COUNT").Replace("%1", response.online_num.ToString());
            }            
        }
        public void SetInfo(int SelectedBagItemId ,int SelectedBagItemCfgId)
        {
            mSelectedBagItemId = SelectedBagItemId;
            mSelectedBagItemCfgId = SelectedBagItemCfgId;
            QGoodsIconParamStruct paramStruct = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(SelectedBagItemCfgId);
            QCommon.SetCommonItemSprite(mIncon, paramStruct, 1);
            mNameLable.text = QLanguage.GetLang(LangConfig.MATERIAL_NAME,SelectedBagItemCfgId);
        }
         private void OnClickClose(GameObject obj)
         {
             QUIManager.Instance.RemoveUIByName("UI_ShareRedPacket");
         }
    }

}
