/*
 * Shows a window of ten ranking kinds: personal level, chapter stars, battle score, combat value
 * and popularity; guild level, guild advance and cross-server guild fight; and male and female
 * glamour. Each kind has its own scroll view, grid and cached list. Picking a second-level menu
 * item sets currentType, updates the column headers and either draws the cached list or sends a
 * request. Replies are handled by OnRankInfoResponse_Handler or
 * OnGuildFightTopGuildInfoResponse_Handler, which store the list and the player's own rank in
 * fields and call InitScrollView; it draws only if that kind is still the one in currentType.
 * InitItem fills each cloned row, InitMySelfRankInfo fills the separate self row, and row clicks
 * read the index back from the row's name to request player or guild details.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using System.Linq;

namespace MELVERIX
{
    /// <summary>
    /// All drawing and click paths read the one shared selection, currentType. Lists stay null
    /// until a reply fills them, and own-rank ints stay -1 until a reply carrying my_rank arrives,
    /// so every reader has to handle both start values.
    /// </summary>
    public class QRankUIController : QBaseController
    {
        // 三级菜单
        private const int PersonLevel = 0;
        /// <summary>
        /// Each id is compared with currentType and with the number OnClick_Level2MenuItem takes
        /// from the clicked menu item's name, so changing an id means changing the matching menu
        /// item too. Personal kinds use 0 to 4, guild kinds 100 to 102 and glamour 200 to 201; the
        /// guild-fight id sits among the guild ids, after the glamour ones.
        /// </summary>
        private const int FightPoint = 1;
        private const int PersonChapterStar = 2;
        private const int PersonBattleScore = 3;
        private const int PersonalPopularity = 4;

        private const int GuildLevel = 100;
        private const int GuildBattle = 101;

        /// <summary>
        /// Both glamour ids share persionGlamourRank and persionGlamourScore, so the self row shows
        /// whichever glamour reply arrived last.
        /// </summary>
        private const int GlamourMan = 200;
        private const int GlamourWomen = 201;
        // 跨服排行榜
        private const int GuildFight = 102;

        /// <summary>
        /// Root of every Find path used in InitUI; the prefab's child names must match those paths
        /// exactly.
        /// </summary>
        private Transform cacheTrans;
        private Transform btnClos;

        /// <summary>
        /// Every kind keeps its own scroll view and grid. Rows built for one kind stay under its
        /// grid while another kind is shown and are reused when the player comes back, instead of
        /// being rebuilt.
        /// </summary>
        private UIScrollView scrollViewPersionLevel;
        private UIGrid gridPersionLevel;
        private UIScrollView scrollViewPersionChapterStar;
        private UIGrid gridPersionChapterStar;
        private UIScrollView scrollViewPersionBattleScroe;
        private UIGrid gridPersionBattleScroe;

        private UIScrollView scrollViewGuildLevel;
        private UIGrid gridGuildLevel;
        private UIScrollView scrollViewGuildBattle;
        private UIGrid gridGuildBattle;

        private UIScrollView scrollViewGlamourMan;
        private UIGrid gridGlamourMan;
        private UIScrollView scrollViewGlamourWomen;
        private UIGrid gridGlamourWomen;

        private UIScrollView scrollViewGuildFight;
        private UIGrid gridGuildFight;

        private UIScrollView scrollViewFightPoint;
        private UIGrid gridFightPoint;

        private UIScrollView scrollViewPersonalPopularity;
        private UIGrid gridPersonalPopularity;

        /// <summary>
        /// Hidden template row that InitScrollView clones once per list entry.
        /// </summary>
        private Transform itemCellTrans;
        private UILabel labelTitle1;
        private UILabel labelTitle2;
        private UILabel labelTitle3;
        private UILabel labelTitle4;
        /// <summary>
        /// The self row has the same child names as a list row (PropValue0 to PropValue3, ranking,
        /// gender), so the same fill helpers work on both.
        /// </summary>
        private GameObject myselfRank;
        /// <summary>
        /// Placeholder shown in place of the list when the current kind has a scroll view but no
        /// entries to show.
        /// </summary>
        private GameObject noRank;
        private QTradeMenuUIController tradeMenu;

        /// <summary>
        /// Starts at -1 until a menu item is picked. InitScrollView drops replies for any other
        /// kind, and InitItem, InitMySelfRankInfo and both click handlers branch on this value.
        /// </summary>
        private int currentType;//记录当前选择的二级菜单

        /// <summary>
        /// The self row passes these ranks minus one to SetRankValue, so they are treated as
        /// 1-based. The -1 start value becomes index -2, which shows the no-data text.
        /// </summary>
        int persionLevelRank = -1;//个人等级排行-自己的排名
        int persionChapterStarRank = -1;//个人章节排行-自己的排名
        int persionBattleScoreRank = -1;//个人战力排行-自己的排名
        int persionBattleScore = -1;//个人战力排行-自己的战力
        int persionGlamourRank = -1;//个人魅力排行-自己的排名
        int persionFightPointRank = -1;//个人战斗力-自己的排名
        int personalPopularityRank = -1;//个人知名度-自己的排名
        string personalPoplarityName = string.Empty;//个人知名度-自己的区名

        /// <summary>
        /// A null list means the kind has not been fetched yet, and ChangeList sends a request
        /// instead of drawing. The reply handlers assign a list only when it has entries, except
        /// fightPointList, which is stored whenever its branch is taken.
        /// </summary>
        private List<RankByLevelDto> persionLevelList = null;//个人等级排行
        private List<RankByChapterStarDto> persionChapterStarList = null;//个人章节排行
        private List<RankByGuildLevelDto> guildLevelList = null;//公会等级排行
        private List<RankByGuildAdvanceDto> guildAdvanceList = null;//公会攻勉排行
        private List<RankByBattleScoreDto> persionBattleScoreList = null;//个人战力排行
        private List<RankByGlamourForManDto> glamourManList = null;//男魅力排行
        private List<RankByGlamourForWomenDto> glamourWomenList = null;//女魅力排行
        private List<GuildFightTopGuildDto> guildFightList = null;//跨服公会实力排行
        private List<RankBySumCombatPropertyDto> fightPointList = null;//个人战斗力排行
        private List<RankByPersonalPopularityDto> personalPopularityList = null;//个人知名度排行

        private int persionGlamourScore = 0;//个人魅力排行-自己的分数
        private int personalPopularity = 0;//个人知名度排行-自己的分数

        /// <summary>
        /// Caches every UI reference before PostInit, which relies on tradeMenu and myselfRank
        /// already being set.
        /// </summary>
        protected override void PreInit()
        {
            InitUI();
        }

        /// <summary>
        /// If a path here is missing, Transform.Find returns null and the following GetComponent or
        /// gameObject access throws, so these names are tied to the prefab layout.
        /// </summary>
        private void InitUI()
        {
            cacheTrans = transform.Find("Root/Panel");
            btnClos = cacheTrans.Find("BtnClose");
            UIEventListener.Get(btnClos.gameObject).onClick = OnClick_BtnClose;

            scrollViewPersionLevel = cacheTrans.Find("Rank/Right/List/ScrollView1").GetComponent<UIScrollView>();
            gridPersionLevel = scrollViewPersionLevel.transform.Find("UIGrid").GetComponent<UIGrid>();

            scrollViewPersionChapterStar = cacheTrans.Find("Rank/Right/List/ScrollView2").GetComponent<UIScrollView>();
            gridPersionChapterStar = scrollViewPersionChapterStar.transform.Find("UIGrid").GetComponent<UIGrid>();

            scrollViewGuildLevel = cacheTrans.Find("Rank/Right/List/ScrollView3").GetComponent<UIScrollView>();
            gridGuildLevel = scrollViewGuildLevel.transform.Find("UIGrid").GetComponent<UIGrid>();

            scrollViewGuildBattle = cacheTrans.Find("Rank/Right/List/ScrollView4").GetComponent<UIScrollView>();
            gridGuildBattle = scrollViewGuildBattle.transform.Find("UIGrid").GetComponent<UIGrid>();

            scrollViewPersionBattleScroe = cacheTrans.Find("Rank/Right/List/ScrollView5").GetComponent<UIScrollView>();
            gridPersionBattleScroe = scrollViewPersionBattleScroe.transform.Find("UIGrid").GetComponent<UIGrid>();

            scrollViewGlamourMan = cacheTrans.Find("Rank/Right/List/ScrollView6").GetComponent<UIScrollView>();
            gridGlamourMan = scrollViewGlamourMan.transform.Find("UIGrid").GetComponent<UIGrid>();

            scrollViewGlamourWomen = cacheTrans.Find("Rank/Right/List/ScrollView7").GetComponent<UIScrollView>();
            gridGlamourWomen = scrollViewGlamourWomen.transform.Find("UIGrid").GetComponent<UIGrid>();

            scrollViewGuildFight = cacheTrans.Find("Rank/Right/List/ScrollView8").GetComponent<UIScrollView>();
            gridGuildFight = scrollViewGuildFight.transform.Find("UIGrid").GetComponent<UIGrid>();

            scrollViewFightPoint = cacheTrans.Find("Rank/Right/List/ScrollView9").GetComponent<UIScrollView>();
            gridFightPoint = scrollViewFightPoint.transform.Find("UIGrid").GetComponent<UIGrid>();

            scrollViewPersonalPopularity = cacheTrans.Find("Rank/Right/List/ScrollView10").GetComponent<UIScrollView>();
            gridPersonalPopularity = scrollViewPersonalPopularity.transform.Find("UIGrid").GetComponent<UIGrid>();
            
            // The template is hidden so that only its clones appear; InitScrollView activates each
            // clone after parenting it under a grid.
            itemCellTrans = cacheTrans.Find("Rank/Right/Content/Template_Item");
            itemCellTrans.gameObject.SetActive(false);

            labelTitle1 = cacheTrans.Find("Rank/Right/Desc/Label1").GetComponent<UILabel>();
            labelTitle2 = cacheTrans.Find("Rank/Right/Desc/Label2").GetComponent<UILabel>();
            labelTitle3 = cacheTrans.Find("Rank/Right/Desc/Label3").GetComponent<UILabel>();
            labelTitle4 = cacheTrans.Find("Rank/Right/Desc/Label4").GetComponent<UILabel>();
            myselfRank = cacheTrans.Find("Rank/Right/self_Item").gameObject;
            noRank = cacheTrans.Find("Rank/Right/NoRank").gameObject;
            tradeMenu = cacheTrans.Find("Rank/Left").GetComponent<QTradeMenuUIController>();

            // Gives the menu the two click callbacks. Only the second-level callback changes the
            // window; the first-level one is empty.
            tradeMenu.SetParam(2, OnClick_Level1MenuItem, OnClick_Level2MenuItem);

            UILabel titleBagUI = cacheTrans.Find("LabelTitle").GetComponent<UILabel>();
            titleBagUI.text = QLanguage.GetLangCustom("Rank_Title");

            // These self-row texts are set once here. PropValue0 starts with the no-data text, and
            // SetRankValue later overwrites it when an own rank is shown.
            UILabel guild = myselfRank.transform.Find("Template_Item/NoGuild").GetComponent<UILabel>();
            guild.text = QLanguage.GetLangCustom("Rank_JoinGuildtips");

            UILabel noRankLabel = noRank.transform.Find("Label").GetComponent<UILabel>();
            noRankLabel.text = QLanguage.GetLangCustom("Rank_Tips");

            UILabel noData = myselfRank.transform.Find("Template_Item/PropValue0").GetComponent<UILabel>();
            noData.text = QLanguage.GetLangCustom("Rank_NO_Data");
        }

        /// <summary>
        /// Resets currentType to -1. The level request sent below is then only stored by the reply
        /// handler, unless the menu has already picked the level kind by the time the reply comes,
        /// because InitScrollView drops replies for any kind other than the current one.
        /// </summary>
        protected override void PostInit()
        {
            currentType = -1;
            tradeMenu.ShowInitMenu();//初始化菜单选择
            //只显示自己排名信息
            InitMySelfRankInfo();
            RequestRankInfo(RankType.RANK_PLAYER_LEVEL);
        }

        protected override void DoDestroy()
        {

        }

        /// <summary>
        /// Each registration here must be undone in UnregisterEvent with the same id and handler,
        /// so the two methods need to be changed together.
        /// </summary>
        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_RANK_UPDATE, UpdateRankList_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_GUILD_BASIC_INFO, GetGuildBasicInfo_Handler);

            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_RANK_INFO, OnRankInfoResponse_Handler);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_GET_GUILD_FIGHT_TOP_GUILD_INFO, OnGuildFightTopGuildInfoResponse_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_RANK_UPDATE, UpdateRankList_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_GUILD_BASIC_INFO, GetGuildBasicInfo_Handler);

            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_RANK_INFO, OnRankInfoResponse_Handler, null);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_GET_GUILD_FIGHT_TOP_GUILD_INFO, OnGuildFightTopGuildInfoResponse_Handler, null);
        }

        /// <summary>
        /// 请求排行榜相关资料
        /// </summary>
        void RequestRankInfo(RankType rankType)
        {
            // A request asks for one rank kind only. The reply carries no kind field that the
            // handler reads, so the handler works out the kind from which list is non-empty.
            GetRankInfoRequest request = new GetRankInfoRequest();
            request.rank_type = rankType;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_RANK_INFO, request);     
        }

        /// <summary>
        /// 请求跨服排行榜相关资料
        /// </summary>
        void RequestGuildFightTopGuildInfo()
        {
            // The cross-server guild list uses its own message and its own reply handler rather
            // than GetRankInfoRequest.
            GetGuildFightTopGuildInfoRequest request = new GetGuildFightTopGuildInfoRequest();
            request.type = 2;
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_GET_GUILD_FIGHT_TOP_GUILD_INFO, request);     
        }

        /// <summary>
        /// An empty reply leaves guildFightList as it was, null if it was never filled.
        /// InitScrollView(GuildFight) then shows noRank when that kind is current, and a later
        /// visit to the kind sends the request again.
        /// </summary>
        void OnGuildFightTopGuildInfoResponse_Handler(QProtoMessage msg)
        {
            GetGuildFightTopGuildInfoResponse response = (GetGuildFightTopGuildInfoResponse)msg.Msg;
            if (response.guild_info.Count > 0)
            {
                guildFightList = response.guild_info;
            }

            InitScrollView(GuildFight);
        }

        /// <summary>
        /// 收到服务器返回排行榜
        /// </summary>
        /// <param name="msg"></param>
        void OnRankInfoResponse_Handler(QProtoMessage msg)
        {
            // The kind is chosen by testing the lists in this fixed order and taking the first
            // non-empty one, so each reply is treated as carrying one kind. For example, a
            // chapter-star reply with an empty rank_by_level lands in the second branch.
            GetRankInfoResponse response = (GetRankInfoResponse)msg.Msg;
            if(response.rank_by_level.Count > 0)
            {
                persionLevelList = response.rank_by_level;
                // my_rank may be absent. The stored own rank then keeps its earlier value, which
                // is -1 if no reply ever set it.
                if(null != response.my_rank)
                {
                    persionLevelRank = response.my_rank.my_rank;
                }

                InitScrollView(PersonLevel);
            }
            else if(response.rank_by_chapter_star.Count > 0)
            {
                persionChapterStarList = response.rank_by_chapter_star;
                if(null != response.my_rank)
                {
                    persionChapterStarRank = response.my_rank.my_rank;
                }

                InitScrollView(PersonChapterStar);
            }
            else if(response.rank_by_guild_level.Count > 0)
            {
                // Guild kinds store no own rank, because InitMySelfRankInfo hides the self row for
                // every guild kind.
                guildLevelList = response.rank_by_guild_level;

                InitScrollView(GuildLevel);
            }
            else if(response.rank_by_guild_advance.Count > 0)
            {
                guildAdvanceList = response.rank_by_guild_advance;

                InitScrollView(GuildBattle);
            }
            else if (response.rank_by_battle_scroe.Count > 0)
            {
                persionBattleScoreList = response.rank_by_battle_scroe;

                if (null != response.my_rank)
                {
                    persionBattleScoreRank = response.my_rank.my_rank;
                    // The battle score is kept for the self row; InitMySelfRankInfo decides
                    // between it and a local value.
                    persionBattleScore = response.my_rank.battle_score;
                }

                InitScrollView(PersonBattleScore);
            }
            else if(response.rank_by_glamour_man.Count > 0)
            {
                glamourManList = response.rank_by_glamour_man;

                if (null != response.my_rank)
                {
                    persionGlamourRank = response.my_rank.my_rank;
                    // Both glamour branches write the same two fields, so the self row always
                    // shows the last glamour reply.
                    persionGlamourScore = response.my_rank.glamour_score;
                }

                InitScrollView(GlamourMan);
            }
            else if(response.rank_by_glamour_women.Count > 0)
            {
                glamourWomenList = response.rank_by_glamour_women;

                if (null != response.my_rank)
                {
                    persionGlamourRank = response.my_rank.my_rank;
                    persionGlamourScore = response.my_rank.glamour_score;
                }             

                InitScrollView(GlamourWomen);
            }
            else if(null != response.my_rank && response.my_rank.combat_value > 0)
            {
                fightPointList = response.rank_by_combat_value;

                if (null != response.my_rank)
                {
                    persionFightPointRank = response.my_rank.my_rank;
                }

                InitScrollView(FightPoint);
            }
            else if (response.rank_by_personal_popularity.Count > 0)
            {
                personalPopularityList = response.rank_by_personal_popularity;

                if (null != response.my_rank)
                {
                    personalPopularityRank = response.my_rank.my_rank;
                    personalPopularity = response.my_rank.personal_popularity;
                    // The zone name replaces the profession column in the self row when it is not
                    // empty.
                    personalPoplarityName = response.my_rank.zone_name;
                }

                InitScrollView(PersonalPopularity);
            }
            else
            {
                // -1 passes InitScrollView's stale-reply check and hides every scroll view, but it
                // matches no case. scrollView therefore stays null and noRank keeps whatever state
                // it had.
                InitScrollView(-1);
            }

            //只显示自己排名信息
            InitMySelfRankInfo();
        }

        /// <summary>
        /// Only FightPoint events redraw, and InitScrollView still returns unless that kind is
        /// current. If its grid already has rows, those rows are not refilled; the list is only
        /// scrolled back to the start.
        /// </summary>
        void UpdateRankList_Handler(object param)
        {
            int type = (int)param;
            if(type == FightPoint)
            {
                InitScrollView(type);
            }           
        }

        /// <summary>
        /// index is 0-based. Indexes 0 to 2 show the medal sprites Rank_001 to Rank_003 and hide
        /// the number; 3 and above show the 1-based number and hide the sprite; negative values
        /// show the no-data text. For example, own rank 5 arrives as index 4 and shows "5", while
        /// own rank 0 or -1 becomes index -1 or -2 and shows no data.
        /// </summary>
        void SetRankValue(int index, UISprite sprite, UILabel label)
        {
            if (index <= 2 && index >= 0)
            {
                label.gameObject.SetActive(false);
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "Rank_00" + (index + 1);
            }
            else if(index > 2)
            {
                label.gameObject.SetActive(true);
                label.text = (index + 1).ToString();
                sprite.gameObject.SetActive(false);
            }
            else
            {
                label.text = QLanguage.GetLangCustom("Rank_NO_Data");
                sprite.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The top three rows get their own colors. Index 3 and above, and any negative index, use
        /// colors[3]. For example, a self row with no rank (index -2) gets the same color as row 4,
        /// and index 1 gets colors[1].
        /// </summary>
        void SetLabelColor(UILabel label, int index)
        {
            Color[] colors = new Color[4];
            
            // 金色
            colors[0] = new Color(244.0f / 255.0f, 126.0f / 255.0f, 54.0f / 255.0f);
            // 天蓝色
            colors[1] = new Color(93.0f / 255.0f, 206.0f / 255.0f, 236.0f / 255.0f);
            // 深绿色
            colors[2] = new Color(116.0f / 255.0f, 211.0f / 255.0f, 47.0f / 255.0f);
            // 其他名次
            colors[3] = new Color(255.0f / 255.0f, 235.0f / 255.0f, 155.0f / 255.0f);
            
            if (index < 0 || index >= colors.Length) index = 3;
            label.color = colors[Mathf.Min(3, index)];
        }

        /// <summary>
        /// type 是0开始那个菜单项
        /// </summary>
        private void InitScrollView(int type)
        {
            // A reply for a tab that is no longer selected only keeps its list; it is shown when
            // that tab is selected again.
            if (type >= 0 && type != currentType)
            {
                return;
            }

            // All ten scroll views are hidden first, so at most the one picked by the switch below
            // can end up visible.
            scrollViewPersionLevel.gameObject.SetActive(false);
            scrollViewFightPoint.gameObject.SetActive(false);
            scrollViewPersionChapterStar.gameObject.SetActive(false);
            scrollViewGuildLevel.gameObject.SetActive(false);
            scrollViewGuildBattle.gameObject.SetActive(false);
            scrollViewPersionBattleScroe.gameObject.SetActive(false);
            scrollViewGlamourMan.gameObject.SetActive(false);
            scrollViewGlamourWomen.gameObject.SetActive(false);
            scrollViewGuildFight.gameObject.SetActive(false);
            scrollViewPersonalPopularity.gameObject.SetActive(false);

            UIScrollView scrollView = null;
            // grid starts as the level grid but is used only when a case has also set scrollView,
            // and every such case also sets grid.
            UIGrid grid = gridPersionLevel;
            // -1 marks a null list and 0 an empty one; both fail the count > 0 test below and lead
            // to noRank.
            int count = -1;
            switch (type)
            {
                case PersonLevel:
                    scrollView = scrollViewPersionLevel;
                    grid = gridPersionLevel;
                    if (null != persionLevelList)
                    {
                        count = persionLevelList.Count;
                    }

                    break;
                case PersonChapterStar:
                    scrollView = scrollViewPersionChapterStar;
                    grid = gridPersionChapterStar;
                    if (null != persionChapterStarList)
                    {
                        count = persionChapterStarList.Count;
                    }

                    break;
                case PersonBattleScore:
                    scrollView = scrollViewPersionBattleScroe;
                    grid = gridPersionBattleScroe;

                    if (null != persionBattleScoreList)
                    {
                        count = persionBattleScoreList.Count;
                    }

                    break;
                case GuildLevel:
                    scrollView = scrollViewGuildLevel;
                    grid = gridGuildLevel;
                    if (null != guildLevelList)
                    {
                        count = guildLevelList.Count;
                    }

                    break;
                case GuildBattle:
                    scrollView = scrollViewGuildBattle;
                    grid = gridGuildBattle;
                    if (null != guildAdvanceList)
                    {
                        count = guildAdvanceList.Count;
                    }

                    break;
                case GlamourMan:
                    scrollView = scrollViewGlamourMan;
                    grid = gridGlamourMan;
                    if (null != glamourManList)
                    {
                        count = glamourManList.Count;
                    }

                    break;
                case GlamourWomen:
                    scrollView = scrollViewGlamourWomen;
                    grid = gridGlamourWomen;
                    if (null != glamourWomenList)
                    {
                        count = glamourWomenList.Count;
                    }

                    break;
                case GuildFight:
                    scrollView = scrollViewGuildFight;
                    grid = gridGuildFight;
                    if (null != guildFightList)
                    {
                        count = guildFightList.Count;
                    }

                    break;
                case FightPoint:
                    scrollView = scrollViewFightPoint;
                    grid = gridFightPoint;
                    if (null != fightPointList)
                    {
                        count = fightPointList.Count;
                    }
                    break;
                case PersonalPopularity:
                    scrollView = scrollViewPersonalPopularity;
                    grid = gridPersonalPopularity;
                    if (null != personalPopularityList)
                    {
                        count = personalPopularityList.Count;
                    }
                    break;
            }

            if(count > 0 && null != scrollView)
            {
                noRank.SetActive(false);
                scrollView.transform.gameObject.SetActive(true);

                // Rows are built only when the grid has none, so each kind's rows come from the
                // first non-empty list it showed and are reused afterwards. A later list of a
                // different length would not add or remove rows.
                if(grid.transform.childCount <= 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        // Each clone is put under the grid, then InitItem names it by its index so
                        // the click handlers can find its list entry.
                        GameObject itemCell = (GameObject)GameObject.Instantiate(itemCellTrans.gameObject);
                        itemCell.transform.parent = grid.transform;
                        itemCell.transform.LocalNormalize();

                        itemCell.SetActive(true);
                        UIDragScrollView uiDrag = itemCell.transform.GetComponent<UIDragScrollView>();
                        // Pointing the row's drag component at this scroll view lets a drag that
                        // starts on a row scroll the list.
                        uiDrag.scrollView = scrollView;

                        InitItem(itemCell, i);
                    }

                    // repositionNow makes the NGUI grid lay out its new children on its next
                    // update rather than immediately.
                    grid.repositionNow = true;
                }

                // Runs on every display, so returning to a kind shows its list scrolled back to
                // the start.
                scrollView.ResetPosition();
            }
            else if(null != scrollView)
            {
                // Reached for a known kind whose list is null or empty.
                scrollView.transform.gameObject.SetActive(false);
                noRank.SetActive(true);
            }
        }

        /// <summary>
        /// Fills one row from the list of currentType at index. This depends on currentType
        /// matching the list the rows were built from, which InitScrollView's stale-reply check
        /// keeps true. When isMyself is true, the striped backgrounds are left alone.
        /// </summary>
        private void InitItem(GameObject go, int index, bool isMyself = false)
        {
            if (go == null) return;

            if (!isMyself)
            {
                Transform bg1 = go.transform.Find("Bg1");
                Transform bg2 = go.transform.Find("Bg2");

                // Even indexes show Bg1 and odd ones Bg2, so the rows alternate: index 0 uses Bg1,
                // index 1 uses Bg2, index 2 uses Bg1 again.
                bg1.gameObject.SetActive(index % 2 == 0);
                bg2.gameObject.SetActive(!(index % 2 == 0));
            }

            // The click handlers parse this name back into a list index, so it must stay the plain
            // index.
            go.name = index.ToString();

            Transform cellTrans = go.transform;

            UILabel itemUILabel0 = cellTrans.Find("PropValue0").GetComponent<UILabel>();
            UILabel itemUILabel1 = cellTrans.Find("PropValue1").GetComponent<UILabel>();
            // The three value columns share the rank color from SetLabelColor; the rank cell
            // itself is handled by SetRankValue.
            SetLabelColor(itemUILabel1, index);

            UILabel itemUILabel2 = cellTrans.Find("PropValue2").GetComponent<UILabel>();
            SetLabelColor(itemUILabel2, index);

            UILabel itemUILabel3 = cellTrans.Find("PropValue3").GetComponent<UILabel>();
            SetLabelColor(itemUILabel3, index);

            UISprite gender = cellTrans.Find("gender").GetComponent<UISprite>();

            UISprite rankSprite = go.transform.Find("ranking").GetComponent<UISprite>();
            switch (currentType)
            {
                case PersonLevel://个人等级排行
                    SetRankValue(index, rankSprite, itemUILabel0);

                    RankByLevelDto levelDto = persionLevelList[index];
                    if (null != levelDto)
                    {
                        // The gender icon comes from the profession id; ShowGenderIcon maps it.
                        ShowGenderIcon(gender, levelDto.profession);

                        itemUILabel1.text = levelDto.player_name;
                        itemUILabel2.text = QLanguage.GetProfessionName(levelDto.profession);
                        itemUILabel3.text = levelDto.level.ToString();
                    }

                    UIEventListener.Get(go).onClick = OnClick_PersonCell;

                    break;
                case PersonChapterStar://个人副本星数排行
                    SetRankValue(index, rankSprite, itemUILabel0);

                    RankByChapterStarDto starDto = persionChapterStarList[index];
                    if (null != starDto)
                    {
                        ShowGenderIcon(gender, starDto.profession);

                        itemUILabel1.text = starDto.player_name;
                        itemUILabel2.text = QLanguage.GetProfessionName(starDto.profession);
                        itemUILabel3.text = starDto.chapter_star.ToString();
                    }

                    UIEventListener.Get(go).onClick = OnClick_PersonCell;

                    break;
                case PersonBattleScore://个人战力排行
                    SetRankValue(index, rankSprite, itemUILabel0);

                    RankByBattleScoreDto battleDto = persionBattleScoreList[index];
                    if (null != battleDto)
                    {
                        ShowGenderIcon(gender, battleDto.profession);

                        itemUILabel1.text = battleDto.player_name;
                        itemUILabel2.text = QLanguage.GetProfessionName(battleDto.profession);
                        itemUILabel3.text = battleDto.battle_score.ToString();
                    }

                    UIEventListener.Get(go).onClick = OnClick_PersonCell;

                    break;
                case GuildLevel://公会等级排行
                    SetRankValue(index, rankSprite, itemUILabel0);

                    RankByGuildLevelDto guildLevelDto = guildLevelList[index];
                    if (null != guildLevelDto)
                    {
                        // -1 hides the gender icon, because guild rows have no gender.
                        ShowGenderIcon(gender, -1);

                        itemUILabel1.text = guildLevelDto.guild_name;
                        itemUILabel2.text = guildLevelDto.guild_level.ToString();
                        // The guild's building value goes through QCommon.IntToShortString instead
                        // of plain ToString, unlike the other numeric columns.
                        itemUILabel3.text = QCommon.IntToShortString(guildLevelDto.guild_degree, 10);
                    }

                    UIEventListener.Get(go).onClick = OnClick_GuildCell;

                    break;
                case GuildBattle://公会攻勉排行
                    SetRankValue(index, rankSprite, itemUILabel0);

                    RankByGuildAdvanceDto guildAdvanceDto = guildAdvanceList[index];
                    if (null != guildAdvanceDto)
                    {
                        ShowGenderIcon(gender, -1);

                        itemUILabel1.text = guildAdvanceDto.guild_name;
                        itemUILabel2.text = guildAdvanceDto.guild_level.ToString();
                        itemUILabel3.text = guildAdvanceDto.guild_advance.ToString();                                            
                    }
                    UIEventListener.Get(go).onClick = OnClick_GuildCell;

                    break;
                case GlamourMan://男魅力排行
                    SetRankValue(index, rankSprite, itemUILabel0);

                    RankByGlamourForManDto glamourForManDto = glamourManList[index];
                    if (null != glamourForManDto)
                    {
                        // A fixed 1 gives the boy icon (1 / 10 is 0). The women's list passes 11,
                        // which gives 1 and so the girl icon.
                        ShowGenderIcon(gender, 1);

                        itemUILabel1.text = glamourForManDto.player_name;

                        // An empty guild name shows the Ranking_Guild text instead of a blank
                        // cell.
                        if (glamourForManDto.guild_name != string.Empty)
                        {
                            itemUILabel2.text = glamourForManDto.guild_name;
                        }
                        else
                        {
                            itemUILabel2.text = QLanguage.GetLangCustom("Ranking_Guild");
                        }
                        

                        itemUILabel3.text = glamourForManDto.score.ToString();
                    }

                    UIEventListener.Get(go).onClick = OnClick_PersonCell;

                    break;
                case GlamourWomen://女魅力排行
                    SetRankValue(index, rankSprite, itemUILabel0);

                    RankByGlamourForWomenDto glamourForWomenDto = glamourWomenList[index];
                    if (null != glamourForWomenDto)
                    {
                        ShowGenderIcon(gender, 11);

                        itemUILabel1.text = glamourForWomenDto.player_name;

                        if (glamourForWomenDto.guild_name != string.Empty)
                        {
                            itemUILabel2.text = glamourForWomenDto.guild_name;
                        }
                        else
                        {
                            itemUILabel2.text = QLanguage.GetLangCustom("Ranking_Guild");
                        }                        

                        itemUILabel3.text = glamourForWomenDto.score.ToString();
                    }

                    UIEventListener.Get(go).onClick = OnClick_PersonCell;

                    break;
                case GuildFight://跨服公会实力排行
                    SetRankValue(index, rankSprite, itemUILabel0);
                    // Cross-server rows make no ShowGenderIcon call, so the cloned gender sprite
                    // keeps the state it had in the template.
                    GuildFightTopGuildDto guildFightDto = guildFightList[index];
                    if (null != guildFightDto)
                    {
                        itemUILabel1.text = guildFightDto.guild_name;
                        itemUILabel2.text = guildFightDto.win_count.ToString();
                        itemUILabel3.text = guildFightDto.total_point.ToString();
                    }

                    UIEventListener.Get(go).onClick = OnClick_GuildCell;

                    break;
                case FightPoint://个人战斗力排行
                    SetRankValue(index, rankSprite, itemUILabel0);
                    RankBySumCombatPropertyDto fightDto = fightPointList[index];
                    if (null != fightDto)
                    {
                        ShowGenderIcon(gender, fightDto.profession);

                        itemUILabel1.text = fightDto.player_name;
                        itemUILabel2.text = QLanguage.GetProfessionName(fightDto.profession);
                        itemUILabel3.text = fightDto.sum_combat_value.ToString();
                    }

                    UIEventListener.Get(go).onClick = OnClick_PersonCell;

                    break;
                case PersonalPopularity:
                    SetRankValue(index, rankSprite, itemUILabel0);
                    RankByPersonalPopularityDto knownDto = personalPopularityList[index];

                    if (null != knownDto)
                    {
                        ShowGenderIcon(gender, knownDto.profession);
                        itemUILabel1.text = knownDto.player_name;

                        if (!string.IsNullOrEmpty(knownDto.zone_name))//如果返回的区名不为空，则直接赋值
                        {
                            itemUILabel2.text = knownDto.zone_name;
                        }
                        else//否则，则赋值该角色名字
                        {
                            // The localized Zone_Temp_Name text has its %1 placeholder replaced
                            // with the player's name.
                            itemUILabel2.text = QLanguage.GetLangCustom("Zone_Temp_Name").Replace("%1", knownDto.player_name);
                        }

                        itemUILabel3.text = knownDto.personal_popularity.ToString();
                    }

                    UIEventListener.Get(go).onClick = OnClick_PersonCell;
                    break;
            }
        }

        /// <summary>
        /// First-level menu clicks change nothing here; only second-level items pick a ranking
        /// kind.
        /// </summary>
        private void OnClick_Level1MenuItem(GameObject obj)
        {

        }

        /// <summary>
        /// The number read from the clicked item's name becomes currentType. Headers change only
        /// when that number differs from the current one, but ChangeList always runs, so clicking
        /// the same item again redraws from cache or re-requests a list that is still null.
        /// </summary>
        private void OnClick_Level2MenuItem(GameObject obj)
        {
            // The value must equal one of the id constants. Any other value matches no header case
            // and no ChangeList branch, so only the self row is refreshed.
            int menuIndex = QCommon.GetIntFromStringEnding(obj.name);
            if (currentType != menuIndex)
            {
                currentType = menuIndex;

                switch (currentType)
                {
                    case PersonLevel:
                        labelTitle1.text = QLanguage.GetLangCustom("Rank");
                        labelTitle2.text = QLanguage.GetLangCustom("Rank_Person_Name");
                        labelTitle3.text = QLanguage.GetLangCustom("Rank_Person_Profess");
                        labelTitle4.text = QLanguage.GetLangCustom("Common_Level");
                        break;
                    case PersonChapterStar:
                        labelTitle1.text = QLanguage.GetLangCustom("Rank");
                        labelTitle2.text = QLanguage.GetLangCustom("Rank_Person_Name");
                        labelTitle3.text = QLanguage.GetLangCustom("Rank_Person_Profess");
                        labelTitle4.text = QLanguage.GetLangCustom("Rank_Person_ChapterStar");
                        break;
                    case PersonBattleScore:
                        labelTitle1.text = QLanguage.GetLangCustom("Rank");
                        labelTitle2.text = QLanguage.GetLangCustom("Rank_Person_Name");
                        labelTitle3.text = QLanguage.GetLangCustom("Rank_Person_Profess");
                        labelTitle4.text = QLanguage.GetLangCustom("Rank_Battle_Score");
                        break;
                    case GuildLevel:
                        labelTitle1.text = QLanguage.GetLangCustom("Rank");
                        labelTitle2.text = QLanguage.GetLangCustom("Rank_Guild_Name");
                        labelTitle3.text = QLanguage.GetLangCustom("Common_Level");
                        labelTitle4.text = QLanguage.GetLangCustom("Rank_Guild_Build");
                        break;

                    case GuildBattle:
                        labelTitle1.text = QLanguage.GetLangCustom("Rank");
                        labelTitle2.text = QLanguage.GetLangCustom("Rank_Guild_Name");
                        labelTitle3.text = QLanguage.GetLangCustom("Common_Level");
                        labelTitle4.text = QLanguage.GetLangCustom("Rank_Guild_BattleRank");
                        break;
                    // Both glamour kinds share one set of column headers.
                    case GlamourMan:
                    case GlamourWomen:
                        labelTitle1.text = QLanguage.GetLangCustom("Rank");
                        labelTitle2.text = QLanguage.GetLangCustom("Rank_Person_Name");
                        labelTitle3.text = QLanguage.GetLangCustom("Rank_Guild_Name");
                        labelTitle4.text = QLanguage.GetLangCustom("Glamour_Score");
                        break;
                    case GuildFight:
                        labelTitle1.text = QLanguage.GetLangCustom("Rank");
                        labelTitle2.text = QLanguage.GetLangCustom("Rank_Guild_Name");
                        labelTitle3.text = QLanguage.GetLangCustom("Rank_Win_Count");
                        labelTitle4.text = QLanguage.GetLangCustom("Rank_Total_Point");
                        break;
                    case FightPoint:
                        labelTitle1.text = QLanguage.GetLangCustom("Rank");
                        labelTitle2.text = QLanguage.GetLangCustom("Rank_Person_Name");
                        labelTitle3.text = QLanguage.GetLangCustom("Rank_Person_Profess");
                        labelTitle4.text = QLanguage.GetLangCustom("Common_FightPoint");
                        break;
                    case PersonalPopularity:
                        labelTitle1.text = QLanguage.GetLangCustom("Rank");
                        labelTitle2.text = QLanguage.GetLangCustom("Rank_Person_Name");
                        labelTitle3.text = QLanguage.GetLangCustom("Rank_Personal_Zone_Name");
                        labelTitle4.text = QLanguage.GetLangCustom("Rank_Personal_Popularity");
                        break;
                }
            }

            // QGuildData.ShowGuildInfo is cleared for the glamour kinds before ChangeList runs,
            // and so before SetMyselfGlamourInfo may request the player's guild info.
            if (currentType == GlamourMan || currentType == GlamourWomen)
            {
                QGuildData.Instance.ShowGuildInfo = false;
            }

            ChangeList(currentType);
        }

        /// <summary>
        /// 切换菜单
        /// </summary>
        /// <param name="type"></param>
        private void ChangeList(int type)
        {
            // Each kind is checked in turn, and at most one check matches. A stored list is drawn
            // at once; otherwise a request goes out and the reply handler draws the list later. A
            // list is never fetched again once stored, so the window keeps the first data it got
            // for each kind.
            if(type == PersonLevel)
            {
                if(null != persionLevelList)
                {
                    InitScrollView(type);
                }
                else
                {
                    RequestRankInfo(RankType.RANK_PLAYER_LEVEL);
                }
            }

            if (type == PersonChapterStar)
            {
                if (null != persionChapterStarList)
                {
                    InitScrollView(type);
                }
                else
                {
                    RequestRankInfo(RankType.RANK_PLAYER_CHAPTER_STAR);
                }
            }

            if (type == PersonBattleScore)
            {
                if (null != persionBattleScoreList)
                {
                    InitScrollView(type);
                }
                else
                {
                    RequestRankInfo(RankType.RANK_PLAYER_BATTLE_SCORE);
                }
            }

            if (type == GuildLevel)
            {
                if (null != guildLevelList)
                {
                    InitScrollView(type);
                }
                else
                {
                    RequestRankInfo(RankType.RANK_GUILD_LEVEL);
                }
            }

            if (type == GuildBattle)
            {
                if (null != guildAdvanceList)
                {
                    InitScrollView(type);
                }
                else
                {
                    RequestRankInfo(RankType.RANK_GUILD_ADVANCE_CREDITS);
                }
            }

            if (type == GlamourMan)
            {
                if (null != glamourManList)
                {
                    InitScrollView(type);
                }
                else
                {
                    RequestRankInfo(RankType.RANK_PLAYER_GLAMOUR_SCORE_FOR_MAN);
                }
            }

            if (type == GlamourWomen)
            {
                if (null != glamourWomenList)
                {
                    InitScrollView(type);
                }
                else
                {
                    RequestRankInfo(RankType.RANK_PLAYER_GLAMOUR_SCORE_FOR_WOMEN);
                }
            }

            if (type == GuildFight)
            {
                if (null != guildFightList)
                {
                    InitScrollView(type);
                }
                else
                {
                    // The guild-fight kind uses its own request and reply pair.
                    RequestGuildFightTopGuildInfo();
                }
            }

            if(type == FightPoint)
            {
                if(null != fightPointList)
                {
                    InitScrollView(type);
                }
                else
                {
                    RequestRankInfo(RankType.RANK_PLAYER_COMBAT_VALUE);
                }
            }
            if (type == PersonalPopularity)
            {
                if (null != personalPopularityList)
                {
                    InitScrollView(type);
                }
                else
                {
                    RequestRankInfo(RankType.RANK_PLAYER_PERSONAL_POPULARITY);
                }
            }
            // The self row is refreshed even when only a request was sent, using whatever own-rank
            // values are stored; the reply handler refreshes it again when the reply arrives.
            InitMySelfRankInfo();
        }
        /// <summary>
        /// Guild-name label of the self row. SetMyselfGlamourInfo assigns it, and
        /// GetGuildBasicInfo_Handler writes into it when guild info arrives.
        /// </summary>
        UILabel glamourUseLabel3 = null;
        /// <summary>
        /// 初始化自己的排名信息
        /// </summary>
        private void InitMySelfRankInfo()
        {
            // The self row is hidden for every guild kind.
            if (currentType == GuildLevel || currentType == GuildBattle || currentType == GuildFight)
            {
                myselfRank.SetActive(false);
            }
            else if (currentType == GlamourMan)
            {
                // profession / 10 is 0 on the boy side, the same split ShowGenderIcon uses. For
                // example, profession 3 gives 0 and shows the self row here, while profession 12
                // gives 1 and hides it.
                if (QYPlayerInfoData.Instance.PlayerInfo.public_info.profession / 10 == 0)
                {
                    SetMyselfGlamourInfo(0);
                    // baseClipRegion is center x, center y, width, height. With the self row, the
                    // list clips to height 330 centered at 135 (top 300, bottom -30). Without it,
                    // the clip is 390 high centered at 105 (top 300, bottom -90). The top edge
                    // therefore stays fixed and the visible list grows 60 downward.
                    scrollViewGlamourMan.panel.baseClipRegion = new Vector4(-43.3f, 135, 670, 330);
                }
                else
                {
                    myselfRank.SetActive(false);
                    scrollViewGlamourMan.panel.baseClipRegion = new Vector4(-43.3f, 105, 670, 390);
                }
            }
            else if (currentType == GlamourWomen)
            {
                if (QYPlayerInfoData.Instance.PlayerInfo.public_info.profession / 10 == 1)
                {
                    SetMyselfGlamourInfo(1);
                    scrollViewGlamourWomen.panel.baseClipRegion = new Vector4(-43.3f, 135, 670, 330);
                }
                else
                {
                    myselfRank.SetActive(false);
                    scrollViewGlamourWomen.panel.baseClipRegion = new Vector4(-43.3f, 105, 670, 390);
                }
            }
            else
            {

                // This branch covers the personal kinds and also -1 before any kind is chosen. For
                // -1, none of the branches below runs, so on first open the rank cell keeps the
                // no-data text from InitUI.
                myselfRank.SetActive(true);

                Transform mytrans = myselfRank.transform.Find("Template_Item");

                UILabel Pvp_Name0 = mytrans.Find("PropValue0").GetComponent<UILabel>();
                UILabel PropValue1 = mytrans.Find("PropValue1").GetComponent<UILabel>();
                UILabel PropValue2 = mytrans.Find("PropValue2").GetComponent<UILabel>();
                UILabel Question_Num = mytrans.Find("PropValue3").GetComponent<UILabel>();
                UISprite BG = mytrans.Find("ranking").GetComponent<UISprite>();
                UISprite gender = mytrans.Find("gender").GetComponent<UISprite>();

                ShowGenderIcon(gender, QYPlayerInfoData.Instance.PlayerInfo.public_info.profession);

                PropValue1.text = QYPlayerInfoData.Instance.Name;
                PropValue2.text = QLanguage.GetProfessionName(QYPlayerInfoData.Instance.PlayerInfo.public_info.profession);
                if (currentType == PersonLevel)
                {
                    // The own rank is 1-based, so rank 1 becomes index 0 and gets the first medal
                    // sprite and color.
                    SetRankValue(persionLevelRank - 1, BG, Pvp_Name0);
                    SetLabelColor(PropValue1, persionLevelRank - 1);
                    SetLabelColor(PropValue2, persionLevelRank - 1);
                    SetLabelColor(Question_Num, persionLevelRank - 1);
                    Question_Num.text = QYPlayerInfoData.Instance.Level.ToString();
                }
                else if (currentType == PersonChapterStar)
                {
                    SetRankValue(persionChapterStarRank - 1, BG, Pvp_Name0);
                    SetLabelColor(PropValue1, persionChapterStarRank - 1);
                    SetLabelColor(PropValue2, persionChapterStarRank - 1);
                    SetLabelColor(Question_Num, persionChapterStarRank - 1);
                    // The star count comes from local chapter data, not from the reply.
                    Question_Num.text = QSelectLevelData.Instance.GetChapterAllStar().ToString();
                }
                else if (currentType == PersonBattleScore)
                {
                    SetRankValue(persionBattleScoreRank - 1, BG, Pvp_Name0);
                    SetLabelColor(PropValue1, persionBattleScoreRank - 1);
                    SetLabelColor(PropValue2, persionBattleScoreRank - 1);
                    SetLabelColor(Question_Num, persionBattleScoreRank - 1);
                    // A positive score from the server is shown. The start value -1, or 0, shows
                    // the local virtualPvpScore instead.
                    if (persionBattleScore > 0)
                    {
                        Question_Num.text = persionBattleScore.ToString();
                    }
                    else
                    {
                        Question_Num.text = QYPlayerInfoData.Instance.PlayerInfo.virtualPvpScore.ToString();
                    }
                }
                else if (currentType == FightPoint)
                {
                    SetRankValue(persionFightPointRank - 1, BG, Pvp_Name0);
                    SetLabelColor(PropValue1, persionFightPointRank - 1);
                    SetLabelColor(PropValue2, persionFightPointRank - 1);
                    SetLabelColor(Question_Num, persionFightPointRank - 1);
                    // The combat value comes from QYGlobalData, not from the reply; only the rank
                    // comes from the server.
                    Question_Num.text = QYGlobalData.Instance.TotalCombateffectiveness.ToString();
                }
                else if (currentType == PersonalPopularity)
                {
                    // The profession text set above is replaced below by the zone name or the
                    // placeholder text.
                    SetRankValue(personalPopularityRank - 1, BG, Pvp_Name0);
                    SetLabelColor(PropValue1, personalPopularityRank - 1);
                    SetLabelColor(PropValue2, personalPopularityRank - 1);
                    if (!string.IsNullOrEmpty(personalPoplarityName))//如果返回的区名不为空，则直接赋值
                    {
                        PropValue2.text = personalPoplarityName;
                    }
                    else//否则，则赋值该角色名字
                    {
                        PropValue2.text = QLanguage.GetLangCustom("Zone_Temp_Name").Replace("%1", QYPlayerInfoData.Instance.Name);
                    }
                    SetLabelColor(Question_Num, personalPopularityRank - 1);
                    Question_Num.text = personalPopularity.ToString();
                }
            }
        }

        /// <summary>
        /// Fills the self row for the glamour kinds. The guild column fills in two steps: a player
        /// with no guild sees the NULL text at once; otherwise a guild-info request goes out, and
        /// GetGuildBasicInfo_Handler writes the name when the event comes.
        /// </summary>
        void SetMyselfGlamourInfo(int sex)
        {
            myselfRank.SetActive(true);

            Transform mytrans = myselfRank.transform.Find("Template_Item");

            UILabel Pvp_Name0 = mytrans.Find("PropValue0").GetComponent<UILabel>();
            UILabel PropValue1 = mytrans.Find("PropValue1").GetComponent<UILabel>();
            // Kept in a field rather than a local, because the guild name arrives later through an
            // event.
            glamourUseLabel3 = mytrans.Find("PropValue2").GetComponent<UILabel>();
            UILabel Question_Num = mytrans.Find("PropValue3").GetComponent<UILabel>();
            UISprite BG = mytrans.Find("ranking").GetComponent<UISprite>();
            UISprite gender = mytrans.Find("gender").GetComponent<UISprite>();

            ShowGenderIcon(gender, QYPlayerInfoData.Instance.PlayerInfo.public_info.profession);

            PropValue1.text = QYPlayerInfoData.Instance.Name;
            if (QYPlayerInfoData.Instance.GuildId > 0)
            {
                QGuildData.Instance.RequestGetGuildBasicInfo(QYPlayerInfoData.Instance.GuildId, QYPlayerInfoData.Instance.PlayerId);
            }
            else
            {
                glamourUseLabel3.text = QLanguage.GetLangCustom("NULL");
            }

            // Uses the glamour rank shared by both glamour kinds, minus one as in the other
            // self-row branches.
            SetRankValue(persionGlamourRank - 1, BG, Pvp_Name0);
            SetLabelColor(PropValue1, persionGlamourRank - 1);
            SetLabelColor(glamourUseLabel3, persionGlamourRank - 1);
            SetLabelColor(Question_Num, persionGlamourRank - 1);
            Question_Num.text = persionGlamourScore.ToString();
        }


        /// <summary>
        /// 点击玩家信息
        /// </summary>
        /// <param name="obj"></param>
        private void OnClick_PersonCell(GameObject obj)
        {
            // The row name set by InitItem is its list index. For example, a row named 4 reads
            // entry 4 of the current kind's list.
            int id = int.Parse(obj.transform.name);
            int playerId = 0;
            switch (currentType)
            {
                case PersonLevel:
                    playerId = persionLevelList[id].player_id;
                    break;
                case PersonChapterStar:
                    playerId = persionChapterStarList[id].player_id;
                    break;
                case PersonBattleScore:
                    playerId = persionBattleScoreList[id].player_id;
                    break;
                case GlamourMan:
                    playerId = glamourManList[id].player_id;
                    break;
                case GlamourWomen:
                    playerId = glamourWomenList[id].player_id;
                    break;
                case FightPoint:
                    playerId = fightPointList[id].player_id;
                    break;
                case PersonalPopularity:
                    playerId = personalPopularityList[id].player_id;
                    break;
            }

            // Clicking your own row sends no request.
            if(QYPlayerInfoData.Instance.PlayerId != playerId)
            {
                QYPlayerInfoData.Instance.RequestGetOtherPlayerBasicInfo(playerId, true);
            }
        }

        /// <summary>
        /// 点击公会信息
        /// </summary>
        /// <param name="obj"></param>
        private void OnClick_GuildCell(GameObject obj)
        {
            int id;

            // Because TryParse is used, a row whose name is not a number is ignored.
            if(int.TryParse(obj.name, out id))
            {
                int guildId = 0;

                switch (currentType)
                {
                    case GuildLevel:
                        guildId = guildLevelList[id].guild_id;
                        break;
                    case GuildBattle:
                        guildId = guildAdvanceList[id].guild_id;
                        break;
                    case GuildFight:
                        guildId = guildFightList[id].guild_id;
                        break;
                }

                // 0 is passed as the second argument, where SetMyselfGlamourInfo passes the player
                // id.
                QGuildData.Instance.RequestGetGuildBasicInfo(guildId, 0);
            }
        }

        private void OnClick_BtnClose(GameObject obj)
        {
            // The window is closed through QUIManager by the name UI_Rank rather than by
            // destroying this object directly.
            QUIManager.Instance.RemoveUIByName("UI_Rank");
        }

        /// <summary>
        /// Runs for every guild-info event once glamourUseLabel3 has been set, and writes that
        /// reply's guild name into it. Before any glamour self row has been shown, the label is
        /// null and the event is ignored.
        /// </summary>
        void GetGuildBasicInfo_Handler(object param)
        {
            GetGuildBasicInfoResponse response = (GetGuildBasicInfoResponse)param;
            if (null != glamourUseLabel3)
            {
                glamourUseLabel3.text = response.guild.name;
            }
        }

        /// <summary>
        /// 设置图标
        /// </summary>
        void ShowGenderIcon(UISprite sp, int proID)
        {
            // Negative ids hide the icon. Otherwise proID / 10 picks the sprite: 3 gives 0 and
            // boy, 11 gives 1 and girl, and 25 gives 2, also girl.
            if (proID < 0)
            {
                sp.gameObject.SetActive(false);
            }
            else
            {
                sp.gameObject.SetActive(true);
                sp.spriteName = (proID / 10) > 0 ? "girl" : "boy";
            }
        }
    }
}
