/*
 * Builds a chat sharing popup with six tabs whose entries, when clicked, go into the chat input as
 * emotion tokens or hyperlinks. PreInit runs InitWindow, which looks up every UI node, builds the
 * tab buttons once and opens tab 0; SwitchTab then shows one content scroll view and fills it.
 * Emotion and quick-command entries are instantiated once from templates. The pet, pet spirit,
 * signet and trade tabs copy their data into per-tab lists and page it through QGridLoop rows of
 * two items, which OnItemChange binds. The trade tab only sends a request, and its list is filled
 * when the my-trade-info event arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace MELVERIX
{
    // 聊天大分享窗口
    public class QChatShareWindow : QBaseController
    {
        #region 成员

        /// <summary>
        /// Supplies ChatMsgMaxLength for the length checks and the inputControl that every
        /// insertion goes through.
        /// </summary>
        public QChatLogic chatLogic;
        /// <summary>
        /// Only OnClick_BtnEmoIcon checks this for null; the hyperlink and command handlers read it
        /// directly.
        /// </summary>
        public UIInput chatInput;

        #endregion

        #region 变量
        private GameObject _tabPfb;
        private GameObject _emoPfb;
        private GameObject _cmdPfb;
        private Transform _doublePfb;
        private UIScrollView _emoListView;
        private UIScrollView _cmdListView;
        private UIScrollView _petListView;
        private UIScrollView _petSpiritListView;
        private UIScrollView _tradeListView;
        private UIScrollView _signetListView;
        private Transform _tabGridT;
        private Transform _emoGridT;
        private Transform _cmdGridT;
        private UIGrid _emoGrid;
        private UIGrid _cmdGrid;

        private QGridLoop _shareTradeGrid;
        private QGridLoop _shareSignetGrid;
        private QGridLoop _sharePetGrid;
        private QGridLoop _sharePetSpiritGrid;

        /// <summary>
        /// These three lists hold the items this window instantiated, so Clear can destroy exactly
        /// those objects.
        /// </summary>
        private List<Transform> _tabListItems = new List<Transform>();
        private List<Transform> _emoListItems = new List<Transform>();
        private List<Transform> _cmdListItems = new List<Transform>();

        /// <summary>
        /// Current tab, 0 to 5. OnItemChange also reads it to decide which data list a row binds
        /// to, because all four grid loops share that one delegate.
        /// </summary>
        private int _tabIndex;
        /// <summary>
        /// Each newFlag stays true until its grid is filled for the first time. The first fill
        /// calls SetDelegate and Init, and later fills only call UpdateDataSource. Each _tmp list
        /// is this window's own copy of the data that its grid's rows index into.
        /// </summary>
        private bool newFlag_Pet = true;
        private List<PetDto> _tmpPetItemsDataList = new List<PetDto>();
        private bool newFlag_PetSpirit = true;
        private List<PetSpiritDto> _tmpPetSpiritItemsDataList = new List<PetSpiritDto>();
        private bool newFlag_Signet = true;
        private List<SignetDto> _tmpSignetItemsDataList = new List<SignetDto>();
        private bool newFlag_Trade = true;
        private List<TradeItemDto> _tmpTradeItemsDataList = new List<TradeItemDto>();

        /// <summary>
        /// Emotion icons are numbered 1 to 36 and named with three digits, so they run from "001"
        /// to "036".
        /// </summary>
        private const int EMOTION_ICON_COUNT = 36;
        /// <summary>
        /// Must match the six cases of SwitchTab; ShowTabList creates exactly this many buttons.
        /// </summary>
        private const int TAB_COUNT = 6;
        /// <summary>
        /// Tabs 0, 4 and 5 take their label from this prefix plus the index, for example
        /// "CHATSHAREWINDOW_TAB_4"; tabs 1 to 3 use shared language keys instead.
        /// </summary>
        private const string _tabButtonNamePerfix = "CHATSHAREWINDOW_TAB_";
        private const int CREATE_GRID_LOOP_COUNT = 4;

        #endregion

        #region 方法

        /// <summary>
        /// Every field below is assigned here from hard-coded child paths, so this must run before
        /// any other method. If a node is renamed, Find returns null and the next member access
        /// throws.
        /// </summary>
        void InitWindow()
        {
            Transform root = transform.Find("Root/Panel");
            UIEventListener.Get(transform.Find("Root/MaskBG").gameObject).onClick = OnClick_Mask;

            Transform templates = root.Find("Templates");
            _tabPfb = templates.Find("TabItem").gameObject;
            _emoPfb = templates.Find("RightItem_Emo").gameObject;
            _cmdPfb = templates.Find("RightItem_Cmd").gameObject;
            // Row template handed to every QGridLoop.Init call; each row it produces shows two
            // shared items.
            _doublePfb = templates.Find("DoubleItem");

            Transform list = root.Find("TabList");
            _tabGridT = list;

            list = root.Find("ContentsEmo");
            _emoListView = list.GetComponent<UIScrollView>();
            _emoGridT = list.Find("EmoGrid");

            list = root.Find("ContentsPet");
            _petListView = list.GetComponent<UIScrollView>();
            _sharePetGrid = list.Find("SharePetGrid").GetComponent<QGridLoop>();

            list = root.Find("ContentsPetSpirit");
            _petSpiritListView = list.GetComponent<UIScrollView>();
            _sharePetSpiritGrid = list.Find("SharePetSpiritGrid").GetComponent<QGridLoop>();

            list = root.Find("ContentsTrade");
            _tradeListView = list.GetComponent<UIScrollView>();
            _shareTradeGrid = list.Find("ShareTradeGrid").GetComponent<QGridLoop>();

            list = root.Find("ContentsCmd");
            _cmdListView = list.GetComponent<UIScrollView>();
            _cmdGridT = list.Find("CmdGrid");

            list = root.Find("ContentsSignet");
            _signetListView = list.GetComponent<UIScrollView>();
            _shareSignetGrid = list.Find("ShareSignetGrid").GetComponent<QGridLoop>();

            // _emoGridT and _cmdGridT must already be found above before their UIGrid components
            // can be read.
            _emoGrid = _emoGridT.GetComponent<UIGrid>();
            _cmdGrid = _cmdGridT.GetComponent<UIGrid>();

            // The tab buttons must exist before SwitchTab, because its UpdateTabList call
            // highlights entries of _tabListItems.
            ShowTabList();
            SwitchTab(0);
        }

        /// <summary>
        /// Destroys only the tab, emotion and command items; the grid-loop rows are not touched
        /// here. DoDestroy calls it.
        /// </summary>
        void Clear()
        {
            ClearTabList();
            ClearEmoList();
            ClearCmdList();
        }

        /// <summary>
        /// Shows the scroll view for id, hides the other five, and then fills the visible one. An
        /// id outside 0 to 5 leaves every view as it was but still updates the highlight.
        /// </summary>
        void SwitchTab(int id)
        {
            _tabIndex = id;
            switch (_tabIndex)
            {
                case 0: // 表情
                    _emoListView.gameObject.SetActive(true);
                    _petListView.gameObject.SetActive(false);
                    _petSpiritListView.gameObject.SetActive(false);
                    _signetListView.gameObject.SetActive(false);
                    _tradeListView.gameObject.SetActive(false);
                    _cmdListView.gameObject.SetActive(false);

                    ShowEmoList();
                    break;
                case 1: // 宠物
                    _emoListView.gameObject.SetActive(false);
                    _petListView.gameObject.SetActive(true);
                    _petSpiritListView.gameObject.SetActive(false);
                    _signetListView.gameObject.SetActive(false);
                    _tradeListView.gameObject.SetActive(false);
                    _cmdListView.gameObject.SetActive(false);

                    ShowSharePetList();
                    break;
                case 2: // 战灵
                    _emoListView.gameObject.SetActive(false);
                    _petListView.gameObject.SetActive(false);
                    _petSpiritListView.gameObject.SetActive(true);
                    _signetListView.gameObject.SetActive(false);
                    _tradeListView.gameObject.SetActive(false);
                    _cmdListView.gameObject.SetActive(false);

                    ShowSharePetSpiritList();
                    break;
                case 3: // 印记
                    _emoListView.gameObject.SetActive(false);
                    _petListView.gameObject.SetActive(false);
                    _petSpiritListView.gameObject.SetActive(false);
                    _signetListView.gameObject.SetActive(true);
                    _tradeListView.gameObject.SetActive(false);
                    _cmdListView.gameObject.SetActive(false);

                    ShowShareSignetList();
                    break;
                case 4: // 交易
                    _emoListView.gameObject.SetActive(false);
                    _petListView.gameObject.SetActive(false);
                    _petSpiritListView.gameObject.SetActive(false);
                    _signetListView.gameObject.SetActive(false);
                    _tradeListView.gameObject.SetActive(true);
                    _cmdListView.gameObject.SetActive(false);

					// The trade tab does not fill itself here. ShowShareTradeList runs from
					// MyTradeInfoUpdate_Handler when ID_ON_MARKET_MYTRADE_INFO is raised.
					QTradeData.Instance.RequestGetMyTradeInfo();
                    break;
                case 5: // 快捷命令
                    _emoListView.gameObject.SetActive(false);
                    _petListView.gameObject.SetActive(false);
                    _petSpiritListView.gameObject.SetActive(false);
                    _signetListView.gameObject.SetActive(false);
                    _tradeListView.gameObject.SetActive(false);
                    _cmdListView.gameObject.SetActive(true);

                    ShowCmdList();
                    break;
                default:
                    break; 
            }

            UpdateTabList();
        }

        /// <summary>
        /// Turns on the "HL" child only for the button whose position equals _tabIndex; an
        /// out-of-range index leaves every button unhighlighted.
        /// </summary>
        void UpdateTabList()
        {
            for (int i = 0; i < _tabListItems.Count; ++i)
            {
                _tabListItems[i].Find("HL").gameObject.SetActive(i == _tabIndex);
            }
        }

        void ClearTabList()
        {
            foreach (Transform item in _tabListItems)
            {
                Destroy(item.gameObject);
            }
            _tabListItems.Clear();
        }

        /// <summary>
        /// The tabs are built only once. If the grid already has children, the existing buttons are
        /// kept.
        /// </summary>
        void ShowTabList()
        {
            if (_tabGridT.childCount > 0)
            {
                return;
            }

            for (int i = 0; i < TAB_COUNT; ++i)
            {
                GameObject itemGo = Instantiate(_tabPfb) as GameObject;
                itemGo.SetActive(true);
                // OnClick_TabBtnIcon reads the tab index back from the digits at the end of this
                // name, for example "tab_3" gives 3.
                itemGo.name = "tab_" + i;

                UIEventListener.Get(itemGo).onClick = OnClick_TabBtnIcon;

                Transform itemT = itemGo.transform;
                itemT.parent = _tabGridT;
                itemT.LocalNormalize();

                string tabName = string.Empty;
                switch (i)
                {
                    case 1:
                        tabName = QLanguage.GetLangCustom("Common_Pet");
                        break;
                    case 2:
                        tabName = QLanguage.GetLangCustom("Common_Pet_Spirit");
                        break;
                    case 3:
                        tabName = QLanguage.GetLangCustom("Common_Signet");
                        break;
                    default:
                        tabName = QLanguage.GetLangCustom(_tabButtonNamePerfix + i);
                        break;
                }
                itemT.Find("Label").GetComponent<UILabel>().text = tabName;

                _tabListItems.Add(itemT);
            }
        }

        void OnClick_TabBtnIcon(GameObject g)
        {
            int id = QCommon.GetIntFromStringEnding(g.name);
            // Clicking the tab that is already open does nothing, so its list is not rebuilt or
            // scrolled back.
            if (_tabIndex != id)
            {
                SwitchTab(id);
            }
        }

        void ClearEmoList()
        {
            foreach (Transform item in _emoListItems)
            {
                Destroy(item.gameObject);
            }
            _emoListItems.Clear();
        }

        /// <summary>
        /// The grid is built only on the first visit to the tab; later visits reuse the existing
        /// icons and their scroll position.
        /// </summary>
        void ShowEmoList()
        {
            if (_emoGridT.childCount > 0)
            {
                return;
            }

            for (int i = 1; i <= EMOTION_ICON_COUNT; ++i)
            {
                GameObject go = Instantiate(_emoPfb) as GameObject;
                go.SetActive(true);

                SELLERIX_UIAnimSp anim = go.GetComponent<SELLERIX_UIAnimSp>();
                // Three-digit numbering: i = 7 gives "007". The object name and the animation
                // frame prefix "007_" both come from it.
                string file = i.ToString("000");
                go.name = file;
                anim.namePrefix = file + "_";
                anim.framesPerSecond = 10;
                anim.Play(-1f, true);

                UIEventListener.Get(go).onClick = OnClick_BtnEmoIcon;

                Transform root = go.transform;
                // The description text is looked up with the icon number i, so label and icon
                // share the same 1-based numbering.
                root.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLang(LangConfig.EXPRESSION_DESC, i);

                root.parent = _emoGridT;
                root.LocalNormalize();

                _emoListItems.Add(root);
            }

            // The grid is re-laid out and the scroll view reset only after all 36 children have
            // been parented.
            _emoGrid.repositionNow = true;
            _emoListView.ResetPosition();
        }

        /// <summary>
        /// Inserts the token "#" + name + "#", for example "#007#", which is five characters long.
        /// The check rejects only a total strictly above ChatMsgMaxLength, so with a limit of 100
        /// and 95 characters already typed, the token still fits exactly.
        /// </summary>
        void OnClick_BtnEmoIcon(GameObject g)
        {
            string str = "#" + g.name + "#";
            if (chatInput != null)
            {
                // The input's validator is detached while the text is inserted and put back
                // afterwards. Both branches reach the restore line, so the validator is never left
                // null.
                UIInput.OnValidate temp = chatInput.onValidate;
                chatInput.onValidate = null;
                if (chatInput.value.Length + str.Length > chatLogic.ChatMsgMaxLength)
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Input_MSG_OverLength"), 3, 1);
                }
                else
                {
                    chatLogic.inputControl.InsertTextFromInput(str);
                }
                chatInput.onValidate = temp;
            }            
        }

        /// <summary>
        /// A null PetList leaves an empty copy, which gives zero rows.
        /// </summary>
        void ShowSharePetList()
        {
            List<PetDto> petList = QYPetData.Instance.PetList;

            _tmpPetItemsDataList.Clear();
            if (petList != null)
            {
                _tmpPetItemsDataList.AddRange(petList);
            }

            if (newFlag_Pet)
            {
                _sharePetGrid.SetDelegate(OnItemChange);
                // Each row shows two items, so the row count rounds up: 5 pets give (5+1)/2 = 3
                // rows, and the last row has one item.
                _sharePetGrid.Init((_tmpPetItemsDataList.Count + 1) / 2, QChatShareWindow.CREATE_GRID_LOOP_COUNT, _doublePfb);
                newFlag_Pet = false;
            }
            else
            {
                _sharePetGrid.UpdateDataSource((_tmpPetItemsDataList.Count + 1) / 2);
            }
            // Every time the tab is shown, the list scrolls back to the top.
            _sharePetGrid.SetScrollPosition(0);
        }

        void ShowSharePetSpiritList()
        {
            List<PetSpiritDto> list = QYBagData.Instance.BagGoods.PetSpiritList;

            _tmpPetSpiritItemsDataList.Clear();
            if (list != null)
            {
                _tmpPetSpiritItemsDataList.AddRange(list);
            }
            if (newFlag_PetSpirit)
            {
                _sharePetSpiritGrid.SetDelegate(OnItemChange);
                _sharePetSpiritGrid.Init((_tmpPetSpiritItemsDataList.Count + 1) / 2, QChatShareWindow.CREATE_GRID_LOOP_COUNT, _doublePfb);
                newFlag_PetSpirit = false;
            }
            else
            {
                _sharePetSpiritGrid.UpdateDataSource((_tmpPetSpiritItemsDataList.Count + 1) / 2);
            }
            _sharePetSpiritGrid.SetScrollPosition(0);
        }

        void ShowShareSignetList()
        {
            List<SignetDto> list = null;
            // The bag fills the list through the ref argument. The null check below covers the
            // case where it stays null.
            QYBagData.Instance.BagGoods.GetListCopySignet(ref list, QBagGoods.CopyListOption.All);

            _tmpSignetItemsDataList.Clear();
            if (list != null)
            {
                _tmpSignetItemsDataList.AddRange(list);
            }

            if (newFlag_Signet)
            {
                _shareSignetGrid.SetDelegate(OnItemChange);
                _shareSignetGrid.Init((_tmpSignetItemsDataList.Count + 1) / 2, QChatShareWindow.CREATE_GRID_LOOP_COUNT, _doublePfb);
                newFlag_Signet = false;
            }
            else
            {
                _shareSignetGrid.UpdateDataSource((_tmpSignetItemsDataList.Count + 1) / 2);
            }
            _shareSignetGrid.SetScrollPosition(0);
        }

        void ShowShareTradeList()
        {
            // A missing MyTradeInfo is treated like an empty list.
            List<TradeItemDto> tradeList = QTradeData.Instance.MyTradeInfo != null ? QTradeData.Instance.MyTradeInfo.item : null;

            _tmpTradeItemsDataList.Clear();
            if (tradeList != null)
            {
                for (int i = 0; i < tradeList.Count; ++i)
                {
                    TradeItemDto item = tradeList[i];
                    // Only items whose status is 0 are offered for sharing; the original comment
                    // marks these as currently listed.
                    if (item.status == 0) // 上架中
                    {
                        _tmpTradeItemsDataList.Add(item);
                    }
                }
            }

            // The comparison returns -1 only when y is a precious trade item and x is not, and 0
            // in every other case. The list is then reversed.
            _tmpTradeItemsDataList.Sort(
                delegate(TradeItemDto x, TradeItemDto y)
                {
                    if (QTradeData.IsPresiousTradeItem(y) && !QTradeData.IsPresiousTradeItem(x))
                    {
                        return -1;
                    }

                    return 0;
                }
                );
            _tmpTradeItemsDataList.Reverse();

            if (newFlag_Trade)
            {
                _shareTradeGrid.SetDelegate(OnItemChange);
                _shareTradeGrid.Init((_tmpTradeItemsDataList.Count + 1) / 2, QChatShareWindow.CREATE_GRID_LOOP_COUNT, _doublePfb);
                newFlag_Trade = false;
            }
            else
            {
                _shareTradeGrid.UpdateDataSource((_tmpTradeItemsDataList.Count + 1) / 2);
            }
            _shareTradeGrid.SetScrollPosition(0);
        }

        /// <summary>
        /// Shared by all four grid loops. cellInfo.index is a row number, and that row shows items
        /// index*2 and index*2+1 of the list for the current tab. With 5 items, row 2 starts at
        /// index 4, shows item 4 on the left and passes null for the missing right item. Tabs 0 and
        /// 5 have no case, so their rows are left unchanged.
        /// </summary>
        void OnItemChange(QGridLoop.CellInfo cellInfo)
        {
            var go = cellInfo.transCell.gameObject;
            // Position in the data list of the first of the two items in this row.
            int index = cellInfo.index * 2;

            QChatShareListDoubleItem itemCtrl = null;
            itemCtrl = go.GetComponent<QChatShareListDoubleItem>();
            if (itemCtrl != null)
            {
                switch (_tabIndex)
                {
                    case 1: // Pet
                        {
                            // The three-digit suffix is the item index: row 2 is named "DBP_004".
                            go.name = "DBP_" + index.ToString("000");
                            // A row with no first item is hidden, and the method returns before
                            // any click callbacks are assigned.
                            if (index >= _tmpPetItemsDataList.Count)
                            {
                                go.SetActive(false);
                                return;
                            }

                            itemCtrl.onClick = OnClick_BtnShareItem;
                            itemCtrl.onClickIcon = OnClick_BtnShareItemIcon;
                            itemCtrl.ShowPetItems(_tmpPetItemsDataList[index], (index + 1) < _tmpPetItemsDataList.Count ? _tmpPetItemsDataList[index + 1] : null);
                        }
                        break;
                    case 2: // petspirit
                        {
                            go.name = "DBS_" + index.ToString("000");
                            if (index >= _tmpPetSpiritItemsDataList.Count)
                            {
                                go.SetActive(false);
                                return;
                            }

                            itemCtrl.onClick = OnClick_BtnShareItem;
                            itemCtrl.onClickIcon = OnClick_BtnShareItemIcon;
                            itemCtrl.ShowPetSpiriteItems(_tmpPetSpiritItemsDataList[index], (index + 1) < _tmpPetSpiritItemsDataList.Count ? _tmpPetSpiritItemsDataList[index + 1] : null);
                        }
                        break;
                    case 3: // signet
                        {
                            go.name = "DBSG_" + index.ToString("000");
                            if (index >= _tmpSignetItemsDataList.Count)
                            {
                                go.SetActive(false);
                                return;
                            }

                            itemCtrl.onClick = OnClick_BtnShareItem;
                            itemCtrl.onClickIcon = OnClick_BtnShareItemIcon;
                            itemCtrl.ShowSignetItems(_tmpSignetItemsDataList[index], (index + 1) < _tmpSignetItemsDataList.Count ? _tmpSignetItemsDataList[index + 1] : null);
                        }
                        break;
                    case 4: // trade
                        {
                            go.name = "DBT_" + index.ToString("000");
                            if (index >= _tmpTradeItemsDataList.Count)
                            {
                                go.SetActive(false);
                                return;
                            }

                            itemCtrl.onClick = OnClick_BtnShareItem;
                            itemCtrl.onClickIcon = OnClick_BtnShareItemIcon;
                            itemCtrl.ShowMarketItems(_tmpTradeItemsDataList[index], (index + 1) < _tmpTradeItemsDataList.Count ? _tmpTradeItemsDataList[index + 1] : null);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The first switch only chooses the link type used to build the hyperlink text. Any type
        /// other than Pet, PetSpirit or Signet is treated as a trade item: its dtoParam is cast to
        /// TradeItemDto, and precious items get PresiousTrade.
        /// </summary>
        void OnClick_BtnShareItem(ChatShareListObjectData data)
        {
            ChatLinkOperationType linkType;
            switch (data.dataType)
            {
                case ChatShareListObjectDataType.Pet:
                    {
                        linkType = ChatLinkOperationType.Pet;
                    }
                    break;
                case ChatShareListObjectDataType.PetSpirit:
                    {
                        linkType = ChatLinkOperationType.PetSpirit;
                    }
                    break;
                case ChatShareListObjectDataType.Signet:
                    {
                        linkType = ChatLinkOperationType.Signet;
                    }
                    break;
                default: // trade
                    {
                        TradeItemDto dto = (TradeItemDto)data.dtoParam;
                        if (QTradeData.IsPresiousTradeItem(dto))
                            linkType = ChatLinkOperationType.PresiousTrade;
                        else
                            linkType = ChatLinkOperationType.Trade;
                    }
                    break;
            }

            string str = QChatLogic.GetUIHyperLink(linkType, data.fastName);
            // The length is checked before the validator is detached, so rejecting the link
            // returns early without leaving onValidate null.
            if (chatInput.value.Length + str.Length > chatLogic.ChatMsgMaxLength)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Input_MSG_OverLength"), 3, 1);
                return;
            }

            UIInput.OnValidate temp = chatInput.onValidate;
            chatInput.onValidate = null;
            switch (data.dataType)
            {
                case ChatShareListObjectDataType.Pet:
                {
                        chatLogic.inputControl.InsertHyperLink(str, ChatLinkOperationType.Pet, data.dtoParam);
                    }
                    break;
                case ChatShareListObjectDataType.PetSpirit:
                    {
                        chatLogic.inputControl.InsertHyperLink(str, ChatLinkOperationType.PetSpirit, data.dtoParam);
                    }
                    break;
                case ChatShareListObjectDataType.Signet:
                    {
                        chatLogic.inputControl.InsertHyperLink(str, ChatLinkOperationType.Signet, data.dtoParam);
                    }
                    break;
                // For Market data the insertion always passes ChatLinkOperationType.Trade, even
                // when the link text above was built with PresiousTrade.
                case ChatShareListObjectDataType.Market:
                    {
                        chatLogic.inputControl.InsertHyperLink(str, ChatLinkOperationType.Trade, data.dtoParam);
                    }
                    break;
            }
            chatInput.onValidate = temp;
        }

        /// <summary>
        /// Opens a detail tip for the clicked item's icon instead of inserting a link.
        /// </summary>
        void OnClick_BtnShareItemIcon(ChatShareListObjectData data)
        {
            switch (data.dataType)
            {
                case ChatShareListObjectDataType.Pet:
                    {
                        QPetInfoTipsUIController.CreatePetTipsUi((PetDto)data.dtoParam, OwnerType.Chat, true);
                    }
                    break;
                case ChatShareListObjectDataType.PetSpirit:
                    {
                        PetSpiritDto petSpirit = (PetSpiritDto)data.dtoParam;
                        QUIManager.Instance.CreateCommonGoodsTips(petSpirit.cfg_id, false, petSpirit);
                    }
                    break;
                case ChatShareListObjectDataType.Signet:
                    {
                        SignetDto signet = (SignetDto)data.dtoParam;
                        QUIManager.Instance.CreateCommonGoodsTips(signet.cfgId, false, signet);
                    }
                    break;
                case ChatShareListObjectDataType.Market:
                    {
                        TradeItemDto itemDto = (TradeItemDto)data.dtoParam;
                        // A trade item is checked for a pet, then a pet spirit, then a signet, in
                        // that order. If none is present, the generic goods tip is built from the
                        // item's cfg_id alone.
                        if (itemDto.pet != null)
                            QPetInfoTipsUIController.CreatePetTipsUi(itemDto.pet, OwnerType.Else, false);
                        else if (itemDto.pet_spirit != null)
                            QUIManager.Instance.CreateCommonGoodsTips(itemDto.pet_spirit.cfg_id, false, itemDto.pet_spirit);
                        else if (itemDto.signet != null)
                            QUIManager.Instance.CreateCommonGoodsTips(itemDto.signet.cfgId, false, itemDto.signet);
                        else
                            QUIManager.Instance.CreateCommonGoodsTips(itemDto.cfg_id, false);
                    }
                    break;
            }
        }        

        void ClearCmdList()
        {
            foreach (Transform item in _cmdListItems)
            {
                Destroy(item.gameObject);
            }
            _cmdListItems.Clear();
        }

        /// <summary>
        /// Built once from the ChatQuickOptionCfg table, one entry per config row in table order;
        /// later visits reuse the existing entries.
        /// </summary>
        void ShowCmdList()
        {
            if (_cmdGridT.childCount > 0)
            {
                return;
            }

            IList<CfgBase> configs = CfgManager.GetConfig<ChatQuickOptionCfg>();
            for (int i = 0; i < configs.Count; ++i)
            {
                ChatQuickOptionCfg dataCfg = (ChatQuickOptionCfg)configs[i];

                GameObject go = Instantiate(_cmdPfb) as GameObject;
                // The object name uses the loop position, but the button below is named with the
                // config Id, and only the button name is parsed on click.
                go.name = "Cmd_" + i;

                Transform root = go.transform;
                root.parent = _cmdGridT;
                root.LocalNormalize();

                root.Find("PropValue0").GetComponent<UILabel>().text = QLanguage.GetLang(LangConfig.CHATQUICKOPTION_NAME, dataCfg.Id);
                root.Find("Icon").GetComponent<UISprite>().spriteName = dataCfg.Icon;

                GameObject btn = root.Find("Button").gameObject;
                // OnClick_BtnCmdIcon reads the Id from the end of this name, for example
                // "Button_12" gives config 12.
                btn.name = "Button_" + dataCfg.Id;
                UIEventListener.Get(btn).onClick = OnClick_BtnCmdIcon;

                // The entry is activated only after its labels, icon and click handler are set.
                go.SetActive(true);
                _cmdListItems.Add(root);
            }

            _cmdGrid.repositionNow = true;
            _cmdListView.ResetPosition();
        }

        /// <summary>
        /// The hyperlink text shown in the input is the option's description, while the payload
        /// attached to the link is dataCfg.Cmd.
        /// </summary>
        void OnClick_BtnCmdIcon(GameObject g)
        {
            int id = QCommon.GetIntFromStringEnding(g.name);
            ChatQuickOptionCfg dataCfg = CfgManager.GetConfigById<ChatQuickOptionCfg>(id, false);
            string str = QChatLogic.GetUIHyperLink(ChatLinkOperationType.Cmd, QLanguage.GetLang(LangConfig.CHATQUICKOPTION_DESC, dataCfg.Id));
            
            UIInput.OnValidate temp = chatInput.onValidate;
            chatInput.onValidate = null;
            if (chatInput.value.Length + str.Length > chatLogic.ChatMsgMaxLength)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Chat_Input_MSG_OverLength"), 3, 1);
            }
            else
            {
                chatLogic.inputControl.InsertHyperLink(str, ChatLinkOperationType.Cmd, dataCfg.Cmd);
            }
            chatInput.onValidate = temp;
        }

        #endregion

        #region 基类方法

        /// <summary>
        /// The base class calls this to build the window; see InitWindow.
        /// </summary>
        protected override void PreInit()
        {
            InitWindow();
        }

        protected override void DoDestroy()
        {
            Clear();
        }

        protected override void RegisterEvent()
        {
            // Must pair with UnregisterEvent below, using the same event id and handler.
            QEventCenter.Instance.RegisterEvent(QEventType.ID_ON_MARKET_MYTRADE_INFO,
                MyTradeInfoUpdate_Handler);

        }
        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.ID_ON_MARKET_MYTRADE_INFO,
                MyTradeInfoUpdate_Handler);

        }

        #endregion

        #region 事件

        void OnClick_Mask(GameObject g)
        {
            CloseWindow();
        }

        void CloseWindow()
        {
            // Closes the popup by asking the UI manager to remove it by its registered name.
            QUIManager.Instance.RemoveUIByName("UI_ChatShareWin");
        }

        /// <summary>
        /// The parameter is ignored; the trade list is rebuilt from
        /// QTradeData.Instance.MyTradeInfo.
        /// </summary>
        private void MyTradeInfoUpdate_Handler(object param)
        {
            ShowShareTradeList();
        }

        #endregion      
    }
}
