/*
 * Shows one beast config at a time from the BeastCfg list. For that beast it loads a 3D actor
 * under a position anchor and sets the buttons, labels, lock effect and dialog text by whether the
 * beast is the front one, opened, or still sealed. PreInit binds the UI nodes. PostInit either
 * requests beast info or finds the front beast's index and refreshes. Later refreshes come from
 * BEAST_DATA_UPDATE and the prev/next buttons. ShowBtn writes the shared QBeastData.BeastState,
 * which the dialog, touch, drag, model-loading and per-frame logic all read back. A separate mood
 * model on the mood button plays a clip and wears a copied face, both chosen by the mood level.
 */
using System.Collections;
using System.Collections.Generic;
using MELVERIX;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX {
/// <summary>
/// Screen controller driven through the QBaseController hooks PreInit, PostInit, RegisterEvent,
/// UnregisterEvent, DoAwakeUI and DoDestroy.
/// </summary>
public class QBeastUIController : QBaseController {
	/// <summary>
    /// Textures
    /// </summary>
    private static readonly string[] BEAST_MOOD_FACE = {
        "5_HuanShouXinQing_face_01_01",
        "5_HuanShouXinQing_face_02_01",
        "5_HuanShouXinQing_face_03_01",
        "5_HuanShouXinQing_face_04_01",
        "5_HuanShouXinQing_face_05_01",
        "5_HuanShouXinQing_face_06_01",
        "5_HuanShouXinQing_face_07_01",
    };

    /// <summary>
    /// Effect Name
    /// </summary>
    private static readonly string[] EffectName = {
        "8_fenyin",
        "8_fenyin02",
    };

    /// <summary>
    /// Slots into EffectName and EffectObj. Slot 0 is the effect shown over a locked beast; slot 1
    /// is the effect played when an unlock succeeds.
    /// </summary>
    private const int Effect_Lock = 0;
    private const int Effect_Unlock = 1;

    // Button index
    private const int BTN_UNLOCK = 0;
    /// <summary>
    /// ShowBtn maps each index to a state: BTN_UNLOCK gives SEAL, BTN_AWAKE gives BACK and BTN_NONE
    /// gives FRONT.
    /// </summary>
    private const int BTN_AWAKE = 1;
    private const int BTN_NONE = 2;

    // Beast animations
    private const int BEAST_ANIMATION_IDLE = 0;
    /// <summary>
    /// Indexes into ANIMATIONS. Update leaves IDLE and SEAL alone, so only the touch clips are
    /// watched and replaced by the looping idle clip once they stop.
    /// </summary>
    private const int BEAST_ANIMATION_TOUCH_HEAD = 1;
    private const int BEAST_ANIMATION_TOUCH_BUNS = 2;
    private const int BEAST_ANIMATION_SEAL = 3;

    // 特效的Z坐标
    private const float FX_Z = -1000f;

    // Beast 的Z坐标
    private const float Beast_Z = -600f;

    /// <summary>
    /// Path
    /// </summary>
    private UnityEngine.GameObject BtnPrev;
    private UnityEngine.GameObject BtnNext;
    private UnityEngine.GameObject Dialog;
    private UILabel DialogText;
    private UILabel BeastName;
    private UILabel Desc;
    private UnityEngine.GameObject BtnAwake;
    private UnityEngine.GameObject BtnUnlock;
    private Transform Mood;
    private UnityEngine.GameObject BtnMood;
    private UILabel Label_BtnMood;
    private UILabel Label_BtnTongling;
    private UILabel Label_BtnAwake;
    private UILabel Label_BtnUnlock;
    private UILabel TonglingLevel;
    private Transform BeastPos;
    private UnityEngine.GameObject TouchBg;
    private UISprite Skill;

	/// <summary>
	/// Config order defines browsing order, so CurBeastIndex is a position in this list, not a
	/// beast id.
	/// </summary>
	private IList<CfgBase> allBeastCfgs;

    /*
     * UI State.
     */
    private int CurBeastIndex;

    /// <summary>
    /// Singleton holding the server BeastInfo and the shared BeastState read across this
    /// controller.
    /// </summary>
    private QBeastData data;

	/*
	 * Animation control.
	 */
	private int click_count;
    /// <summary>
    /// While animation_id is non-zero, OnClick_TouchBg ignores touches on an unsealed beast, so
    /// one-shot clips never overlap.
    /// </summary>
    private int animation_id;

    /*
     * Model Object
     */
    private ActorBase actorBeast;
    private UnityEngine.GameObject BeastMoodObj;
    /// <summary>
    /// Templates found by name in the face bundle, in the same order as BEAST_MOOD_FACE, and picked
    /// with mood_level - 1.
    /// </summary>
    private readonly Transform[] beastFace = new Transform[BEAST_MOOD_FACE.Length];
    private GameObject beasefaceObj;
    private AnimationCfg moodAnimationCfg;

    /*
     * Dialog control.
     */
    private bool display_dialog;
    /// <summary>
    /// Seconds since the dialog last changed. Update shows an idle line for the front beast once
    /// this reaches 5 with no dialog open.
    /// </summary>
    private float dialog_time;

	/*
     * FX object
     */
    private readonly UnityEngine.GameObject[] EffectObj = new UnityEngine.GameObject[EffectName.Length];

    /*
     * Animations
     */
    private readonly string[] ANIMATIONS = {
        "breathe",
        "touch_head",
        "touch_buns",
        "seal"
    };

    /// <summary>
    /// Picked with mood_level - 1, so levels 1 to 7 map to these seven clips in order.
    /// </summary>
    private readonly string[] MOOD_ANIM_NAME = {
        "yiyu",
        "buan",
        "pingjing",
        "huanxi",
        "yuyue",
        "xingfen",
        "deyi",
    };

    /// <summary>
    /// Speed for every beast clip; the mood model plays at 0.5 instead.
    /// </summary>
    private const float ANIMATION_SPEED = 0.4f;

    private const float BASE_SCALE = 160f;

	/// <summary>
	/// Runs before PostInit; InitUI must bind the nodes before any refresh touches them.
	/// </summary>
	protected override void PreInit()
    {
        data = QBeastData.Instance;
        this.InitUI();
    }

    protected override void PostInit()
    {
		allBeastCfgs = CfgManager.GetConfig<BeastCfg>();

        // With no info yet, only a request is sent; the later BEAST_DATA_UPDATE event calls
        // UpdateBeastUI_Handler to draw the screen, and CurBeastIndex keeps its current value.
        if (this.data.BeastInfo == null)
        {
            this.data.RequestGetBeastInfo();
        }
        else
        {
			int	frontBeastId = QBeastData.Instance.BeastInfo.front_beast_id;
			// Linear search for the front beast's config. If no id matches, CurBeastIndex is left
			// unchanged.
			for (int i = 0; i < allBeastCfgs.Count; i++)
			{
				if (frontBeastId == allBeastCfgs[i].Id)
				{
					CurBeastIndex = i;
					break;
				}
			}
			UpdateBeastUI_Handler(null);
        }
    }

    protected override void DoDestroy()
    {
		DestroyBeast();
		DestroyMood();
    }

	/// <summary>
	/// Returns the actor to QActorManager. LoadBeast reassigns the field right after calling this.
	/// </summary>
	void DestroyBeast()
	{
		if (actorBeast != null)
		{
			QActorManager.Instance.ReleaseActor(actorBeast, false);
		}
	}

	/// <summary>
	/// Each object is destroyed together with an unload of the bundle it came from. The mood
	/// bundle's name comes from moodAnimationCfg, so both fields must be set.
	/// </summary>
	void DestroyMood()
	{
		if (BeastMoodObj != null && moodAnimationCfg != null)
		{
			Object.Destroy(BeastMoodObj);
			BeastMoodObj = null;
			QResourceManager.Instance.UnloadWithDeps(moodAnimationCfg.Model, QAssetBundleType.Character);
		}
		if (beasefaceObj != null)
		{
			Object.Destroy(beasefaceObj);
			beasefaceObj = null;
			QResourceManager.Instance.UnloadWithDeps("5_BeastFace", QAssetBundleType.Character);
		}
	}

    void OnClickBtnHelp(GameObject obj)
    {
        QUIManager.Instance.CreateHelpUi(130101);
    }

    /// <summary>
    /// UnregisterEvent removes these same four handler pairs.
    /// </summary>
    protected override void RegisterEvent()
    {
        QEventCenter.Instance.RegisterEvent(QEventType.BEAST_DATA_UPDATE, this.UpdateBeastUI_Handler);
        QEventCenter.Instance.RegisterEvent(QEventType.Beast_Dialog, this.DisplayDialog_Handler);
        QEventCenter.Instance.RegisterEvent(QEventType.BEAST_UNLOCK, this.UnlockSuccess_Handler);
        QEventCenter.Instance.RegisterEvent(QEventType.BEAST_CHANGE_FRONT, this.AwakeSuccess_Handler);
    }

    protected override void UnregisterEvent()
    {
        QEventCenter.Instance.UnregisterEvent(QEventType.BEAST_DATA_UPDATE, this.UpdateBeastUI_Handler);
        QEventCenter.Instance.UnregisterEvent(QEventType.Beast_Dialog, this.DisplayDialog_Handler);
        QEventCenter.Instance.UnregisterEvent(QEventType.BEAST_UNLOCK, this.UnlockSuccess_Handler);
        QEventCenter.Instance.UnregisterEvent(QEventType.BEAST_CHANGE_FRONT, this.AwakeSuccess_Handler);
    }

    /// <summary>
    /// When the screen is shown again, this reactivates the actor and the mood model, restarts the
    /// looping idle clip whatever the state is, and replays the mood clip.
    /// </summary>
    protected override void DoAwakeUI()
    {
        if (this.actorBeast != null)
        {
            this.actorBeast.Instance.SetActive(true);

            UnityEngine.Animation anim = this.actorBeast.Instance.animation;
            if (this.actorBeast != null)
            {
                anim.PlayAnim(this.ANIMATIONS[0], ANIMATION_SPEED, true);
            }

            if (this.BeastMoodObj != null)
            {
                this.BeastMoodObj.SetActive(true);
            }
            PlayMoodAnim();
        }
    }

    // ------------------------------ UI ------------------------------

    void InitUI()
    {
        // Every node is looked up by path under Root/Panel. A renamed node makes Find return null,
        // and the member access after it throws.
        Transform root = this.transform.Find("Root/Panel");

        Transform close = root.Find("BtnClose");
        UIEventListener.Get(close.gameObject).onClick = this.OnClick_BtnExit;

        Transform helpBtn = root.Find("BtnHelp_1");
        UIEventListener.Get(helpBtn.gameObject).onClick = this.OnClickBtnHelp;

        this.BtnPrev = root.Find("BtnPrev").gameObject;
        this.BtnNext = root.Find("BtnNext").gameObject;

        UILabel Label_Title = root.Find("Title/Label").GetComponent<UILabel>();
        this.Dialog = root.Find("Dialog").gameObject;
        this.DialogText = root.Find("Dialog/Label").GetComponent<UILabel>();
        this.BeastPos = root.Find("Pos");
        this.TouchBg = (root.Find("TouchBg")).gameObject;

        Transform right = root.Find("Right");
        this.BeastName = right.Find("Name/Label").GetComponent<UILabel>();
        this.Desc = right.Find("Desc").GetComponent<UILabel>();
        this.Skill = right.Find("Skill").GetComponent<UISprite>();
        this.BtnAwake = right.Find("BtnAwake").gameObject;
        this.BtnUnlock = right.Find("BtnUnlock").gameObject;
        this.Mood = right.Find("Mood");
        this.BtnMood = Mood.Find("BtnMood").gameObject;
        UISprite MoodSprite = this.BtnMood.GetComponent<UISprite>();
        this.Label_BtnMood = this.Mood.transform.Find("Label").GetComponent<UILabel>();

        Transform tongling = right.Find("Tongling");
        Transform btnTongling = tongling.Find("BtnTongling");
        this.TonglingLevel = tongling.Find("Level").GetComponent<UILabel>();
        this.Label_BtnTongling = btnTongling.transform.Find("Label").gameObject.GetComponent<UILabel>();
        this.Label_BtnAwake = this.BtnAwake.transform.Find("Label").gameObject.GetComponent<UILabel>();
        this.Label_BtnUnlock = this.BtnUnlock.transform.Find("Label").gameObject.GetComponent<UILabel>();

		// Kept hidden until DisplayDialog is called with display set to true.
		Dialog.SetActive(false);

        UIEventListener.Get(this.BtnPrev).onClick = this.OnClick_BtnPre;
        UIEventListener.Get(this.BtnNext).onClick = this.OnClick_BtnNext;
        UIEventListener.Get(btnTongling.gameObject).onClick = this.OnClick_BtnTongling;
        UIEventListener.Get(this.BtnAwake).onClick = this.OnClick_BtnAwake;
        UIEventListener.Get(this.BtnUnlock).onClick = this.OnClick_BtnUnlock;
        UIEventListener.Get(this.BtnMood).onClick = this.OnClick_BtnMood;
        UIEventListener.Get(this.Skill.gameObject).onClick = OnClick_BtnSkill;
        // TouchBg takes both drag (rotating the beast) and click (touch clips and dialog).
        UIEventListener.Get(this.TouchBg.gameObject).onDrag = this.OnDrag_Bg;
        UIEventListener.Get(this.TouchBg.gameObject).onClick = this.OnClick_TouchBg;

        Label_Title.text = QLanguage.GetLangWithSpace("Beast_Title_Display");
        this.Label_BtnTongling.text = QLanguage.GetLangWithSpace("Beast_Btn_Tongling");
        this.Label_BtnAwake.text = QLanguage.GetLangWithSpace("Beast_Btn_Awake");
        this.Label_BtnUnlock.text = QLanguage.GetLangWithSpace("Beast_Btn_Unlock");

        UILabel psychicDegree = tongling.Find("Name").GetComponent<UILabel>();
        psychicDegree.text = QLanguage.GetLangCustom("Beast_PsychicDegree");
    }

    private void UpdateBeastUI_Handler(object param)
    {
        this.UpdateBeastInfo();
    }

    private void DisplayDialog_Handler(object param)
    {
        this.DisplayDialog(true, false);
    }

    /// <summary>
    /// First step of the unlock sequence. It hides the lock effect and spawns the unlock effect on
    /// TouchBg at FX_Z. The second step, UnlockSuccess2, is scheduled through the timer event only
    /// if the effect object was created.
    /// </summary>
    private void UnlockSuccess_Handler(object param)
    {
        if (this.EffectObj[Effect_Lock] != null)
            this.EffectObj[Effect_Lock].SetActive(false);

        // 播放解锁特效
        QFxManager.FxInfo fx = QFxManager.Instance.CreateFx(
            EffectName[Effect_Unlock], QFxType.UI, this.TouchBg.transform, Vector3.zero, Quaternion.identity,false,0.0f);
        if (fx != null && fx.fxObject != null)
        {
            fx.fxObject.transform.localPosition = new Vector3(0, 0, FX_Z);
            this.EffectObj[Effect_Unlock] = fx.fxObject;

            // 延迟更换Beast图片
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.Beast_ChangeBeastShaderWhenUnlock, this.UnlockSuccess2, null, 2.0f, 1);
        }
    }

    /// <summary>
    /// BeastState becomes FRONT before the early return, so the state changes even without an
    /// actor. The model shader then moves to a vertex-color variant, staying in the ETC family when
    /// the current shader name contains "ETC". Last, touch_head plays once, and Update later
    /// returns the beast to idle.
    /// </summary>
    private void UnlockSuccess2(object param)
    {
        QBeastData.Instance.BeastState = QBeastState.FRONT;
        if (this.actorBeast == null || this.actorBeast.Instance == null)
            return;

        QSoundManager.Instance.PlaySfx(11013);

        // 销毁Beast解锁特效
        if (this.EffectObj[Effect_Unlock] != null)
            Object.Destroy(this.EffectObj[Effect_Unlock]);

        // 更换Beast图片
        Transform actor = this.actorBeast.Instance.transform;
        if (actor != null)
        {
            // The model child is found by AnimConfig.Model, the same lookup LoadBeast uses when it
            // turns a sealed beast gray.
            Transform model = actor.Find(this.actorBeast.AnimConfig.Model);
            if (model.renderer != null && model.renderer.material != null)
            {
                if (model.renderer.material.shader.name.Contains("ETC"))
                {
                    model.renderer.material.shader = Shader.Find("talribex/VertexColor/VertexColor_ETCAlphaTint");
                }
                else
                {
                    model.renderer.material.shader = Shader.Find("talribex/VertexColor/VertexColor_Transparent");
                }
            }
        }

        // 播放动画
        this.animation_id = 1;
        UnityEngine.Animation anim = this.actorBeast.Instance.animation;
        if (anim != null)
            anim.PlayAnim(this.ANIMATIONS[this.animation_id], ANIMATION_SPEED, false);
    }

    /// <summary>
    /// After a successful front change, sets BeastState to BACK and plays touch_head once. Update
    /// later puts the idle loop back.
    /// </summary>
    private void AwakeSuccess_Handler(object param)
    {
        QBeastData.Instance.BeastState = QBeastState.BACK;

        this.animation_id = 1;
        UnityEngine.Animation anim = this.actorBeast.Instance.animation;
        if (anim != null)
            anim.PlayAnim(this.ANIMATIONS[this.animation_id], ANIMATION_SPEED, false);
    }

    private void OnClick_BtnPre(GameObject obj)
    {
        // Adding Count keeps the operand non-negative, because C# % keeps the sign of the
        // dividend. With 5 beasts and index 0: (0 - 1 + 5) % 5 = 4, which wraps to the last beast.
        CurBeastIndex = (CurBeastIndex - 1 + allBeastCfgs.Count) % allBeastCfgs.Count;

        this.UpdateBeastInfo();
        // Closing the dialog on each switch also resets dialog_time.
        this.DisplayDialog(false, false);
    }

    private void OnClick_BtnNext(GameObject obj)
    {
        // With 5 beasts and index 4: (4 + 1) % 5 = 0, which wraps to the first beast.
        CurBeastIndex = (CurBeastIndex + 1) % allBeastCfgs.Count;

        this.UpdateBeastInfo();
        this.DisplayDialog(false, false);
    }

    private void OnClick_BtnTongling(GameObject obj)
    {
        if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.TONGLING))
        {
            QUIManager.Instance.CreateUI("UI_BeastTongling");
        }
        else
        {
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_FunctionNotOpen"), ErrTipsMode.Warning, TipsDisplayPosition.Top);
        }
    }

    private void OnClick_BtnAwake(GameObject obj)
    {
        // Sends the config id. The screen changes only when the resulting events arrive.
        this.data.RequestBeastGoFront((int)allBeastCfgs[CurBeastIndex].Id);
    }

    private void OnClick_BtnUnlock(GameObject obj)
    {
        this.data.RequestUnlockBeast((int)allBeastCfgs[CurBeastIndex].Id);

    }

    private void OnClick_BtnExit(GameObject obj)
    {
        // Removes the screen, then asks for fresh beast info so the beast list is fetched again.
        QUIManager.Instance.RemoveUIByName("UI_Beast");

		// 点X时刷新,以重新获取Beast列表
		this.data.RequestGetBeastInfo();
    }

    private void OnClick_BtnMood(GameObject obj)
    {
        QUIManager.Instance.CreateUI("UI_BeastMood");
    }

    void OnClick_BtnSkill(GameObject obj)
    {
        // The list is typed as CfgBase, so the cast is needed to reach SkillId.
        BeastCfg beastCfg = (BeastCfg)allBeastCfgs[CurBeastIndex];

        var ui = QUIManager.Instance.CreateUI("UI_SkillTips");
        var ctrl = ui.objRoot.GetComponent<QSkillTipsUIController>();
        ctrl.SetParam(beastCfg.SkillId);
    }

    /// <summary>
    /// Central refresh, run after data events, prev/next, and PostInit. Order matters: ShowBtn sets
    /// BeastState for the displayed beast before LoadBeast reads it to decide on the gray sealed
    /// look.
    /// </summary>
    private void UpdateBeastInfo()
    {
        BeastDto beastDto = this.data.BeastInfo;
        BeastCfg beastCfg = (BeastCfg)allBeastCfgs[CurBeastIndex];
        MaterialCfg materialCfg = CfgManager.GetConfigById<MaterialCfg>(beastCfg.ItemId);

        // 更新魂力
        this.TonglingLevel.text = QLanguage.GetLangCustom("Common_Level_Backup_With_Space") + this.data.BeastInfo.soul_level;

        // 更新描述文字
        this.Desc.text = QLanguage.GetLang(LangConfig.BEAST_DESC, beastCfg.Id);

        // 更新技能图标
        SkillCfg skillCfg = CfgManager.GetConfigById<SkillCfg>(beastCfg.SkillId);
        // The icon atlas is chosen from the skill's icon value.
        QCommon.SetIconSprite(this.Skill, (int)skillCfg.Icon, QCommon.GetSkillIconAtalsName(skillCfg.Icon));

        // 隐藏锁定特效
        if (this.EffectObj[Effect_Lock] != null)
            this.EffectObj[Effect_Lock].SetActive(false);

        // 更新按钮显示
        if (beastCfg.Id == beastDto.front_beast_id)
        {
            // Three cases. The front beast gets no action button and shows the mood panel. An
            // opened beast gets an enabled awake button. Any other beast is locked and goes
            // through the unlock checks below.
            this.ShowBtn(BTN_NONE);
        }
        else if (beastDto.opened_beast_id.Contains((int)beastCfg.Id))
        {
            this.ShowBtn(BTN_AWAKE, true);
        }
        else
        {
            // Count from the first bag entry whose config_id matches the beast's item; stays 0
            // when none matches.
            int soulCount = 0;
            List<MaterialDto> soulList = QYBagData.Instance.GetBeastSoulInBag();
			foreach (var item in soulList)
            {
                if (item.config_id == beastCfg.ItemId)
                {
                    soulCount = item.count;
                    break;
                }
            }

            // The condition text fills placeholders %1 to %5. Each requirement is wrapped in an
            // NGUI color tag, [00ff00] when met and [ff0000] when not, closed by [-]. Example:
            // PlayerLevel 20 with the player at 15 turns %1 into "[ff0000]20[-]" and clears
            // isEnabled.
            string str = QLanguage.GetLangCustom("Beast_Unlock_Condition");
            bool isEnabled = true, condition;

            // 玩家等级
            condition = QYPlayerInfoData.Instance.Level >= beastCfg.PlayerLevel;
            if (!condition)
                isEnabled = false;
            str = str.Replace("%1", (condition ? "[00ff00]" : "[ff0000]") + beastCfg.PlayerLevel + "[-]");

            // Beast等级
            condition = beastDto.soul_level >= beastCfg.BeastLevel;
            if (!condition)
                isEnabled = false;
            str = str.Replace("%3", "" + QLanguage.GetLang(LangConfig.MATERIAL_NAME, materialCfg.Id));
            str = str.Replace("%2", (condition ? "[00ff00]" : "[ff0000]") + beastCfg.BeastLevel + "[-]");

            // 魂力
            condition = soulCount >= beastCfg.ItemNum;
            if (!condition)
                isEnabled = false;
            str = str.Replace("%4", (condition ? "[00ff00]" : "[ff0000]") + beastCfg.ItemNum + "[-]");
            str = str.Replace("%5", "" + soulCount);

            // The unlock button shows only when all three checks pass. Otherwise Desc is replaced
            // by the condition text.
            this.ShowBtn(BTN_UNLOCK, isEnabled);
            if (!isEnabled)
                this.Desc.text = str;

            // 播放锁住的Beast特效
            QFxManager.FxInfo fx = QFxManager.Instance.CreateFx(
                EffectName[Effect_Lock], QFxType.UI, this.TouchBg.transform, Vector3.zero, Quaternion.identity, false, 0.0f);
            // The new lock effect goes into slot 0, where the next refresh or an unlock hides it.
            if (fx != null && fx.fxObject != null)
            {
                fx.fxObject.transform.localPosition = new Vector3(0, 0, FX_Z);
                this.EffectObj[Effect_Lock] = fx.fxObject;
            }
        }

        // 更新名字
        this.BeastName.text = GetBeastStateDescription() + QLanguage.GetLang(LangConfig.BEAST_NAME, beastCfg.Id);

        // 更新Beast模型
        if (this.actorBeast == null || QCommon.GetIntFromStringEnding(this.actorBeast.Instance.name) != this.CurBeastIndex)
        {
            // The model is kept when its name suffix equals the index. LoadBeast names it "Beast_"
            // + index, so "Beast_3" while viewing index 3 is reused, and any other index reloads.
            this.LoadBeast(beastCfg);
        }

        if (this.BeastMoodObj == null)
        {
            // The mood model comes from a fixed AnimationCfg id and loads only while BeastMoodObj
            // is null.
            AnimationCfg animation = CfgManager.GetConfigById<AnimationCfg>(1011);
            if (animation != null)
            {
                this.LoadMood(animation);
            }
        }

        this.DisplayMoodIcon(beastDto);

        // The TweenAlpha is on the prev arrow when the result is 0 and on the next arrow when it
        // is 1. With -1, neither arrow is on.
        int unlockable = this.GetCanbeUnlockedBeast();
        this.BtnPrev.GetComponent<TweenAlpha>().enabled = unlockable == 0;
        this.BtnNext.GetComponent<TweenAlpha>().enabled = unlockable == 1;
    }

    private void DisplayMoodIcon(BeastDto beastDto)
    {
        // mood_level is used directly as the BeastMoodCfg id.
        BeastMoodCfg level = CfgManager.GetConfigById<BeastMoodCfg>(beastDto.mood_level);
        PlayMoodAnim();
        this.Label_BtnMood.text = QLanguage.GetLang(LangConfig.BEASTMOOD_MOODNAME, level.Id);
    }

    /// <summary>
    /// Scans every beast except the current one. It returns on the first that meets the player
    /// level, soul level and item count, giving 1 if it comes after the current index and 0 if
    /// before; -1 means none qualifies. Opened state is not checked. Example: at index 2, with
    /// beast 0 qualifying first, the result is 0.
    /// </summary>
    private int GetCanbeUnlockedBeast()
    {
        BeastDto dto = this.data.BeastInfo;
        List<MaterialDto> soulList = QYBagData.Instance.BagGoods.MaterialList;
        int level = QYPlayerInfoData.Instance.Level;
		IList<CfgBase> listBeast = CfgManager.GetConfig<BeastCfg>();
        for (int i = 0; i < listBeast.Count; i++)
        {
            if (i == CurBeastIndex)
            {
                continue;
            }
            bool condition = true;
			BeastCfg beast = (BeastCfg)listBeast[i];
            condition = level >= beast.PlayerLevel;
            if (!condition)
            {
                continue;
            }
            condition = dto.soul_level >= beast.BeastLevel;
            if (!condition)
            {
                continue;
            }
            int count = 0;
            for (int j = 0; j < soulList.Count; j++)
            {
                if (soulList[j].config_id == beast.ItemId)
                {
                    count = soulList[j].count;
                    break;
                }
            }
            condition = count >= beast.ItemNum;
            if (condition)
            {
                return (i > CurBeastIndex) ? 1 : 0;
            }
        }
        return -1;
    }

    private string GetBeastStateDescription()
    {
        // Stays null for any other state; concatenating null in C# adds nothing, so the name shows
        // alone.
        string desc = null;
        switch (this.data.BeastState)
        {
            case QBeastState.FRONT:
                desc = QLanguage.GetLangCustom("Beast_State_Front");
                break;
            case QBeastState.BACK:
                desc = QLanguage.GetLangCustom("Beast_State_Back");
                break;
            case QBeastState.SEAL:
                desc = QLanguage.GetLangCustom("Beast_State_Seal");
                break;
        }
        return desc;
    }

    /// <summary>
    /// Toggles the mood panel and the mood model together.
    /// </summary>
    private void DisplayMood(bool display)
    {
        this.Mood.gameObject.SetActive(display);
        if (this.BeastMoodObj != null)
        {
            this.BeastMoodObj.SetActive(display);
        }
    }

    /// <summary>
    /// isEnabled defaults to false, so the BTN_NONE call hides both buttons. The chosen case also
    /// writes BeastState, so the state follows the beast being shown, not only the front beast.
    /// </summary>
    private void ShowBtn(int id, bool isEnabled = false)
    {
        QBeastState state = QBeastState.SEAL;
        switch (id)
        {
            case BTN_UNLOCK:
                this.BtnAwake.SetActive(false);
                this.DisplayMood(false);
                this.BtnUnlock.SetActive(isEnabled);
                state = QBeastState.SEAL;
                break;

            case BTN_AWAKE:
                this.BtnUnlock.SetActive(false);
                this.DisplayMood(false);
                this.BtnAwake.SetActive(isEnabled);
                state = QBeastState.BACK;
                break;

            case BTN_NONE:
                this.BtnAwake.SetActive(false);
                this.DisplayMood(true);
                this.BtnUnlock.SetActive(false);
                state = QBeastState.FRONT;
                break;
        }

        QBeastData.Instance.BeastState = state;
    }

    /// <summary>
    /// Resets dialog_time on both show and hide. idle only matters in FRONT, where it picks the
    /// single BEAST_DIALOGALL line instead of a random entry from the ';'-separated list.
    /// </summary>
    private void DisplayDialog(bool display, bool idle)
    {
        this.dialog_time = 0f;
        this.display_dialog = display;
        this.Dialog.SetActive(display);
        if (display)
        {
            string dialog = string.Empty;
            switch (this.data.BeastState)
            {
                case QBeastState.FRONT:
                    string[] dialogsFront = QLanguage.GetLang(LangConfig.BEAST_DIALOGFRONT, allBeastCfgs[CurBeastIndex].Id).Split(';');
                    dialog = idle ?
                        QLanguage.GetLang(LangConfig.BEAST_DIALOGALL, allBeastCfgs[CurBeastIndex].Id) : dialogsFront[Random.Range(0, dialogsFront.Length - 1)];
                    break;

                case QBeastState.BACK:
                    string[] dialogsBack = QLanguage.GetLang(LangConfig.BEAST_DIALOGBACK, allBeastCfgs[CurBeastIndex].Id).Split(';');
                    dialog = dialogsBack[Random.Range(0, dialogsBack.Length - 1)];
                    break;

                case QBeastState.SEAL:
                    string[] dialogsSeal = QLanguage.GetLang(LangConfig.BEAST_DIALOGSEAL, allBeastCfgs[CurBeastIndex].Id).Split(';');
                    dialog = dialogsSeal[Random.Range(0, dialogsSeal.Length - 1)];
                    break;
            }

            this.DialogText.text = dialog;

            // 延时隐藏对话
            if (this.gameObject.activeInHierarchy)
            {
                StartCoroutine(this.DelayTime((float)5.0f));
            }
        }
    }


    /// <summary>
    /// A sealed beast only gets a dialog. Otherwise the touch is ignored while a one-shot clip
    /// runs. If it goes through, the dialog event fires and the clip alternates: click_count 1
    /// plays touch_head, 2 plays touch_buns, 3 plays touch_head again.
    /// </summary>
    private void OnClick_TouchBg(GameObject obj)
    {
		if (QBeastData.Instance.BeastState == QBeastState.SEAL)
		{
			QEventCenter.Instance.SendEvent(QEventType.Beast_Dialog, null);
			return;
		}
        if (this.animation_id != 0)
            return;
        
        QEventCenter.Instance.SendEvent(QEventType.Beast_Dialog, null);

		if (this.actorBeast != null)
		{
			this.click_count += 1;
			int animation_id = (this.click_count % 2 == 0) ? BEAST_ANIMATION_TOUCH_BUNS : BEAST_ANIMATION_TOUCH_HEAD;
			this.animation_id = animation_id;
			
			UnityEngine.Animation anim = this.actorBeast.Instance.animation;
			if (anim != null)
				anim.PlayAnim(this.ANIMATIONS[this.animation_id], ANIMATION_SPEED, false);
		}
    }

    /// <summary>
    /// Rotates the beast about its Y axis by -delta.x degrees per drag event. A sealed beast does
    /// not turn.
    /// </summary>
    private void OnDrag_Bg(GameObject obj, Vector2 delta)
    {
        if (this.data.BeastState == QBeastState.SEAL)
            return;

        if (this.actorBeast != null)
        {
            this.actorBeast.Instance.transform.Rotate(new Vector3(0, -delta.x, 0));
        }
    }

    private void PlayBeastSound(BeastCfg beastCfg)
    {
    }

    /*
    * Load the beast model and play its idle animation.
    */
    private void LoadBeast(BeastCfg beastCfg)
    {
        PlayBeastSound(beastCfg);

        this.DestroyBeast();

        actorBeast = QActorManager.Instance.CreateBeast(beastCfg);
        // This name suffix is how UpdateBeastInfo tells whether the loaded model matches
        // CurBeastIndex.
        this.actorBeast.Instance.name = "Beast_" + this.CurBeastIndex;

        Transform tran = this.actorBeast.Instance.transform;
        tran.parent = BeastPos;
        // The model is placed at the anchor, lowered by HeightOffset, and then its local Z is
        // overridden with Beast_Z.
        tran.position = new Vector3(BeastPos.position.x,
            BeastPos.position.y - this.actorBeast.AnimConfig.HeightOffset,
            -6f);
        tran.localPosition = new Vector3(tran.localPosition.x, tran.localPosition.y, Beast_Z);

        tran.rotation = Quaternion.Euler(new Vector3(0, this.actorBeast.AnimConfig.InitDegree, 0));
        // Normalizes the on-screen width. Width 32 gives scale 2 and Width 128 gives 0.5.
        float scale = 64f / (float)this.actorBeast.AnimConfig.Width;
        QActorManager.Instance.ScaleActorWithFx(this.actorBeast, scale);

        // A sealed beast gets a gray shader, again chosen by whether the name contains "ETC".
        // animation_id is set to 3 so Update never swaps in idle, while the clip that actually
        // plays is the breathe loop.
        if (this.data.BeastState == QBeastState.SEAL)
        {
			this.animation_id = 3;//Beast_Sealed;
            Transform model = tran.Find(this.actorBeast.AnimConfig.Model);

            //异化方案最终需求
            if (model.renderer.material.shader.name.Contains("ETC"))
            {
                model.renderer.material.shader = Shader.Find("talribex/VertexColor/ETCGray");
            }
            else
            {
                model.renderer.material.shader = Shader.Find("talribex/VertexColor/Gray");
            }

            UnityEngine.Animation anim = this.actorBeast.Instance.animation;
            if (anim != null)
                anim.PlayAnim(this.ANIMATIONS[0], ANIMATION_SPEED, true);
        }
        else
        {
            this.animation_id = 0;
            UnityEngine.Animation anim = this.actorBeast.Instance.animation;
            if (anim != null)
                anim.PlayAnim(this.ANIMATIONS[this.animation_id], ANIMATION_SPEED, true);
       }
    }

    /// <summary>
    /// Replaces any previous mood model and parents the new one under BtnMood at local scale 90,
    /// turned 180 degrees about Y. The face bundle stays hidden under this controller and serves
    /// only as a source of face templates.
    /// </summary>
    private void LoadMood(AnimationCfg animationCfg)
    {
        this.DestroyMood();
        this.moodAnimationCfg = animationCfg;
        BeastMoodObj = QResourceManager.Instance.LoadMainAssetBundle(animationCfg.Model, QAssetBundleType.Character);
        if (this.BeastMoodObj != null)
        {
            this.BeastMoodObj.name = "MoodObj";
            this.BeastMoodObj.transform.ChangeLayer(GameConfig.LAYER_Actor);
            this.BeastMoodObj.transform.parent = this.BtnMood.transform;
            this.BeastMoodObj.transform.localPosition = new Vector3(0f, 0f, -360f);
            this.BeastMoodObj.transform.localScale = Vector3.one * 90f;
            this.BeastMoodObj.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        }

		if (beasefaceObj == null) // 防止重加载
		{
			this.beasefaceObj = QResourceManager.Instance.LoadMainAssetBundle("5_BeastFace", QAssetBundleType.Character);
		}
		if (this.beasefaceObj != null)
		{
			this.beasefaceObj.SetActive(false);
			Transform beastface = this.beasefaceObj.transform;
			beastface.parent = this.transform;
			// A missing face logs an error and leaves that slot null.
			for (int i = 0; i < BEAST_MOOD_FACE.Length; i++)
			{
				Transform tran = beastface.Find(BEAST_MOOD_FACE[i]);

				if (tran == null)
					QDebug.LogError("Face.unity3d NOT contain " + BEAST_MOOD_FACE[i]);
				else
					this.beastFace[i] = tran;
			}
		}

        PlayMoodAnim();
    }

    /// <summary>
    /// The clip and face index is mood_level - 1. For example, mood_level 3 gives index 2: the
    /// third clip in MOOD_ANIM_NAME and the third face template. The face goes on the bone found
    /// through the config's "Head" bone path.
    /// </summary>
    private void PlayMoodAnim()
    {
        if (this.BeastMoodObj != null)
        {
            int mood = this.data.BeastInfo.mood_level - 1;
            UnityEngine.Animation anim = this.BeastMoodObj.animation;
            if (anim != null)
                anim.PlayAnim(this.MOOD_ANIM_NAME[mood], 0.5f, true);

            string bonePath = this.moodAnimationCfg.GetBonePath("Head");
            Transform headObj = this.BeastMoodObj.transform.Find(bonePath);
            this.SetupBeastMoodFace(mood, headObj);
        }
    }

    /// <summary>
    /// Destroys the current "Face" child, then attaches a copy of the template under the same name,
    /// so the next call finds and replaces it.
    /// </summary>
    private void SetupBeastMoodFace(int index, Transform head)
    {
        // Destroy the origin face
        Transform old = head.Find("Face");
        if (old != null) UnityEngine.Object.Destroy(old.gameObject);

        // Copy the mood face and put it on the head
        GameObject face = (GameObject)UnityEngine.Object.Instantiate(this.beastFace[index].gameObject);

        Transform tran = face.transform;
        tran.ChangeLayer(GameConfig.LAYER_Actor);
        tran.parent = head;
        tran.name = "Face";
        tran.LocalNormalize();
    }

    /// <summary>
    /// Runs each frame and does two jobs: the idle-dialog timer, which runs only for the front
    /// beast, and the check that returns a finished touch clip to the idle loop.
    /// </summary>
    void Update()
    {
		if (this.data.BeastState == QBeastState.FRONT)
		{
			this.dialog_time += Time.deltaTime;
			if (!this.display_dialog && this.dialog_time >= 5.0f)
				this.DisplayDialog(true, true);
		}

        if (this.actorBeast != null && this.animation_id != BEAST_ANIMATION_IDLE
			&& this.animation_id != BEAST_ANIMATION_SEAL)
        {
			UnityEngine.Animation anim = this.actorBeast.Instance.animation;
			if (anim != null)
			{
				if (!anim.IsPlaying(this.ANIMATIONS[this.animation_id]))
				{
					this.animation_id = BEAST_ANIMATION_IDLE;
					anim.PlayAnim(this.ANIMATIONS[this.animation_id], ANIMATION_SPEED, true);
				}
			}
        }
    }

    /// <summary>
    /// Waits, then hides the dialog and zeroes the timer, so the next idle line for a front beast
    /// comes 5 seconds after the hide.
    /// </summary>
    IEnumerator DelayTime(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.dialog_time = 0f;
        this.DisplayDialog(false, false);
    }
}
}
