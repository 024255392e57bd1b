/*
 * Lets Lua code reach host types by turning a wrapper name into a call to that wrapper's static
 * Register method on a given Lua state pointer. One static list remembers which names have already
 * been handled, so repeat requests do nothing. Bind holds the logic: it checks the list, records
 * the bare name, appends the Wrap suffix and dispatches through one string switch. The remaining
 * types are small carriers: a name with a callback, a name with a getter and setter, a byte buffer
 * filled from native memory or taken from an existing array, a state pointer paired with an
 * integer reference, and a delegate type with names derived from it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// The class is static, so its registration record is shared by the whole process and is not
    /// held per Lua state. Every caller of Bind reads and writes the same list, whichever state
    /// pointer it passes.
    /// </summary>
    public static class LuaBinder
    {
        /// <summary>
        /// Holds the name of every type ever passed to Bind, without the Wrap suffix and in arrival
        /// order. A name stays here even if no case matched it or its Register call threw, so that
        /// name is never attempted again. The list is not keyed by state pointer, so a name bound
        /// against one Lua state is skipped when it is later requested for a different state.
        /// Lookups are a linear Contains scan, so their cost grows with the number of names bound.
        /// Because the list is public, outside code can add or remove entries and so change what
        /// Bind will register.
        /// </summary>
        public static List<string> wrapList = new List<string>();

        static Dictionary<string, int> po;

        /// <summary>
        /// Registers the wrapper for one type the first time its name arrives, and does nothing on
        /// any later call with the same name. Names use the wrapper naming scheme: nested and
        /// namespaced parts are joined by underscores, and generic instances are spelled out, as in
        /// "List_int" or "IList_MELVERIX_CfgBase".
        /// </summary>
        public static void Bind(IntPtr L, string type = null)
        {
            // A null name, which is also the default when the argument is omitted, returns before
            // anything is recorded. The membership test uses ordinary string equality, which is
            // ordinal and case-sensitive, so "gameobject" and "GameObject" count as two different
            // names.
            if (type == null || wrapList.Contains(type))
                return;

            // The name is recorded before dispatch, not after Register returns. If a Register
            // method asks Bind for the same name, that inner call hits the check above and returns
            // instead of recursing. A name whose registration throws partway is still marked as
            // done.
            wrapList.Add(type);

            // Only the local copy used for matching gets the suffix; the list keeps the bare name.
            // For example, Bind(L, "GameObject") stores "GameObject" in the list and then matches
            // the case "GameObjectWrap".
            type += "Wrap";

            // Each case calls the static Register of the wrapper class whose name equals the
            // suffixed string, and passes the same state pointer on unchanged. There is no default
            // branch. A name with no matching case registers nothing and raises no error, and
            // because it was already recorded it will not be retried. To support a new type, add a
            // case whose label is exactly the bare name followed by Wrap.
            switch (type)
            {
                case "ApplicationWrap":
                    ApplicationWrap.Register(L);
                    break;
                case "DelegateWrap":
                    DelegateWrap.Register(L);
                    break;
                case "EnumWrap":
                    EnumWrap.Register(L);
                    break;
                case "IEnumeratorWrap":
                    IEnumeratorWrap.Register(L);
                    break;
                case "ObjectWrap":
                    ObjectWrap.Register(L);
                    break;
                case "ComponentWrap":
                    ComponentWrap.Register(L);
                    break;
                case "GameObjectWrap":
                    GameObjectWrap.Register(L);
                    break;
                case "TransformWrap":
                    TransformWrap.Register(L);
                    break;
                case "System_ObjectWrap":
                    System_ObjectWrap.Register(L);
                    break;
                case "DebugWrap":
                    DebugWrap.Register(L);
                    break;
                case "TimeWrap":
                    TimeWrap.Register(L);
                    break;
                case "WWWWrap":
                    WWWWrap.Register(L);
                    break;
                case "BehaviourWrap":
                    BehaviourWrap.Register(L);
                    break;
                case "MonoBehaviourWrap":
                    MonoBehaviourWrap.Register(L);
                    break;
                case "ArrayListWrap":
                    ArrayListWrap.Register(L);
                    break;
                case "Texture2DWrap":
                    Texture2DWrap.Register(L);
                    break;
                case "CameraWrap":
                    CameraWrap.Register(L);
                    break;
                case "AudioSourceWrap":
                    AudioSourceWrap.Register(L);
                    break;
                case "TextureWrap":
                    TextureWrap.Register(L);
                    break;
                case "ScreenWrap":
                    ScreenWrap.Register(L);
                    break;
                case "UIAtlasWrap":
                    UIAtlasWrap.Register(L);
                    break;
                case "UIRectWrap":
                    UIRectWrap.Register(L);
                    break;
                case "UIWidgetWrap":
                    UIWidgetWrap.Register(L);
                    break;
                case "UILabelWrap":
                    UILabelWrap.Register(L);
                    break;
                case "UISpriteWrap":
                    UISpriteWrap.Register(L);
                    break;
                case "UIProgressBarWrap":
                    UIProgressBarWrap.Register(L);
                    break;
                case "UISliderWrap":
                    UISliderWrap.Register(L);
                    break;
                case "UIScrollBarWrap":
                    UIScrollBarWrap.Register(L);
                    break;
                case "UIWidgetContainerWrap":
                    UIWidgetContainerWrap.Register(L);
                    break;
                case "UIGridWrap":
                    UIGridWrap.Register(L);
                    break;
                case "UIScrollViewWrap":
                    UIScrollViewWrap.Register(L);
                    break;
                // A nested type is requested with an underscore between the outer and inner names.
                // Bind(L, "UIWidget_Pivot") reaches this case, while "Pivot" alone falls through
                // the switch.
                case "UIWidget_PivotWrap":
                    UIWidget_PivotWrap.Register(L);
                    break;
                case "UITweener_StyleWrap":
                    UITweener_StyleWrap.Register(L);
                    break;
                case "UIToggleWrap":
                    UIToggleWrap.Register(L);
                    break;
                case "UIToggledObjectsWrap":
                    UIToggledObjectsWrap.Register(L);
                    break;
                case "UITweenerWrap":
                    UITweenerWrap.Register(L);
                    break;
                case "TweenScaleWrap":
                    TweenScaleWrap.Register(L);
                    break;
                case "TweenAlphaWrap":
                    TweenAlphaWrap.Register(L);
                    break;
                case "TweenPositionWrap":
                    TweenPositionWrap.Register(L);
                    break;
                case "UIInputWrap":
                    UIInputWrap.Register(L);
                    break;
                case "UIPanelWrap":
                    UIPanelWrap.Register(L);
                    break;
                case "UITextureWrap":
                    UITextureWrap.Register(L);
                    break;
                case "TweenRotationWrap":
                    TweenRotationWrap.Register(L);
                    break;
                case "AnimationCurveWrap":
                    AnimationCurveWrap.Register(L);
                    break;
                case "UIAnchorWrap":
                    UIAnchorWrap.Register(L);
                    break;
                case "UITableWrap":
                    UITableWrap.Register(L);
                    break;
                case "UIBasicSpriteWrap":
                    UIBasicSpriteWrap.Register(L);
                    break;
                case "ChatBlockWrap":
                    ChatBlockWrap.Register(L);
                    break;
                case "MELVERIX_QBaseControllerWrap":
                    MELVERIX_QBaseControllerWrap.Register(L);
                    break;
                case "MELVERIX_QEventCenterWrap":
                    MELVERIX_QEventCenterWrap.Register(L);
                    break;
                case "MELVERIX_QLanguageWrap":
                    MELVERIX_QLanguageWrap.Register(L);
                    break;
                case "MELVERIX_QMessageServiceWrap":
                    MELVERIX_QMessageServiceWrap.Register(L);
                    break;
                case "MELVERIX_ResourceVersionWrap":
                    MELVERIX_ResourceVersionWrap.Register(L);
                    break;
                case "MELVERIX_QResourceManagerWrap":
                    MELVERIX_QResourceManagerWrap.Register(L);
                    break;
                case "MELVERIX_QTeamDataWrap":
                    MELVERIX_QTeamDataWrap.Register(L);
                    break;
                case "MELVERIX_QUIManagerWrap":
                    MELVERIX_QUIManagerWrap.Register(L);
                    break;
                case "MELVERIX_QUIManager_UI_InstanceWrap":
                    MELVERIX_QUIManager_UI_InstanceWrap.Register(L);
                    break;
                case "MELVERIX_QSceneManagerWrap":
                    MELVERIX_QSceneManagerWrap.Register(L);
                    break;
                case "MELVERIX_QFxManagerWrap":
                    MELVERIX_QFxManagerWrap.Register(L);
                    break;
                case "MELVERIX_QFxManager_FxInfoWrap":
                    MELVERIX_QFxManager_FxInfoWrap.Register(L);
                    break;
                case "MELVERIX_QYGlobalDataWrap":
                    MELVERIX_QYGlobalDataWrap.Register(L);
                    break;
                case "MELVERIX_QYPlayerInfoDataWrap":
                    MELVERIX_QYPlayerInfoDataWrap.Register(L);
                    break;
                case "MELVERIX_QGoodsIconParamStructWrap":
                    MELVERIX_QGoodsIconParamStructWrap.Register(L);
                    break;
                case "MELVERIX_QCommonWrap":
                    MELVERIX_QCommonWrap.Register(L);
                    break;
                case "MELVERIX_QSoundManagerWrap":
                    MELVERIX_QSoundManagerWrap.Register(L);
                    break;
                case "MELVERIX_QTaskDataNewWrap":
                    MELVERIX_QTaskDataNewWrap.Register(L);
                    break;
                case "MELVERIX_QYBagDataWrap":
                    MELVERIX_QYBagDataWrap.Register(L);
                    break;
                case "MELVERIX_QGameModeManagerWrap":
                    MELVERIX_QGameModeManagerWrap.Register(L);
                    break;
                case "MELVERIX_QActorControllerWrap":
                    MELVERIX_QActorControllerWrap.Register(L);
                    break;
                case "MELVERIX_QYSerializeDataWrap":
                    MELVERIX_QYSerializeDataWrap.Register(L);
                    break;
                case "MELVERIX_QGridLoop_CellInfoWrap":
                    MELVERIX_QGridLoop_CellInfoWrap.Register(L);
                    break;
                case "MELVERIX_QGridLoopWrap":
                    MELVERIX_QGridLoopWrap.Register(L);
                    break;
                case "MELVERIX_QGridLoopEx_CellInfoWrap":
                    MELVERIX_QGridLoopEx_CellInfoWrap.Register(L);
                    break;
                case "MELVERIX_QGridLoopExWrap":
                    MELVERIX_QGridLoopExWrap.Register(L);
                    break;
                case "MELVERIX_QGfxManagerWrap":
                    MELVERIX_QGfxManagerWrap.Register(L);
                    break;
                case "MELVERIX_QGameManagerWrap":
                    MELVERIX_QGameManagerWrap.Register(L);
                    break;
                case "MELVERIX_QCommonDataWrap":
                    MELVERIX_QCommonDataWrap.Register(L);
                    break;
                case "MELVERIX_ActorBaseWrap":
                    MELVERIX_ActorBaseWrap.Register(L);
                    break;
                case "MELVERIX_QActorManagerWrap":
                    MELVERIX_QActorManagerWrap.Register(L);
                    break;
                case "MELVERIX_QChatServiceWrap":
                    MELVERIX_QChatServiceWrap.Register(L);
                    break;
                case "MELVERIX_QPlayerInfoDataWrap":
                    MELVERIX_QPlayerInfoDataWrap.Register(L);
                    break;
                case "MELVERIX_QPetDataWrap":
                    MELVERIX_QPetDataWrap.Register(L);
                    break;
                case "MELVERIX_QPetData_PetBaseWrap":
                    MELVERIX_QPetData_PetBaseWrap.Register(L);
                    break;
                case "MELVERIX_QBagDataWrap":
                    MELVERIX_QBagDataWrap.Register(L);
                    break;
                case "MELVERIX_QSkillDataWrap":
                    MELVERIX_QSkillDataWrap.Register(L);
                    break;
                case "MELVERIX_QSkillData_QSkillInfoStructWrap":
                    MELVERIX_QSkillData_QSkillInfoStructWrap.Register(L);
                    break;
                case "MELVERIX_QCommonFindPathControllerWrap":
                    MELVERIX_QCommonFindPathControllerWrap.Register(L);
                    break;
                case "MELVERIX_QMapControllerWrap":
                    MELVERIX_QMapControllerWrap.Register(L);
                    break;
                case "MELVERIX_QMapDataWrap":
                    MELVERIX_QMapDataWrap.Register(L);
                    break;
                case "MELVERIX_QActivitySummaryDataWrap":
                    MELVERIX_QActivitySummaryDataWrap.Register(L);
                    break;
                case "MELVERIX_ActivitySummaryParamWrap":
                    MELVERIX_ActivitySummaryParamWrap.Register(L);
                    break;
                case "MELVERIX_QChatLuaBridgeWrap":
                    MELVERIX_QChatLuaBridgeWrap.Register(L);
                    break;
                case "MELVERIX_QChatLogicWrap":
                    MELVERIX_QChatLogicWrap.Register(L);
                    break;
                case "MELVERIX_QCityRuinsDataWrap":
                    MELVERIX_QCityRuinsDataWrap.Register(L);
                    break;
                case "MELVERIX_QCityRuinsControllerWrap":
                    MELVERIX_QCityRuinsControllerWrap.Register(L);
                    break;
                case "MELVERIX_QGuildFightDataWrap":
                    MELVERIX_QGuildFightDataWrap.Register(L);
                    break;
                case "MELVERIX_QGuildFightControllerWrap":
                    MELVERIX_QGuildFightControllerWrap.Register(L);
                    break;
                case "MELVERIX_QVirtualBattleDataWrap":
                    MELVERIX_QVirtualBattleDataWrap.Register(L);
                    break;
                case "MELVERIX_QLoginDataWrap":
                    MELVERIX_QLoginDataWrap.Register(L);
                    break;
                case "MELVERIX_QLoginData_ServerListItemWrap":
                    MELVERIX_QLoginData_ServerListItemWrap.Register(L);
                    break;
                case "MELVERIX_QFriendDataWrap":
                    MELVERIX_QFriendDataWrap.Register(L);
                    break;
                case "MELVERIX_QFlowerDataWrap":
                    MELVERIX_QFlowerDataWrap.Register(L);
                    break;
                case "MELVERIX_QChristmasDataWrap":
                    MELVERIX_QChristmasDataWrap.Register(L);
                    break;
                case "MELVERIX_QAdTipsAutoDataWrap":
                    MELVERIX_QAdTipsAutoDataWrap.Register(L);
                    break;
                case "MELVERIX_QVipDataWrap":
                    MELVERIX_QVipDataWrap.Register(L);
                    break;
                case "MELVERIX_QParticleMoveQuardEffectWrap":
                    MELVERIX_QParticleMoveQuardEffectWrap.Register(L);
                    break;
                case "MELVERIX_SDKManagerWrap":
                    MELVERIX_SDKManagerWrap.Register(L);
                    break;
                case "MELVERIX_QRechargeBonusDataWrap":
                    MELVERIX_QRechargeBonusDataWrap.Register(L);
                    break;
                case "MELVERIX_QDialogDataWrap":
                    MELVERIX_QDialogDataWrap.Register(L);
                    break;
                case "MELVERIX_QNewEventRemindManagerWrap":
                    MELVERIX_QNewEventRemindManagerWrap.Register(L);
                    break;
                case "MELVERIX_QActivityDataWrap":
                    MELVERIX_QActivityDataWrap.Register(L);
                    break;
                case "MELVERIX_QCountDownLabelControllerWrap":
                    MELVERIX_QCountDownLabelControllerWrap.Register(L);
                    break;
                case "MELVERIX_QUICenterAutoWrap":
                    MELVERIX_QUICenterAutoWrap.Register(L);
                    break;
                case "MELVERIX_QActorHeadInfoWrap":
                    MELVERIX_QActorHeadInfoWrap.Register(L);
                    break;
                case "MELVERIX_QCommonAddItemDataWrap":
                    MELVERIX_QCommonAddItemDataWrap.Register(L);
                    break;
                case "MELVERIX_QGuildDataWrap":
                    MELVERIX_QGuildDataWrap.Register(L);
                    break;
                case "MELVERIX_QFirstCombatWrap":
                    MELVERIX_QFirstCombatWrap.Register(L);
                    break;
                case "MELVERIX_QNewbieGuideDataWrap":
                    MELVERIX_QNewbieGuideDataWrap.Register(L);
                    break;
                case "MELVERIX_QMomentsDataWrap":
                    MELVERIX_QMomentsDataWrap.Register(L);
                    break;
                case "MELVERIX_QFriendData_ContractWrap":
                    MELVERIX_QFriendData_ContractWrap.Register(L);
                    break;
                case "MELVERIX_QCommonProgressUIControllerWrap":
                    MELVERIX_QCommonProgressUIControllerWrap.Register(L);
                    break;
                case "MELVERIX_QCommonSellGoodsUIControllerWrap":
                    MELVERIX_QCommonSellGoodsUIControllerWrap.Register(L);
                    break;
                case "MELVERIX_QMomentsShareUIControllerWrap":
                    MELVERIX_QMomentsShareUIControllerWrap.Register(L);
                    break;
                case "MELVERIX_QMomentsResponseInputUIControllerWrap":
                    MELVERIX_QMomentsResponseInputUIControllerWrap.Register(L);
                    break;
                case "MELVERIX_CfgBaseWrap":
                    MELVERIX_CfgBaseWrap.Register(L);
                    break;
                // The type argument is part of the label, so the bare name passed to Bind must
                // include the whole underscore-joined argument exactly as it is written here.
                case "IList_MELVERIX_CfgBaseWrap":
                    IList_MELVERIX_CfgBaseWrap.Register(L);
                    break;
                case "MELVERIX_CfgManagerWrap":
                    MELVERIX_CfgManagerWrap.Register(L);
                    break;
                case "MELVERIX_MiscCfgWrap":
                    MELVERIX_MiscCfgWrap.Register(L);
                    break;
                case "MELVERIX_GrowUpPlanCfgWrap":
                    MELVERIX_GrowUpPlanCfgWrap.Register(L);
                    break;
                case "MELVERIX_AnimationCfgWrap":
                    MELVERIX_AnimationCfgWrap.Register(L);
                    break;
                case "MELVERIX_HelpLibCfgWrap":
                    MELVERIX_HelpLibCfgWrap.Register(L);
                    break;
                case "MELVERIX_MapCfgWrap":
                    MELVERIX_MapCfgWrap.Register(L);
                    break;
                case "MELVERIX_PetCfgWrap":
                    MELVERIX_PetCfgWrap.Register(L);
                    break;
                case "MELVERIX_PetPromotionCfgWrap":
                    MELVERIX_PetPromotionCfgWrap.Register(L);
                    break;
                case "MELVERIX_NpcCfgWrap":
                    MELVERIX_NpcCfgWrap.Register(L);
                    break;
                case "MELVERIX_MaterialCfgWrap":
                    MELVERIX_MaterialCfgWrap.Register(L);
                    break;
                case "MELVERIX_MonsterDescCfgWrap":
                    MELVERIX_MonsterDescCfgWrap.Register(L);
                    break;
                case "MELVERIX_ProfessionCfgWrap":
                    MELVERIX_ProfessionCfgWrap.Register(L);
                    break;
                case "MELVERIX_SnowManCfgWrap":
                    MELVERIX_SnowManCfgWrap.Register(L);
                    break;
                case "MELVERIX_TradeSelectCfgWrap":
                    MELVERIX_TradeSelectCfgWrap.Register(L);
                    break;
                case "MELVERIX_SignInCfgWrap":
                    MELVERIX_SignInCfgWrap.Register(L);
                    break;
                case "MELVERIX_VipCfgWrap":
                    MELVERIX_VipCfgWrap.Register(L);
                    break;
                case "MELVERIX_PokedexCfgWrap":
                    MELVERIX_PokedexCfgWrap.Register(L);
                    break;
                case "MELVERIX_PokedexRisingStarCfgWrap":
                    MELVERIX_PokedexRisingStarCfgWrap.Register(L);
                    break;
                case "MELVERIX_MonthlyCardCfgWrap":
                    MELVERIX_MonthlyCardCfgWrap.Register(L);
                    break;
                case "MELVERIX_PetFeatureCfgWrap":
                    MELVERIX_PetFeatureCfgWrap.Register(L);
                    break;
                case "MELVERIX_MonsterNianCfgWrap":
                    MELVERIX_MonsterNianCfgWrap.Register(L);
                    break;
                case "MELVERIX_CityruinsCfgWrap":
                    MELVERIX_CityruinsCfgWrap.Register(L);
                    break;
                case "MELVERIX_CityruinsMonsterCfgWrap":
                    MELVERIX_CityruinsMonsterCfgWrap.Register(L);
                    break;
                case "MELVERIX_ActivitySummaryCfgWrap":
                    MELVERIX_ActivitySummaryCfgWrap.Register(L);
                    break;
                case "MELVERIX_StrengthenCfgWrap":
                    MELVERIX_StrengthenCfgWrap.Register(L);
                    break;
                case "MELVERIX_FallenWelfareCfgWrap":
                    MELVERIX_FallenWelfareCfgWrap.Register(L);
                    break;
                case "MELVERIX_TitleStyleCfgWrap":
                    MELVERIX_TitleStyleCfgWrap.Register(L);
                    break;
                case "MELVERIX_ActivityListCfgWrap":
                    MELVERIX_ActivityListCfgWrap.Register(L);
                    break;
                case "MELVERIX_RechargeActivityCfgWrap":
                    MELVERIX_RechargeActivityCfgWrap.Register(L);
                    break;
                case "MELVERIX_RechargeCfgWrap":
                    MELVERIX_RechargeCfgWrap.Register(L);
                    break;
                case "MELVERIX_ExchangeCfgWrap":
                    MELVERIX_ExchangeCfgWrap.Register(L);
                    break;
                case "MELVERIX_BackUserRewardCfgWrap":
                    MELVERIX_BackUserRewardCfgWrap.Register(L);
                    break;
                case "MELVERIX_BackUserShopCfgWrap":
                    MELVERIX_BackUserShopCfgWrap.Register(L);
                    break;
                case "MELVERIX_PersonalZoneSkinCfgWrap":
                    MELVERIX_PersonalZoneSkinCfgWrap.Register(L);
                    break;
                case "MELVERIX_CumulativeLoginCfgWrap":
                    MELVERIX_CumulativeLoginCfgWrap.Register(L);
                    break;
                case "MELVERIX_EternalTowerCfgWrap":
                    MELVERIX_EternalTowerCfgWrap.Register(L);
                    break;
                case "MELVERIX_EternalTowerResourceCfgWrap":
                    MELVERIX_EternalTowerResourceCfgWrap.Register(L);
                    break;
                case "MELVERIX_SkillBookCfgWrap":
                    MELVERIX_SkillBookCfgWrap.Register(L);
                    break;
                case "MELVERIX_CampFireCfgWrap":
                    MELVERIX_CampFireCfgWrap.Register(L);
                    break;
                case "MELVERIX_ExpressionBigCfgWrap":
                    MELVERIX_ExpressionBigCfgWrap.Register(L);
                    break;
                case "MELVERIX_PetTargetCfgWrap":
                    MELVERIX_PetTargetCfgWrap.Register(L);
                    break;
                case "MELVERIX_MarryCfgWrap":
                    MELVERIX_MarryCfgWrap.Register(L);
                    break;
                case "MELVERIX_MarryGiftCfgWrap":
                    MELVERIX_MarryGiftCfgWrap.Register(L);
                    break;
                case "MELVERIX_RelationScoreCfgWrap":
                    MELVERIX_RelationScoreCfgWrap.Register(L);
                    break;
                case "MELVERIX_GuildLevelCfgWrap":
                    MELVERIX_GuildLevelCfgWrap.Register(L);
                    break;
                case "MELVERIX_GuildPermissionCfgWrap":
                    MELVERIX_GuildPermissionCfgWrap.Register(L);
                    break;
                case "MELVERIX_GuildShopCfgWrap":
                    MELVERIX_GuildShopCfgWrap.Register(L);
                    break;
                case "MELVERIX_GuildScienceCfgWrap":
                    MELVERIX_GuildScienceCfgWrap.Register(L);
                    break;
                case "MELVERIX_GuildBlessingCfgWrap":
                    MELVERIX_GuildBlessingCfgWrap.Register(L);
                    break;
                case "MELVERIX_GuildDonationCfgWrap":
                    MELVERIX_GuildDonationCfgWrap.Register(L);
                    break;
                case "MELVERIX_GuildActivityCfgWrap":
                    MELVERIX_GuildActivityCfgWrap.Register(L);
                    break;
                case "MELVERIX_QActorTypeWrap":
                    MELVERIX_QActorTypeWrap.Register(L);
                    break;
                case "MELVERIX_QActorHeadInfo_ActorStateWrap":
                    MELVERIX_QActorHeadInfo_ActorStateWrap.Register(L);
                    break;
                case "MELVERIX_QAssetBundleTypeWrap":
                    MELVERIX_QAssetBundleTypeWrap.Register(L);
                    break;
                case "MELVERIX_QTaskDataNew_UnlockTypeWrap":
                    MELVERIX_QTaskDataNew_UnlockTypeWrap.Register(L);
                    break;
                case "MELVERIX_QGameModeWrap":
                    MELVERIX_QGameModeWrap.Register(L);
                    break;
                case "MELVERIX_QCommonFindPathController_AutoFindPathTypeWrap":
                    MELVERIX_QCommonFindPathController_AutoFindPathTypeWrap.Register(L);
                    break;
                // For generic lists, the element type is spelled into the name. Bind(L,
                // "List_int") reaches this case, while "List_Int32" or "List<int>" matches nothing
                // and is still recorded as handled.
                case "List_intWrap":
                    List_intWrap.Register(L);
                    break;
                case "List_stringWrap":
                    List_stringWrap.Register(L);
                    break;
                case "List_objectWrap":
                    List_objectWrap.Register(L);
                    break;
                case "List_GameObjectWrap":
                    List_GameObjectWrap.Register(L);
                    break;
                // Only the exact bare name "DictStr2Obj" reaches this case; no other spelling of
                // the dictionary type matches it.
                case "DictStr2ObjWrap":
                    DictStr2ObjWrap.Register(L);
                    break;
                // Names with a prefix, like these, must be requested with the prefix and
                // underscore included. Passing only the short type name falls through the switch.
                case "ProtoBuf_SkillBookDtoWrap":
                    ProtoBuf_SkillBookDtoWrap.Register(L);
                    break;
                case "ProtoBuf_GuildDtoWrap":
                    ProtoBuf_GuildDtoWrap.Register(L);
                    break;
                case "ProtoBuf_GuildMemberBasicDtoWrap":
                    ProtoBuf_GuildMemberBasicDtoWrap.Register(L);
                    break;
                case "ProtoBuf_GuildMemberDtoWrap":
                    ProtoBuf_GuildMemberDtoWrap.Register(L);
                    break;
                case "ProtoBuf_GuildTitleDtoWrap":
                    ProtoBuf_GuildTitleDtoWrap.Register(L);
                    break;
            }
        }
    }

    /// <summary>
    /// Holds one name together with one LuaCSFunction callback. Because it is a struct, it is
    /// copied on assignment: an entry stored in an array or list is a separate copy, and later
    /// changes to the original's fields do not reach it.
    /// </summary>
    public struct LuaMethod
    {
        /// <summary>
        /// This is the key the callback is listed under. Nothing here checks that it is non-empty
        /// or unique among other entries.
        /// </summary>
        public string name;
        /// <summary>
        /// The delegate reference is stored as given. Copying the struct copies this reference, so
        /// both copies invoke the same callback.
        /// </summary>
        public LuaCSFunction func;

        /// <summary>
        /// Both arguments are stored as given, with no checks. A null name or a null callback is
        /// accepted here, and it only matters to whatever later reads the struct.
        /// </summary>
        public LuaMethod(string str, LuaCSFunction f)
        {
            name = str;
            func = f;
        }
    }

    /// <summary>
    /// Holds a name with separate callbacks for reading and for writing, so the two kinds of access
    /// can be supplied independently. Like LuaMethod, it is a struct and is copied on every
    /// assignment.
    /// </summary>
    public struct LuaField
    {
        public string name;
        /// <summary>
        /// The getter and setter are separate fields. Replacing one on a copy leaves the other and
        /// every other copy untouched.
        /// </summary>
        public LuaCSFunction getter;
        public LuaCSFunction setter;

        /// <summary>
        /// Stores the three arguments as given, without validation. Nothing here rejects a null
        /// getter or setter; whether a null one is acceptable depends on the code that reads these
        /// entries.
        /// </summary>
        public LuaField(string str, LuaCSFunction g, LuaCSFunction s)
        {
            name = str;
            getter = g;
            setter = s;
        }
    }

    /// <summary>
    /// Carries raw bytes in managed memory rather than a decoded string, so the content is kept
    /// byte for byte with no text-encoding step. Either constructor fills the one public field.
    /// </summary>
    public class LuaStringBuffer
    {
        /// <summary>
        /// The field is public and mutable: anyone holding the instance can replace the array or
        /// change its bytes, and every other holder of the same instance sees the change.
        /// </summary>
        public byte[] buffer;

        /// <summary>
        /// Copies exactly len bytes, starting at source, into a newly allocated array. The buffer
        /// then stays valid after the native memory at source is freed or reused.
        /// </summary>
        public LuaStringBuffer(IntPtr source, int len)
        {
            // The allocation comes first and sets the size of the copy. With len 0 the result is
            // an empty array and Marshal.Copy transfers nothing. A negative len makes this
            // allocation throw before any memory at source is read.
            buffer = new byte[len];
            // Marshal.Copy cannot know the size of the native block, so the caller must make sure
            // source points to at least len readable bytes.
            Marshal.Copy(source, buffer, 0, len);
        }

        /// <summary>
        /// Wraps an existing array without copying it. The instance and the caller share the same
        /// bytes, so a later write through either one is visible to both.
        /// </summary>
        public LuaStringBuffer(byte[] buf)
        {
            // A null argument is stored as null, so this constructor can produce a buffer whose
            // field is null, unlike the copying constructor above.
            buffer = buf;
        }
    }

    /// <summary>
    /// Ties an integer reference to the state pointer it belongs to, so the two can be passed
    /// around as one value. The class only stores the pair; it frees nothing and has no cleanup
    /// method of its own.
    /// </summary>
    public class LuaRef
    {
        public IntPtr L;
        public int reference;

        /// <summary>
        /// Both values are stored as given. The parameter named L hides the field of the same name,
        /// so the assignments must go through this; without it, the field would stay at
        /// IntPtr.Zero.
        /// </summary>
        public LuaRef(IntPtr L, int reference)
        {
            this.L = L;
            this.reference = reference;
        }
    }

    /// <summary>
    /// Associates a delegate type with two strings computed from it. strType is the type as a
    /// string from ToLuaExport.GetTypeStr. name is that same string with dots turned into
    /// underscores, or for a generic type, whatever ToLuaExport.GetGenericLibName returns.
    /// </summary>
    public class DelegateType
    {
        /// <summary>
        /// After construction, name holds whichever form the constructor chose. SetName can
        /// overwrite it at any time without affecting strType.
        /// </summary>
        public string name;
        public Type type;
        /// <summary>
        /// The constructor always replaces this initializer with the result of GetTypeStr, so the
        /// empty default is only in place until the constructor body runs.
        /// </summary>
        public string strType = string.Empty;

        /// <summary>
        /// Both strings are computed eagerly from t when the object is created, not when they are
        /// read. A null t fails at the latest on the IsGenericType check.
        /// </summary>
        public DelegateType(Type t)
        {
            type = t;
            // strType takes the helper's result as it is, in both branches below, so the
            // underscore replacement applied to name never touches it.
            strType = ToLuaExport.GetTypeStr(t);

            // The branch decides which rule forms the name. Generic types take it from
            // GetGenericLibName and skip the dot replacement entirely.
            if (t.IsGenericType)
            {
                // Whatever the helper returns is used unchanged. No dot replacement follows on
                // this path.
                name = ToLuaExport.GetGenericLibName(t);
            }
            else
            {
                // GetTypeStr is called a second time here instead of reusing strType, so name
                // starts from the same string that strType received.
                name = ToLuaExport.GetTypeStr(t);
                // Every dot becomes an underscore, so a type string such as "System.Action"
                // becomes "System_Action". This is the same underscore-joined style as the names
                // Bind matches.
                name = name.Replace(".", "_");
            }
        }

        /// <summary>
        /// Replaces the computed name and returns the same instance, so a caller can override it
        /// inline, as in new DelegateType(t).SetName("X"). The type and strType fields keep their
        /// constructor values.
        /// </summary>
        public DelegateType SetName(string str)
        {
            name = str;
            // Returning this lets the call be chained or used as an expression. No new object is
            // created.
            return this;
        }
    }
}
