/*
 * Drives a pet skill book star-up screen. The left side shows the selected skill book at its
 * current and next star, with an experience bar. The right side has two tabs listing experience
 * materials and other skill books whose experience can be fed into it. PreInit caches the shared
 * QPetData and resolves widgets through InitUI, PostInit fills the left side, and the right-hand
 * lists are only built when the registered list events fire. Clicking an item previews the
 * experience it adds, while its BtnStar runs up to two confirmation popups before sending the
 * upgrade request. Handlers parse indices from name endings (Tab_0, Old_0, BtnStar_3, Item_2), so
 * renaming these widgets breaks the lookups.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QPetSkillBookUpStarUIController : QBaseController
    {
        /// <summary>
        /// Every per-tab array below is sized by this count; index 0 is the experience material tab
        /// and index 1 the skill book tab.
        /// </summary>
        const int TAB_COUNT = 2;
        const int INDEX_XPBOOK = 0;
        const int INDEX_SKILLBOOK = 1;
        /// <summary>
        /// Passed as the second argument of m_GridLoop[1].Init when the skill book list is first
        /// built.
        /// </summary>
        const int CREATE_GRID_LOOP_COUNT_SKILLBOOK = 8;

        UIToggle[] Tabs = new UIToggle[TAB_COUNT];
        UILabel[] tabLab = new UILabel[TAB_COUNT];       
        UIScrollView[] m_ScrollView = new UIScrollView[TAB_COUNT];
        QGridLoop[] m_GridLoop = new QGridLoop[TAB_COUNT];
        UIGrid[] m_Grid = new UIGrid[TAB_COUNT];
        /// <summary>
        /// Per tab, the index of the selected list item, or -1 for none; PostInit sets both to -1
        /// and a successful upgrade resets the active tab's entry.
        /// </summary>
        int[] SelectedIndex = new int[TAB_COUNT];
        /// <summary>
        /// Per tab, the single Selected marker that SetSelectedTransParent re-parents onto
        /// whichever item is chosen.
        /// </summary>
        Transform[] SelectedTrans = new Transform[TAB_COUNT];

        UILabel Name;
        UISprite SkillBook_Old_Icon;
        UISprite SkillBook_Old_Quality;
        UILabel SkillBook_Old_Level;

        UISprite SkillBook_New_Icon;
        UISprite SkillBook_New_Quality;
        UILabel SkillBook_New_Level;

        UIProgressBar ProgressBar;
        UIProgressBar ProvideProgress;
        /// <summary>
        /// Pixel width of the provide bar's foreground sprite, used by
        /// GetExplodeEffectLocalposition to turn an experience ratio into an x offset.
        /// </summary>
        int ProgressBarWidth;
        UILabel Percent;

        UILabel SkillBook_Old_Desc, SkillBook_New_Desc, SkillBook_UpStar_Type;

        UILabel SkillBook_Eat_Desc;
        /// <summary>
        /// True until UpdateUpStarSkillBookList first picks a starting tab; after that, the method
        /// re-activates ActiveTabIndex instead.
        /// </summary>
        bool m_Start = true;
        Transform percentTrans;

        Transform m_effect_01;
        Transform m_effect_02;

        /// <summary>
        /// Rows of the experience tab, kept so the next rebuild can destroy them and OnChange_Tab
        /// can find a row by its index.
        /// </summary>
        List<Transform> m_XpItemList = new List<Transform>();
    
        Transform m_LevelUpEffectPos;
        Transform m_SweepEffectPos;
        TweenAlpha m_tweenAlpha;

        /// <summary>
        /// Empty-state panel, shown when both right-hand lists are empty.
        /// </summary>
        Transform Nothing;

        /// <summary>
        /// Guards the one-time SetDelegate and Init of the skill book grid loop; later refreshes
        /// only call UpdateDataSource.
        /// </summary>
        bool first_skillbook = true;

        /// <summary>
        /// Star of the selected book, captured in OnClick_BtnStar and compared after the upgrade
        /// event to decide whether the level-up effect plays.
        /// </summary>
        int m_FormerStar = 0;

        Transform transEffect;
        Transform Prefab_SkillBook;
        Transform Prefab_XpBook;

        QPetData data;

        ProtoBuf.SkillBookDto SelectedSkillBookDto;
        SkillBookCfg SelectedSkillBookCfg;

        int selectedItemIndex = 0;
        int ActiveTabIndex = 0;

        /// <summary>
        /// Ids of the item being consumed. OnClick_BtnStar sets both to -1 and then fills only the
        /// one for the active tab, so the request carries -1 for the other kind.
        /// </summary>
        int ate_xp_book_id = 0;
        int ate_skill_book_id = 0;

        /// <summary>
        /// Experience the chosen item would add and the experience needed for the next star; both
        /// are set in OnClick_BtnStar and compared in JundgeSeniorSkillbook.
        /// </summary>
        int ExpProvide = 0;
        int requiredExp = 0;

        /// <summary>
        /// Tab that was active when the upgrade was requested; stays -1 until OnClick_BtnStar runs.
        /// </summary>
        int m_formerTabIndex = -1;
        SkillBookCfg EatSkillbookcfg = null;

        /// <summary>
        /// Component references of one recycled skill book cell. SetCellParamSkillBook looks them
        /// up once and stores them in CellInfo.param, so later rebinds skip Find and GetComponent.
        /// </summary>
        class ListCellSkillBook
        {
          public UISprite imgIcon;
          public UISprite imgBorder;
          public UILabel lblName;
          public UILabel lblLevel;
          public UILabel lblDesc;
          public UILabel lblExp;
          public UIProgressBar progressBar;
          public UIImageButton btnStar;
        }

        /// <summary>
        /// Reads the selected book from the shared QPetData, looks up its config, then resolves
        /// every widget. UpdateLeftContent re-reads both, so later changes to
        /// data.SelectedSkillBook are picked up there.
        /// </summary>
        protected override void PreInit()
        {
            data = QPetData.Instance;
            SelectedSkillBookDto = data.SelectedSkillBook;
            SelectedSkillBookCfg = CfgManager.GetConfigById<SkillBookCfg>(SelectedSkillBookDto.config_id);
            InitUI();
        }

        protected override void PostInit()
        {
            // -1 means nothing is selected, so OnChange_Tab replays no click and SetItemState
            // hides the marker.
            SelectedIndex[0] = -1;
            SelectedIndex[1] = -1;

            // The eat preview (+N label and provide bar) stays hidden until an item is clicked.
            SkillBook_Eat_Desc.gameObject.SetActive(false);

            UpdateLeftContent();
            // The right-hand lists are not built here; the handlers registered in RegisterEvent
            // build them when their events arrive.
            data.GetSkillBookList();
        }

        protected override void DoDestroy()
        {
            DestroyEffect();
        }

        void OnClickBtnHelp(GameObject obj)
        {
            QUIManager.Instance.CreateHelpUi(140701);
        }

        protected override void RegisterEvent()
        {
            // Each registration is paired with an identical unregistration below; removal matches
            // because both use the same method of this instance.
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_PET_UPDATE_UPSTAR_SKILLBOOK_LIST, UpdateUpStarSkillBookList_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.UPDATE_SKILLBOOK_XP_LIST, UpdateXpBookList_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_SKILLBOOK_UPSTAR, SkillBookUpStarSuccess_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_PET_UPDATE_UPSTAR_SKILLBOOK_LIST, UpdateUpStarSkillBookList_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.UPDATE_SKILLBOOK_XP_LIST, UpdateXpBookList_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_SKILLBOOK_UPSTAR, SkillBookUpStarSuccess_Handler);
        }

        /// <summary>
        /// Resolves every widget by hierarchy path, so the prefab's child names must match these
        /// strings. If a child is missing, Find returns null and the following GetComponent or name
        /// access throws.
        /// </summary>
        void InitUI()
        {
            Transform panel = transform.Find("Root/Panel");

            //ButtonClose
            Transform transBtnClose = panel.Find("BtnClose");
            UIEventListener.Get(transBtnClose.gameObject).onClick = OnClick_BtnClose;

            transEffect = transform.Find("Root/Effect");

            Transform btnHelp = panel.Find("BtnHelp_1");

            //-----------左边UI
            Transform transLeft = panel.Find("Left");

            Name = transLeft.Find("Name").GetComponent<UILabel>();
            //SkillBook
            Transform SkillBook = transLeft.Find("SkillBook");

            Transform Oldexp = SkillBook.Find("Old");
            SkillBook_Old_Icon = Oldexp.GetComponent<UISprite>();
            SkillBook_Old_Quality = Oldexp.Find("Border").GetComponent<UISprite>();
            SkillBook_Old_Level = Oldexp.Find("Level/Label").GetComponent<UILabel>();

            SkillBook_Old_Desc = SkillBook.Find("UpStarDesc/OldDesc").GetComponent<UILabel>();

            SkillBook_Old_Quality.atlas = QUIManager.Instance.GetUIAtlas("atlas_skillbook_icon");
            SkillBook_Old_Icon.atlas = QUIManager.Instance.GetUIAtlas("atlas_skillbook_icon");
            Transform Newexp = SkillBook.Find("New");
            // The suffixes _0 and _1 let OnClickTips_BtnSkillBook tell the current-star icon from
            // the next-star icon by parsing the name's ending.
            Oldexp.name = Oldexp.name + "_" + 0;
            Newexp.name = Newexp.name + "_" + 1;
            SkillBook_New_Icon = Newexp.GetComponent<UISprite>();
            SkillBook_New_Quality = Newexp.Find("Border").GetComponent<UISprite>();
            SkillBook_New_Level = Newexp.Find("Level/Label").GetComponent<UILabel>();

            SkillBook_New_Desc = SkillBook.Find("UpStarDesc/NewDesc").GetComponent<UILabel>();
            SkillBook_UpStar_Type = SkillBook.Find("UpStarDesc/Type").GetComponent<UILabel>();

            //经验
            percentTrans = transLeft.Find("Percent");
            SkillBook_Eat_Desc = percentTrans.Find("EatDesc").GetComponent<UILabel>();
            m_tweenAlpha = percentTrans.GetComponent<TweenAlpha>();

            ProgressBar = percentTrans.GetComponent<UIProgressBar>();
            ProvideProgress = percentTrans.Find("ProvideExpPercent").GetComponent<UIProgressBar>();
            ProgressBarWidth = ProvideProgress.transform.Find("bar_fg").GetComponent<UISprite>().width;
            m_SweepEffectPos = percentTrans.Find("SweepEffectPos");
            Percent = ProgressBar.transform.Find("Label").GetComponent<UILabel>();
            m_LevelUpEffectPos = percentTrans.Find("LevelUpEffectPos");

            //------------右边UI
            Transform transRight = panel.Find("Right");
            Nothing = transRight.Find("Nothing");
            Nothing.gameObject.SetActive(false);

            // Both Selected markers start hidden; SetSelectedTransParent shows them once an item
            // is chosen.
            for (int i = 0; i < SelectedTrans.Length; i++)
            {
                SelectedTrans[i] = transRight.Find("Content" + i + "/Selected");
                SelectedTrans[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < Tabs.Length; i++)
            {
                Transform Tab = transRight.Find("Tab" + i).transform;
                // Renamed to Tab_0 and Tab_1 so that OnChange_Tab can read the tab index from
                // UIToggle.current.name.
                Tab.name = "Tab_" + i;
                Tab.Find("State").gameObject.SetActive(false);
                Tabs[i] = Tab.GetComponent<UIToggle>();
                // All tabs share OnChange_Tab, which ignores a toggle turning off.
                EventDelegate.Add(Tabs[i].onChange, OnChange_Tab);
                tabLab[i] = Tab.Find("Animation/Label").GetComponent<UILabel>();
            }

            // The templates stay inactive inside their grids, and rows are cloned from them. Their
            // BtnStar labels are set later in this method, still before any clone is made.
            Prefab_XpBook = transRight.Find("Content0/List/Grid/Template_Item");
            Prefab_XpBook.gameObject.SetActive(false);

            Prefab_SkillBook = transRight.Find("Content1/List/Grid/Template_Item");
            Prefab_SkillBook.gameObject.SetActive(false);
            //InitGridLoop
            for (int i = 0; i < m_GridLoop.Length; i++)
            {
                Transform tran = transRight.Find("Content" + i).transform;
                m_ScrollView[i] = tran.Find("List").GetComponent<UIScrollView>();
                Transform grid = tran.Find("List/Grid");
                m_Grid[i] = grid.GetComponent<UIGrid>();
                m_GridLoop[i] = grid.GetComponent<QGridLoop>();
            }

            // Both effects are moved to the next-star icon's world position and given particle
            // render queue 3005. A null result or missing fxObject just skips that setup.
            QFxManager.FxInfo m_Fx2 = QFxManager.Instance.CreateFx("8_CW_fushi_01", QFxType.SceneFirstNode, transEffect, Vector3.zero, Quaternion.identity);
            if (m_Fx2 != null && null != m_Fx2.fxObject)
            {
                Transform t_Trans2 = m_Fx2.fxObject.transform;
                t_Trans2.localScale = Vector3.one;               
                t_Trans2.position = Newexp.position;
                QCommon.ChangeParticleRenderQueue(t_Trans2, 3005);
            }

            QFxManager.FxInfo m_Fx = QFxManager.Instance.CreateFx("8_CW_fushi_02", QFxType.SceneFirstNode, transEffect, Vector3.zero, Quaternion.identity);
            if (m_Fx != null && null != m_Fx.fxObject)
            {
                Transform t_Trans = m_Fx.fxObject.transform;
                t_Trans.localScale = Vector3.one;
                t_Trans.position = Newexp.position;
                QCommon.ChangeParticleRenderQueue(t_Trans, 3005);
            }
            UIEventListener.Get(Oldexp.gameObject).onClick = OnClickTips_BtnSkillBook;
            UIEventListener.Get(Newexp.gameObject).onClick = OnClickTips_BtnSkillBook;
            UIEventListener.Get(btnHelp.gameObject).onClick = OnClickBtnHelp;

            //Language
            UILabel lblTitle = panel.Find("LabelTitle").GetComponent<UILabel>();
            lblTitle.text = QLanguage.GetLangCustom("Pet_SkillBook_UpStars");

            UILabel lblDesc = transLeft.Find("Desc").GetComponent<UILabel>();
            lblDesc.text = QLanguage.GetLangCustom("Pet_SkillBookUpStar_Tips");

            UILabel lblBtnStar_SkillBook = Prefab_XpBook.Find("BtnStar/Label").GetComponent<UILabel>();
            lblBtnStar_SkillBook.text = QLanguage.GetLangCustom("Pet_SkillBook_Eat");

            UILabel lblBtnStar_XpBook = Prefab_SkillBook.Find("BtnStar/Label").GetComponent<UILabel>();
            lblBtnStar_XpBook.text = QLanguage.GetLangCustom("Pet_SkillBook_Eat");

            // Order matches the tab indices: 0 for experience, 1 for skill books.
            string[] text = { "Common_Exp", "SkillBook_Name" };
            for (int i = 0; i < tabLab.Length; i++)
            {
                tabLab[i].text = QLanguage.GetLangCustom(text[i]);
            }
        }

        /// <summary>
        /// Re-reads the selected book from data, so the left side shows the latest DTO, for example
        /// right after an upgrade.
        /// </summary>
        void UpdateLeftContent()
        {
            SelectedSkillBookDto = data.SelectedSkillBook;
            SelectedSkillBookCfg = CfgManager.GetConfigById<SkillBookCfg>(SelectedSkillBookDto.config_id);
            Name.text = QLanguage.GetLang(LangConfig.SKILLBOOK_NAME, SelectedSkillBookCfg.Id);

            QCommon.SetIconSprite(SkillBook_Old_Icon, (int)SelectedSkillBookCfg.Icon, "atlas_skillbook_icon");
            QCommon.SetIconSprite(SkillBook_New_Icon, (int)SelectedSkillBookCfg.Icon, "atlas_skillbook_icon");
            QCommon.SetBorderSprite(SkillBook_Old_Quality, SelectedSkillBookCfg.Quality, "atlas_skillbook_icon");
            QCommon.SetBorderSprite(SkillBook_New_Quality, SelectedSkillBookCfg.Quality, "atlas_skillbook_icon");

            SkillBook_Old_Level.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + SelectedSkillBookDto.star;
            SkillBook_Old_Desc.text = CfgManager.GetSkillBookTipsPercent(SelectedSkillBookCfg, SelectedSkillBookDto.star).ToString();

            SkillBook_UpStar_Type.text = QLanguage.GetLang(LangConfig.SKILLBOOK_PARA3, SelectedSkillBookCfg.Id);
            int level = SelectedSkillBookDto.star;
            // The next-star column shows star + 1 only below the cap. With MaxLevel 5, star 3
            // shows 3 and 4 with the bar from QPetData; star 5 shows 5 on both sides, a full bar
            // and MAX.
            if (SelectedSkillBookDto.star < SelectedSkillBookCfg.MaxLevel)
            {
                level = SelectedSkillBookDto.star + 1;
                ProgressBar.value = QPetData.Instance.GetSkillBookStatUpProgress(SelectedSkillBookDto);
                Percent.text = QPetData.Instance.GetSkillBookExpString(SelectedSkillBookDto, SelectedSkillBookCfg.Quality);
            }
            else
            {
                ProgressBar.value = 1;
                Percent.text = "MAX";
            }
            SkillBook_New_Level.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + level;
            SkillBook_New_Desc.text = CfgManager.GetSkillBookTipsPercent(SelectedSkillBookCfg, level).ToString();
        }

#region UpdateXpBookList
        void UpdateXpBookList_Handler(object param)
        {
            UpdateXpBookList();   
        }

        /// <summary>
        /// Plays sound 12019, then rebuilds the experience material list from data.SkillXpBookList.
        /// </summary>
        void UpdateXpBookList()
        {
            QSoundManager.Instance.PlaySfx(12019);
            UpdateXpBookListNormally();
        }

        void UpdateXpBookListNormally()     //未使用对象池
        {
            if (data.SkillXpBookList != null)
            {
                UpdateXpBookItemToList(data.SkillXpBookList);

                // Unity cannot start a coroutine on an inactive GameObject, so the scroll reset is
                // skipped while the panel is hidden.
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(ResetScrollView(m_ScrollView[0]));
                }
            }
        }

        /// <summary>
        /// Destroys all previous rows, then clones one row per material, in list order, into tab
        /// 0's grid. Each row is named Item_i and its button BtnStar_i. The index parsed on click
        /// is then used directly against data.SkillXpBookList.
        /// </summary>
        void UpdateXpBookItemToList(List<ProtoBuf.MaterialDto> xp_book_list)
        {
            //destory
            for (int i = 0; i < m_XpItemList.Count; i++)
            {
                UnityEngine.Object.Destroy(m_XpItemList[i].gameObject);
            }
            m_XpItemList.Clear();
            //create
            int nGridLoopIndex = 0;
            for (int i = 0; i < xp_book_list.Count; i++)
            {
                ProtoBuf.MaterialDto dto = xp_book_list[i];
                Transform item = ((GameObject)GameObject.Instantiate(Prefab_XpBook.gameObject)).transform;
                item.gameObject.SetActive(true);
                item.name = "Item_" + i; ;
                item.parent = m_Grid[nGridLoopIndex].transform;
                item.localPosition = Vector3.zero;
                item.localScale = Vector3.one;

                SetXpBookItemContent(item, dto, i);
                UIEventListener.Get(item.gameObject).onClick = OnClick_Item;
                m_XpItemList.Add(item);
            }
            // Asks the UIGrid to lay out the newly added children.
            m_Grid[nGridLoopIndex].repositionNow = true;
        }

        /// <summary>
        /// Fills one material row from its MaterialCfg and points the renamed BtnStar at
        /// OnClick_BtnStar; index is the row's position in the list.
        /// </summary>
        void SetXpBookItemContent(Transform item, ProtoBuf.MaterialDto dto, int index)
        {
            UISprite xpIcon = item.Find("Icon").GetComponent<UISprite>();
            UISprite xpIconBorder = xpIcon.transform.Find("Border").GetComponent<UISprite>();
            UILabel nameLb = item.Find("Name").GetComponent<UILabel>();
            UILabel countLb = xpIcon.transform.Find("Count/Label").GetComponent<UILabel>();
            UILabel descLb= item.Find("Desc").GetComponent<UILabel>();

            MaterialCfg cfg = CfgManager.GetConfigById<MaterialCfg>(dto.config_id);
            QCommon.SetIconSprite(xpIcon, (int)cfg.Icon, QCommon.GetMaterialIconAtlasName(cfg.Icon));
            QCommon.SetBorderSprite(xpIconBorder, cfg.QualityIcon);
            nameLb.text = QLanguage.GetLang(LangConfig.MATERIAL_NAME, cfg.Id);
            countLb.text = dto.count.ToString();

            descLb.text = QLanguage.GetLang(LangConfig.MATERIAL_DESC, cfg.Id);

            Transform btnStar = item.Find("BtnStar");
            btnStar.name = "BtnStar_" + index;
            UIEventListener.Get(btnStar.gameObject).onClick = OnClick_BtnStar;
        }
#endregion

#region UpdateSkillBookList
        void UpdateUpStarSkillBookList_Handler(object param)
        {
            UpdateUpStarSkillBookList();
        }

        /// <summary>
        /// Rebinds the skill book tab, then decides which tab to show.
        /// </summary>
        void UpdateUpStarSkillBookList()
        {
            QSoundManager.Instance.PlaySfx(12019);
            if (data.UpStarSkillBookList != null)
            {
                if (first_skillbook)
                {
                    m_GridLoop[1].SetDelegate(OnItemChange_SkillBook, null);
                    m_GridLoop[1].Init(data.SkillBookList[1].Count, CREATE_GRID_LOOP_COUNT_SKILLBOOK, Prefab_SkillBook);
                    first_skillbook = false;
                }
                // The data source size comes from data.SkillBookList[1].Count.
                // OnItemChange_SkillBook hides any cell whose index reaches past
                // UpStarSkillBookList.
                m_GridLoop[1].UpdateDataSource(data.SkillBookList[1].Count);
            }
            // If there are no materials and no skill books, the active tab is turned off and the
            // Nothing panel is shown. Otherwise, the first call opens the skill book tab only when
            // there are no materials, and later calls re-set ActiveTabIndex. A toggle that changes
            // to on raises onChange, which runs OnChange_Tab.
            if (data.UpStarSkillBookList != null && data.UpStarSkillBookList.Count == 0 && data.SkillXpBookList.Count == 0)
            {
                Tabs[ActiveTabIndex].value = false;
                Nothing.gameObject.SetActive(true);
            }
            else
            {
                if (m_Start)
                {
                    if (data.SkillXpBookList.Count == 0)
                    {
                        Tabs[INDEX_SKILLBOOK].value = true;
                    }
                    else
                    {
                        Tabs[INDEX_XPBOOK].value = true;
                    }
                    m_Start = false;
                }
                else
                {
                    Tabs[ActiveTabIndex].value = true;
                }
            }
        }

        /// <summary>
        /// QGridLoop callback that binds a cell to a data index; an index beyond
        /// UpStarSkillBookList hides the cell and stops.
        /// </summary>
        void OnItemChange_SkillBook(QGridLoop.CellInfo cellInfo)
        {
            Transform item = cellInfo.transCell;
            int index = cellInfo.index;
            if (index >= data.UpStarSkillBookList.Count)
            {
                item.gameObject.SetActive(false);
                return;
            }
            ProtoBuf.SkillBookDto dto = data.UpStarSkillBookList[index];
            SetItemState(cellInfo, dto, index);
        }

        void SetItemState(QGridLoop.CellInfo cellInfo, ProtoBuf.SkillBookDto dto, int index)
        {
            // cellInfo.param is filled the first time a cell is bound, so recycled cells reuse
            // their cached references.
            if (null == cellInfo.param)
            {
                SetCellParamSkillBook(cellInfo);     
            }
            if (null != cellInfo.param)
            {
                ListCellSkillBook listCell = cellInfo.param as ListCellSkillBook;
                SkillBookCfg skillBookCfg = CfgManager.GetConfigById<SkillBookCfg>(dto.config_id);
                QCommon.SetIconSprite(listCell.imgIcon, (int)skillBookCfg.Icon, "atlas_skillbook_icon");
                QCommon.SetBorderSprite(listCell.imgBorder, skillBookCfg.Quality, "atlas_skillbook_icon");
                listCell.lblName.text = QLanguage.GetLang(LangConfig.SKILLBOOK_NAME, skillBookCfg.Id);
                listCell.lblLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + dto.star;
                listCell.progressBar.value = QPetData.Instance.GetSkillBookStatUpProgress(dto);
                listCell.lblDesc.text = QPetData.Instance.GetSkillBookStarTips(dto.star, skillBookCfg);
                listCell.lblExp.text = QPetData.Instance.GetSkillBookExpString(dto, skillBookCfg.Quality);
                // Cells are recycled, so the button is renamed on every bind to carry the index of
                // the book now shown.
                listCell.btnStar.name = "BtnStar_" + index;
                UIEventListener.Get(listCell.btnStar.gameObject).onClick = OnClick_BtnStar;

                // When the target book is already at max star, the consume button is disabled.
                if (SelectedSkillBookDto.star >= SelectedSkillBookCfg.MaxLevel)
                {
                    listCell.btnStar.GetComponent<UIImageButton>().isEnabled = false;
                }
                // The marker follows the selection only while the selected index is among the
                // cells in use. If the selection is outside the used set or is -1, the marker is
                // hidden. A used cell with another index leaves the marker where it is.
                if (m_GridLoop[ActiveTabIndex].GetUsedCellList().ContainsKey(SelectedIndex[ActiveTabIndex]))
                {
                    if (SelectedIndex[ActiveTabIndex] == index)
                    {
                        SetSelectedTransParent(cellInfo.transCell);
                    }
                }
                else
                {
                    SetSelectedTransParent(null);
                }
                // Clicking the cell body only previews the experience; the button performs the
                // upgrade.
                UIEventListener.Get(cellInfo.transCell.gameObject).onClick = OnClick_Item;
            }
        }

        void SetCellParamSkillBook(QGridLoop.CellInfo cellInfo)
        {
            Transform item = cellInfo.transCell;
            ListCellSkillBook listCell = new ListCellSkillBook();
            listCell.imgIcon = item.Find("Icon").GetComponent<UISprite>();
            listCell.imgBorder = listCell.imgIcon.transform.Find("Border").GetComponent<UISprite>();
            listCell.lblName = item.Find("Name").GetComponent<UILabel>();
            listCell.lblLevel = item.Find("Level/Label").GetComponent<UILabel>();
            listCell.progressBar = item.Find("Percent").GetComponent<UIProgressBar>();
            listCell.lblExp = item.Find("Percent/Label").GetComponent<UILabel>();
            listCell.lblDesc = item.Find("Desc").GetComponent<UILabel>();
            listCell.btnStar = item.Find("BtnStar").GetComponent<UIImageButton>();
            cellInfo.param = listCell;
        }
#endregion
        /// <summary>
        /// Handles the upgrade result. It clears the preview and the active tab's selection,
        /// refreshes the left side with the new star and xp, and re-sorts all three lists in
        /// QPetData.
        /// </summary>
        void SkillBookUpStarSuccess_Handler(object param)
        {
            SkillBook_Eat_Desc.gameObject.SetActive(false);
            ProvideProgress.gameObject.SetActive(false);
            SelectedIndex[ActiveTabIndex] = -1;

            UpdateLeftContent();
            data.SortXpBookList();
            data.SortSkillBookList();
            data.SortUpStarSkillBookList();
            // The sweep burst is placed along the bar at the new xp ratio, which relies on
            // UpdateLeftContent having just refreshed SelectedSkillBookDto.
            QFxManager.FxInfo sm_Fx = QFxManager.Instance.CreateFx("8_FS_saoguangbao_01", QFxType.SceneFirstNode, percentTrans, Vector3.zero, Quaternion.identity, true, 5f);
            if (sm_Fx != null && null != sm_Fx.fxObject)
            {
                Transform t_Trans = sm_Fx.fxObject.transform;
                t_Trans.localScale = Vector3.one;               
                t_Trans.localPosition = GetExplodeEffectLocalposition();
                QCommon.ChangeParticleRenderQueue(t_Trans, 3005);
            }
            // Re-activates the tab used for the request. m_formerTabIndex is only set in
            // OnClick_BtnStar, so with its initial -1 this indexing throws.
            Tabs[m_formerTabIndex].value = true;
            // m_FormerStar was captured in OnClick_BtnStar before the request. A higher star now,
            // for example 3 to 4, means the book levelled up, so the level-up effect plays.
            if(SelectedSkillBookDto.star > m_FormerStar)
            {
                QFxManager.FxInfo m_Fx = QFxManager.Instance.CreateFx("8_FS_saoguang_01", QFxType.SceneFirstNode, transEffect, Vector3.zero, Quaternion.identity, true, 5f);
                if (m_Fx != null && null != m_Fx.fxObject)
                {
                    Transform t_Trans = m_Fx.fxObject.transform;
                    t_Trans.localScale = Vector3.one;                 
                    t_Trans.position = m_LevelUpEffectPos.position;
                    QCommon.ChangeParticleRenderQueue(t_Trans, 3005);
                }
            }
        }

        /// <summary>
        /// Previews consuming the clicked item. It moves the marker there, records the index for
        /// the active tab and shows +N. The provide bar is set to (current xp + N) / required; for
        /// xp 30, N 50 and required 100 that gives 0.8. A value over 1 means the item would reach
        /// the next star.
        /// </summary>
        void OnClick_Item(GameObject obj)
        {
            SkillBook_Eat_Desc.gameObject.SetActive(true);
            ProvideProgress.gameObject.SetActive(true);

            SetSelectedTransParent(obj.transform);
            // The index comes from the end of the clicked object's name and is used directly on
            // the active tab's list.
            int index = QCommon.GetIntFromStringEnding(obj.name);
            selectedItemIndex = index;
            SelectedIndex[ActiveTabIndex] = index;

            int provideExp = 0;
            if(ActiveTabIndex == 0)//经验书
            {
                provideExp = QPetData.Instance.GetXpBookProvideExp(data.SkillXpBookList[index]);
            }
            else
            {
                provideExp = QPetData.Instance.GetSkillBookProvideExp(data.UpStarSkillBookList[index]); 
            }
            SkillBook_Eat_Desc.text = "+" + provideExp.ToString();
            m_tweenAlpha.Play(true);
            ProvideProgress.value = GetProvideExpRate(provideExp);
        }

        /// <summary>
        /// Moves the active tab's Selected marker under parent and shows it, or hides it when
        /// parent is null. The marker is set inactive and then active again after re-parenting, so
        /// its disable and enable handlers run under the new parent.
        /// </summary>
        void SetSelectedTransParent(Transform parent)
        {
            if (null != SelectedTrans[ActiveTabIndex])
            {
                if (null != parent)
                {
                    SelectedTrans[ActiveTabIndex].gameObject.SetActive(true);
                    SelectedTrans[ActiveTabIndex].parent = parent;
                    SelectedTrans[ActiveTabIndex].LocalNormalize();
                    SelectedTrans[ActiveTabIndex].gameObject.SetActive(false);
                    SelectedTrans[ActiveTabIndex].gameObject.SetActive(true);
                }
                else
                {
                    SelectedTrans[ActiveTabIndex].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Ratio of current xp plus provideExp to the experience needed for the next star. If the
        /// required value is 0, the float division gives infinity or NaN.
        /// </summary>
        float GetProvideExpRate(int provideExp)
        {
            int level_up_experience = QPetData.Instance.GetSkillBookStarUpRequireExp(SelectedSkillBookDto);
            float sumExp = (provideExp + SelectedSkillBookDto.xp);
            float Rate = (float)sumExp / (float)level_up_experience;
            return Rate;
        }

        /// <summary>
        /// Turns the current xp ratio into an x offset from the centre of a bar ProgressBarWidth
        /// wide. For width 400, xp 25 and required 100: x = 400 * (0.25 - 0.5) = -100. Height and
        /// depth come from m_SweepEffectPos.
        /// </summary>
        Vector3 GetExplodeEffectLocalposition()
        {
            int level_up_experience = QPetData.Instance.GetSkillBookStarUpRequireExp(SelectedSkillBookDto);
            float xp = SelectedSkillBookDto.xp;
            float rate = (float)xp / (float)level_up_experience;
            float x = ProgressBarWidth * (rate - 0.5f);
            Vector3 position = new Vector3(x, m_SweepEffectPos.localPosition.y, m_SweepEffectPos.localPosition.z);
            return position;
        }

        /// <summary>
        /// Only the toggle that turned on is handled. The tab index is parsed from its Tab_i name.
        /// If that tab had a selection, the item's click is replayed so the preview matches the
        /// tab; a skill book selection is only restored while its cell is in use.
        /// </summary>
        void OnChange_Tab()
        {
            bool bValue = UIToggle.current.value;
            if (bValue)
            {
                //切换了标签
                ActiveTabIndex = QCommon.GetIntFromStringEnding(UIToggle.current.name);
                selectedItemIndex = 0;
                if (SelectedIndex[ActiveTabIndex] >= 0)
                {
                    Transform trans = null;
                    if(ActiveTabIndex == 0)
                    {
                        // Experience rows are not recycled, so the stored index maps straight to
                        // m_XpItemList.
                        trans = m_XpItemList[SelectedIndex[ActiveTabIndex]];
                    }
                    else
                    {
                        if(m_GridLoop[ActiveTabIndex].GetUsedCellList().ContainsKey(SelectedIndex[ActiveTabIndex]))
                        {
                            trans = m_GridLoop[ActiveTabIndex].GetUsedCell(SelectedIndex[ActiveTabIndex]).transCell;
                        }
                    }                    
                    if (null != trans)
                    {
                        OnClick_Item(trans.gameObject);
                    }
                }
            }
        }

        #region UIEvent
        void OnClick_BtnClose(GameObject obj)
        {
            QUIManager.Instance.RemoveUIByName("UI_PetSkillBookUpStar");
        }

        /// <summary>
        /// Starts an upgrade with the item behind the clicked BtnStar_i. It refuses at max star,
        /// records the star and tab for the success handler, collects the item's id and experience
        /// for the active tab, and then hands over to JundgeSeniorSkillbook. If the entry is null,
        /// it logs and rebuilds both lists instead.
        /// </summary>
        void OnClick_BtnStar(GameObject obj)
        {
            selectedItemIndex = QCommon.GetIntFromStringEnding(obj.name);
            if (SelectedSkillBookDto.star >= SelectedSkillBookCfg.MaxLevel)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("SkillBook_MaxLevel"), (int)QCommon.TipsType.COMMON, 1);               
                return;
            }
            m_FormerStar = SelectedSkillBookDto.star;
            m_formerTabIndex = ActiveTabIndex;
            SelectedIndex[ActiveTabIndex] = selectedItemIndex;

            // Both ids are reset to -1 so that only the active tab's id reaches the request.
            ate_xp_book_id = -1;
            ate_skill_book_id = -1;
            EatSkillbookcfg = null;
            bool bIsTrue = false;
            if (ActiveTabIndex == INDEX_XPBOOK)
            {
                ProtoBuf.MaterialDto dto = data.SkillXpBookList[selectedItemIndex];
                if (dto != null)
                {
                    ate_xp_book_id = dto.id;
                    ExpProvide = QPetData.Instance.GetXpBookProvideExp(dto);
                    bIsTrue = true;
                }
            }
            else if (ActiveTabIndex == INDEX_SKILLBOOK)
            {
                ProtoBuf.SkillBookDto dto = data.UpStarSkillBookList[selectedItemIndex];
                if (dto != null)
                {
                    ate_skill_book_id = dto.id;
                    EatSkillbookcfg = CfgManager.GetConfigById<SkillBookCfg>(dto.config_id);
                    ExpProvide = QPetData.Instance.GetSkillBookProvideExp(dto);
                    bIsTrue = true;
                }
            }
            if (bIsTrue)
            {
                requiredExp = QPetData.Instance.GetSkillBookStarUpRequireExp(SelectedSkillBookDto);
                // Both confirmation flags are re-armed on each click, so an OK given for an
                // earlier click does not skip the popups now.
                tips_add_star_confirm = true;
                tips_add_star_burst = true;
                JundgeSeniorSkillbook();
            }
            else
            {
                QDebug.Log(" SkillBook BtnUpStar ActiveTabIndex = " + ActiveTabIndex + ", selectedItemIndex = " + selectedItemIndex + ", data.SkillXpBookList.Count = " + data.SkillXpBookList.Count + ", data.UpStarSkillBookList.Count = " + data.UpStarSkillBookList.Count);
                UpdateUpStarSkillBookList();
                UpdateXpBookListNormally(); 
            }
        }

        /// <summary>
        /// Cleared by the popup OK callbacks so an already confirmed check is skipped;
        /// JundgeSeniorSkillbook re-arms both right before sending.
        /// </summary>
        private bool tips_add_star_confirm = true;
        private bool tips_add_star_burst = true;

        /// <summary>
        /// Asks up to two questions before sending. First, consuming a skill book of quality 4 or
        /// higher needs confirmation. Second, a warning is shown when the target is one star below
        /// max and xp plus the provided experience exceeds the requirement. Each OK callback clears
        /// its flag and calls this method again, so the next check runs; Cancel has a null callback
        /// and sends nothing.
        /// </summary>
        private void JundgeSeniorSkillbook()
        {
            if (tips_add_star_confirm && ate_skill_book_id != -1 && EatSkillbookcfg != null && EatSkillbookcfg.Quality >= 4)
            {
                string popupText = QLanguage.GetLangCustom("Pet_Operation_Eat_Good_SkillBook");
                List<string> btnTextList = new List<string>() { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
                List<QCommonPopupUIController.Callback> callbackList = new List<QCommonPopupUIController.Callback>() { null, callback_AddStarSkillBook_Confirm };
                QCommon.CreateCommonPopup(popupText, btnTextList, callbackList);
                return;
            }

            // Example: with MaxLevel 5, star 4, xp 80, provide 50 and required 100, 130 > 100 and
            // the warning shows. A sum of exactly 100 does not, because the comparison is strict.
            if (tips_add_star_burst && SelectedSkillBookDto.star == (SelectedSkillBookCfg.MaxLevel-1) && (SelectedSkillBookDto.xp + ExpProvide) > requiredExp)
            {
                string popupText = QLanguage.GetLangCustom("Pet_Operation_Compose_SkillBook_Level_Burst");
                List<string> btnTextList = new List<string>() { QLanguage.GetLangCustom("Common_Cancel"), QLanguage.GetLangCustom("Common_OK") };
                List<QCommonPopupUIController.Callback> callbackList = new List<QCommonPopupUIController.Callback>() { null, callback_AddStarSkillBook };
                QCommon.CreateCommonPopup(popupText, btnTextList, callbackList);
                return;
            }
            tips_add_star_confirm = true;
            tips_add_star_burst = true;
            // Sends the selected book's id together with the consumed material id and skill book
            // id; the unused one is -1.
            data.RequestAddStarSkillBook(SelectedSkillBookDto.id, ate_xp_book_id, ate_skill_book_id);
        }

        private void callback_AddStarSkillBook_Confirm()
        {
            tips_add_star_confirm = false;
            JundgeSeniorSkillbook();
        }
        private void callback_AddStarSkillBook()
        {
            tips_add_star_burst = false;
            JundgeSeniorSkillbook();
        }

        /// <summary>
        /// For the next-star icon, the star is incremented on the DTO returned by
        /// data.CopySkillBookDto rather than on SelectedSkillBookDto. At max star, both icons show
        /// the current DTO.
        /// </summary>
        void OnClickTips_BtnSkillBook(GameObject obj)
        {
            int num = QCommon.GetIntFromStringEnding(obj.name);         //(0表示当前星级Tips，1表示升级后的Tips)
            ProtoBuf.SkillBookDto dto = SelectedSkillBookDto;
            if (num > 0)
            {
                if (dto.star < SelectedSkillBookCfg.MaxLevel)
                {
                    dto = data.CopySkillBookDto(SelectedSkillBookDto);
                    dto.star++;
                }
            }
            QUIManager.Instance.CreateCommonGoodsTips(dto.config_id, false, dto);
        }

        /// <summary>
        /// Destroys each effect field that is set and nulls it, so a second call does nothing.
        /// </summary>
        void DestroyEffect()
        {
            if (null != m_effect_02)
            {
                GameObject.DestroyObject(m_effect_02.gameObject);
                m_effect_02 = null;
            }
            if (null != m_effect_01)
            {
                GameObject.DestroyObject(m_effect_01.gameObject);
                m_effect_01 = null;
            }
        }
        #endregion
    }
}
