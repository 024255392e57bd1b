/*
 * Drives a patrolling NPC with two layers of state: an outer action mode (patrol, talk, react,
 * disappear) that FixedUpdate dispatches on every tick, and an inner patrol cycle that idles,
 * picks a path branch from config, walks its inflection points one segment at a time and then
 * turns to the arrival point's orientation. SetPatrolNpcId must run first, because it loads the
 * config, stores the point-id-to-Transform map and resets the NPC to its born point. Segments run
 * either through the nav agent via MoveTo or through iTween. The PATROLNPCMOVEEND event and the
 * iTween completion callback both end in Handler_PatrolNpcMoveEnd, which counts reached points.
 * Dialog events pause and resume the NPC. DoReact picks a weighted reaction that either overrides
 * the walk animation and speed or hides the NPC until it respawns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;



        namespace MELVERIX
        {

/// <summary>
/// 巡逻Npc控制类
/// </summary>
public class QPatrolNpcController : QActorController
{
    /// <summary>
    /// Seconds the NPC keeps standing after a dialog-complete event for its ID; FixedUpdate counts
    /// this down only while in Talk mode.
    /// </summary>
    const float mTalkCompleteStayTime = 1.5f;

    PatrolNpcCfg mPatrolNpcCfg;

    /// <summary>
    /// Maps path point ids to scene Transforms; every lookup goes through GetTransformByPoint,
    /// which yields null for a missing map or key.
    /// </summary>
    Dictionary<int, Transform> mtransRespawn;
   
    /// <summary>
    /// Path entry whose startPoint is the point the NPC is leaving; it supplies the idle stayTime
    /// and the branches GetNextPointData chooses from.
    /// </summary>
    PatrolNpcPath mcurrentPathStruct;

    /// <summary>
    /// Inner patrol cycle, advanced by HandlePatrolStates: Idle -&gt; SearchToTarget -&gt;
    /// RunInflection, then Turnning (or straight to Idle while reacting) -&gt; Idle.
    /// </summary>
    enum PatrolState
    {
        Idle = 1,
        RunInflection = 2,
        SearchToTarget = 3,
        ArriveNewPoint = 4,
        Turnning = 5,
    }

    /// <summary>
    /// nextPoint is the last inflection point of the chosen branch; on arrival it is copied into
    /// currentPoint, which is then used to look up the next path.
    /// </summary>
    int nextPoint;   // 目标点
    int currentPoint;// 当前点

    PatrolState _curPatrolState = PatrolState.Idle;

    /// <summary>
    /// Outer mode: FixedUpdate checks Talk, then React, then Disappear, and runs the patrol cycle
    /// otherwise.
    /// </summary>
    enum ActionLogicState
    {
        Patrol = 0,
        Talk = 1,
        React = 2,
        Disappear = 3,
    }

    /// <summary>
    /// Branch chosen by GetNextPointData; holds the inflection point list, walk animation and speed
    /// used by RunInflection.
    /// </summary>
    PatrolNpcPathDetail mMovepathStruct;

    /// <summary>
    /// Seconds left to idle at the current point; reloaded from stayTime on every entry to Idle and
    /// decremented by the fixed step.
    /// </summary>
    float StayTime;
    /// <summary>
    /// True while a segment move is in flight; RunInflection issues the next segment only once the
    /// move-end handler clears it.
    /// </summary>
    bool IsMove;
    /// <summary>
    /// Total inflection points in the chosen branch versus how many have been reached; the
    /// completed count resets to 0 on entering Idle.
    /// </summary>
    int mMoveTotlePointCount;
    int mMovCompletePointCount;
    /// <summary>
    /// Set by the dialog-complete handler; together with CountdownTime it delays leaving Talk mode
    /// by mTalkCompleteStayTime.
    /// </summary>
    bool IsHaveTalkComplete;
    float CountdownTime;
    private QActorFxAssistant _fxAssit;
    PatrolNPCReactTerm _curReaction; ///<当前的反应方式

    /// <summary>
    /// True from a successful DoReact until DoEndReact, and blocks a second reaction meanwhile.
    /// </summary>
    bool isInteracted;  // 与dialog进行交互

    private float _patrolStateTime; ///<Patrol状态下的具体状态（Idle， Move等）时间
    private float _patrolStateTimeLimit; ///<Patrol状态下的具体状态（Idle， Move等）所允许的持续时间

    ActionLogicState _curActionLogicState;
    float _actionLogicStateTime; ///<行为模式时间
    float _stateTimeLimit; ///<行为模式允许的持续时间

    /// <summary>
    /// Acts only when the mode actually changes, so repeating the current mode keeps its timer and
    /// limit. Each change hides the actor for Disappear and shows it for any other mode, then
    /// restarts the mode timer with timeLimit as the allowed duration.
    /// </summary>
    private void ChangeActionLogicState(ActionLogicState st, float timeLimit = 0)
    {
        if (_curActionLogicState != st)
        {
            _curActionLogicState = st;

            if (IsDisapeared)   // Actor已消失
            {
                HideActor();
            }
            else
            {
                ShowActor();
            }

            _actionLogicStateTime = 0;
            _stateTimeLimit = timeLimit;
        }
    }

    bool IsTalking
    {
        get { return _curActionLogicState == ActionLogicState.Talk; }
    }

    bool IsReacting
    {
        get { return _curActionLogicState == ActionLogicState.React; }
    }

    bool IsPatrolling
    {
        get { return _curActionLogicState  == ActionLogicState.Patrol; }
    }

    bool IsDisapeared
    {
        get { return _curActionLogicState == ActionLogicState.Disappear; }
    }

    /// <summary>
    /// Builds a new GameObject named after the id, attaches this controller to it and runs the base
    /// Init with the given configs.
    /// </summary>
    public static QPatrolNpcController Create(int id, QActorType _actorType, CfgBase _config,
        AnimationCfg _animConfig, string name, ActorBase _actorBase = null)
    {
        GameObject go = new GameObject(id.ToString());
        QPatrolNpcController ctrl = go.AddComponent<QPatrolNpcController>();
        ctrl.Init(id, _actorType, _config, _animConfig, name, _actorBase);
        return ctrl;
    }

    /// <summary>
    /// Loads the config on first call and stores the point map. Findingpath 1 enables the nav
    /// agent. Findingpath 0 destroys the agent component and nulls navAgent, so later moves use
    /// iTween. InitInfo then resets the NPC to its born point.
    /// </summary>
    public void SetPatrolNpcId(Dictionary<int, Transform> transRespawn)
    {
        if (mPatrolNpcCfg == null)
            mPatrolNpcCfg = CfgManager.GetConfigById<PatrolNpcCfg>(ID);

        mtransRespawn = transRespawn;

        // 如果寻路npc，打开Npc
        if (navAgent != null && mPatrolNpcCfg.Findingpath == 1)
        {
            navAgent.enabled = true;
        }
        else if (navAgent != null && mPatrolNpcCfg.Findingpath == 0)
        {
            Destroy(transform.GetComponent<UnityEngine.NavMeshAgent>());
            navAgent = null;
        }

        InitInfo();
    }

    /// <summary>
    /// 显示Actor
    /// </summary>
    /// <returns></returns>
    public override bool ShowActorBase()
    {
        // 如果还没消失，就显示
        if(!IsDisapeared)
        {
            ShowActor();
        }
        return false;
    }

    /// <summary>
    /// 真正显示Actor
    /// </summary>
    private void ShowActor()
    {
        base.ShowActorBase();

        // 显示NPC名字
        if (null != HeadInfo)
        {
            HeadInfo.HideForever(false);
        }
    }

    /// <summary>
    /// 隐藏Actor
    /// </summary>
    void HideActor()
    {
        // Hides the actor and, if present, also keeps the head name display hidden.
        HideBase(0);

        // 隐藏NPC名字
        if (null != HeadInfo)
        {
            HeadInfo.HideForever(true);
        }
    }

    /// <summary>
    /// Npc做出反应动作
    /// </summary>
    public void DoReact()
    {
        // A reaction starts only from Patrol mode, with no reaction in progress, and not during
        // the 0.5 s turn after arrival.
        if(IsPatrolling &&          // 只有当骑Npc没有处于交互并且也没有在转身的时候才能执行交互
            !isInteracted &&
            _curPatrolState != PatrolState.Turnning)
        {
            // Drops any pending "react" effects before new ones are queued below.
            _fxAssit.ClearEvents("react");
            // 基于Npc列表配置信息随机选取
            if (mPatrolNpcCfg.mNpcReactStructList != null && mPatrolNpcCfg.mNpcReactStructList.Count > 0)
            {
                int key = -1;
                // Cumulative pick: with percents 0.2, 0.5, 0.3 and rand 0.6, the running total
                // goes 0.2 and then 0.7, so index 1 is chosen; if the percents sum below rand, the
                // last entry is taken.
                float rand = Random.Range(0.0f, 1.0f);
                float totalProb = 0.00f;
                for (int i = 0; i < mPatrolNpcCfg.mNpcReactStructList.Count; i++)
                {
                    totalProb += mPatrolNpcCfg.mNpcReactStructList[i].percent;
                    if (totalProb >= rand || i == mPatrolNpcCfg.mNpcReactStructList.Count - 1)
                    {
                        key = i;
                        break;
                    }
                }

                if (key > -1)
                {
                    _curReaction = mPatrolNpcCfg.mNpcReactStructList[key];
                    // Type 1 keeps the NPC walking its patrol through HandleActorReacting, with
                    // the reaction's animation and speed. It has no time limit and ends when the
                    // next segment finishes.
                    if (_curReaction.type == 1) 
                    {
                        // 播放动作
                        /// 转入实行react的逻辑状态
                        ChangeActionLogicState(ActionLogicState.React);
                        // Zeroing StayTime makes an idle NPC leave Idle on the next tick instead
                        // of waiting out its stay.
                        StayTime = 0;
                        if (IsMove)
                            StopMove();
                        StayTime = 0;
                    }
                    else if (_curReaction.type == 2)
                    {
                        // Type 2 stops in place and plays the reaction animation; after
                        // _curReaction.disappear seconds HandleActorReacting switches to
                        // Disappear.
                        ChangeActionLogicState(ActionLogicState.React, _curReaction.disappear);
                        if (IsMove)
                            StopMove();
                        if (actorBase != null)
                        {
                            QCommon.PlayAnimation(actorBase, _curReaction.anim, false);
                        }
                     }

                    // 播放特效
                    _fxAssit.AddFxEvent("react", _curReaction.fxID, _curReaction.fxDelay, _curReaction.fxDispear);
                    // 进入交互状态
                    isInteracted = true;
                }
            }
        }
    }

    /// <summary>
    /// Creates the effect helper during pre-initialisation, because DoReact, DoEndReact,
    /// FixedUpdate and PreDestroy all use it.
    /// </summary>
    protected override void PreInit()
    {
        base.PreInit();

        _fxAssit = new QActorFxAssistant(this);
    }

    public override void PreDestroy()
    {
        // Clears queued effects before base teardown.
        _fxAssit.ClearAllEvent();
        base.PreDestroy();
    }

    #region IEvent    

    /// <summary>
    /// All three handlers take an int id as the event parameter and ignore events meant for other
    /// NPCs.
    /// </summary>
    protected override void RegisterEvent()
    {
        QEventCenter.Instance.RegisterEvent(QEventType.PATROLNPCDIALOG, Handler_PatrolNpcStop);

        QEventCenter.Instance.RegisterEvent(QEventType.PATROLNPCDIALOGCOMPLETE, Handler_PatrolContinueRun);

        QEventCenter.Instance.RegisterEvent(QEventType.PATROLNPCMOVEEND, Handler_PatrolNpcMoveEnd);
    }

    protected override void UnregisterEvent()
    {
        QEventCenter.Instance.UnregisterEvent(QEventType.PATROLNPCDIALOG, Handler_PatrolNpcStop);

        QEventCenter.Instance.UnregisterEvent(QEventType.PATROLNPCDIALOGCOMPLETE, Handler_PatrolContinueRun);

        QEventCenter.Instance.UnregisterEvent(QEventType.PATROLNPCMOVEEND, Handler_PatrolNpcMoveEnd);
    }

    /// <summary>
    /// 目的是：让Npc停顿下，与调用Npc分离，让Npc可以独立快走
    /// </summary>
    /// <param name="id"></param>
    void Handler_PatrolNpcStop(object param)
    {
        // The parameter must be a boxed int; any other type makes the cast throw.
        int id = (int)param;
        if (ID == id)
        {            
            // Enters Talk mode and halts a running move; FixedUpdate then only waits for the
            // dialog-complete countdown.
            ChangeActionLogicState(ActionLogicState.Talk);
            if (IsMove)
                StopMove();
        }       
    }

    /// <summary>
    /// 与他机Npc完成对话后，继续巡逻
    /// </summary>
    /// <param name="id"></param>
    void Handler_PatrolContinueRun(object param)
    {
        int id = (int)param;
        if (ID == id)
        {
            // Starts the resume countdown; FixedUpdate only advances it while the NPC is in Talk
            // mode.
            IsHaveTalkComplete = true;
            CountdownTime = mTalkCompleteStayTime;
        }
    }

    /// <summary>
    /// 寻路结束后
    /// </summary>
    /// <param name="id"></param>
    void Handler_PatrolNpcMoveEnd(object param)
    {
        int id = (int)param;
        // Move ends reported during Talk are ignored. Movement then resumes from FixedUpdate's
        // talk-end branch, based on IsMove.
        if (id == ID && !IsTalking)
        {
            // A type 1 reaction lasts for exactly one finished segment; DoEndReact returns the NPC
            // to Patrol mode.
            if (isInteracted && IsReacting && _curReaction.type == 1)   // 巡逻过程中接受了Npc的操作(actIndex=1)，巡逻动作不是直接停止的，需要播放反应动作完毕才能结束
            {
                DoEndReact();
            }
            // One more inflection point reached; once the count reaches the branch total, the NPC
            // has arrived at nextPoint.
            mMovCompletePointCount++;
            if (mMovCompletePointCount >= mMoveTotlePointCount)
            {
                currentPoint = nextPoint;

                // While still reacting, the arrival turn is skipped and the NPC goes straight back
                // to Idle.
                if (IsReacting)
                {
                    ChangePatrolState(PatrolState.Idle);
                }
                else
                {
                    if(actorBase != null && actorBase.Instance != null)                              
                    {
                        // Turnning has a 0.5 s limit that matches the 0.5 s rotation tween below;
                        // HandlePatrolStates returns to Idle when it expires.
                        ChangePatrolState(PatrolState.Turnning, false, 0.5f);
                        // 调整朝向
                        GameObject playerobj = null;
                        // With path finding, the model instance is rotated; otherwise the whole
                        // object is, since iTween moves the object itself.
                        if (mPatrolNpcCfg.Findingpath == 1)
                        {
                            playerobj = actorBase.Instance;
                        }
                        else
                        {
                            playerobj = gameObject;
                        }

                        // Rotates to the arrival point Transform's world rotation, so the NPC
                        // faces the way the point is set up.
                        iTween.RotateTo(playerobj, iTween.Hash("rotation", GetTransformByPoint(currentPoint), "time",
                                            0.5f, "isLocal", false, "easetype", iTween.EaseType.linear));
                    }
                }
            }
            else
            {
                IsMove = false;
            }
            // Clearing IsMove lets RunInflection issue the next segment on its next tick.
            IsMove = false;    
        }
    }

    /// <summary>
    /// iTween calls this by name with ID as its parameter, and RunInflection calls it directly;
    /// renaming it breaks the "oncomplete" string.
    /// </summary>
    private void OnMoveToComplete(int id)
    {
        Handler_PatrolNpcMoveEnd(id);
    }

    #endregion

    /// <summary>
    /// 初始化Npc基本属性
    /// </summary>
    void InitInfo()
    {
        // Without a config the NPC is left unpatrolled, because Respwan needs the config.
        if (mPatrolNpcCfg == null)
            mPatrolNpcCfg = CfgManager.GetConfigById<PatrolNpcCfg>(ID);

        if (mPatrolNpcCfg == null)
        {
            return;
        }

        // 设置巡逻初始值
        Respwan();

        PatrolNpcCfg patrolNpcData = CfgManager.GetConfigById<PatrolNpcCfg>(ID);
        if (patrolNpcData == null)
        {
            return;
        }

        // Hides the head info for good when no localized name exists for the NPC id.
        string name = QLanguage.GetLang(LangConfig.NPC_NAME, patrolNpcData.Npcid);
        if (null != HeadInfo && string.IsNullOrEmpty(name))
        {
            HeadInfo.HideForever(true);
        }
    }

    /// <summary>
    /// 出生（初始化）
    /// </summary>
    void Respwan()
    {
        // Resets to the born point: both current and next point become Born, and the path starting
        // there supplies the first stay time.
        mcurrentPathStruct = GetPatrolNpcPathStructByStartPoint(mPatrolNpcCfg.Born);   
        currentPoint = nextPoint = mPatrolNpcCfg.Born;

        if (mcurrentPathStruct != null)
        {
            StayTime = mcurrentPathStruct.stayTime;
        }

        // Forced so that the Idle entry (stay time, reached-count reset, idle animation) runs even
        // if the state is already Idle.
        ChangePatrolState(PatrolState.Idle, true);
    }

    /// <summary>
    /// 选择转弯点
    /// </summary>
    void GetNextPointData()
    {
        // Branches are looked up from nextPoint, which equals currentPoint after arrival. If no
        // path starts there, the previous branch fields stay unchanged.
        mcurrentPathStruct = GetPatrolNpcPathStructByStartPoint(nextPoint);     
        if (mcurrentPathStruct == null)
            return;

        // Integer roll 0..99; each branch's Gailv is scaled by 100 and compared on its own, not
        // summed. For example, with Gailv "0.3" and "1" and a roll of 45: 45 <= 30 fails and 45 <=
        // 100 passes, so the second branch is chosen.
        int rand = Random.Range(0, 100);
        float randvalue = float.Parse(rand.ToString());
        for (int i = 0; i < mcurrentPathStruct.pathStructList.Count; i++)
        {
            if (randvalue <= (float.Parse(mcurrentPathStruct.pathStructList[i].Gailv) * 100))
            {
                mMoveTotlePointCount = mcurrentPathStruct.pathStructList[i].InFlectionPoint.Count;
                // The destination is the branch's final inflection point.
                nextPoint = mcurrentPathStruct.pathStructList[i].InFlectionPoint[mMoveTotlePointCount - 1];
                mMovepathStruct = mcurrentPathStruct.pathStructList[i];
                break;
            }
        }
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Unity's Time.deltaTime returns the fixed step, so mode timers
        // advance once per physics tick.
        float dt = Time.deltaTime;
        _actionLogicStateTime += dt;

        // 对话状态
        if (IsTalking)
        {
            if (IsHaveTalkComplete)
            {
                CountdownTime -= Time.fixedDeltaTime;
                if (CountdownTime <= 0)
                {
                    IsHaveTalkComplete = false;
                    // A move interrupted by dialog resumes by facing nextPoint and walking
                    // straight to it, the branch's final point, with the branch animation.
                    if (IsMove)
                    {
                        if (transRoot.childCount > 0)
                        {
                            Transform NextBirthPoint = GetTransformByPoint(nextPoint);
                            if (NextBirthPoint != null)
                            {
                                LookAt(NextBirthPoint.position);
                                MoveTo(NextBirthPoint.position, false, mMovepathStruct.AnimationName);
                                ChangeActionLogicState(ActionLogicState.Patrol);
                            }
                        }
                    }
                    else
                    {
                        // An NPC that was standing still gets its current point's rotation back
                        // before patrolling resumes.
                        Transform CurBornPoint = GetTransformByPoint(currentPoint);
                        if (CurBornPoint != null)
                        {
                            transform.rotation = CurBornPoint.rotation;
                        }
                        ChangeActionLogicState(ActionLogicState.Patrol);
                    }
                }
            }
        }
        // 反应状态
        else if (IsReacting)        
        {
            HandleActorReacting();
        }
        // 消失状态
        else if (IsDisapeared)
        {
            HandleActorDisapeared();
        }
        // 巡逻状态
        else
        {
            HandlePatrolStates();
        }

        // Effects tick in every mode, so reaction effects keep playing while the NPC is hidden or
        // talking.
        if(_fxAssit != null)
        {
            _fxAssit.UpdateFxEvent(dt);
        }
    }

    private Transform GetTransformByPoint(int Point)
    {
        if (mtransRespawn == null)
        {
            return null;
        }

        if (mtransRespawn.ContainsKey(Point))
        {
            return mtransRespawn[Point];
        }

        return null;
    }

    /// <summary>
    /// 检查是否存在从该点出发的路径
    /// </summary>
    /// <param name="StartPoint"></param>
    /// <returns></returns>
    private PatrolNpcPath GetPatrolNpcPathStructByStartPoint(int StartPoint)
    {
        // The first path whose startPoint matches wins; the result is null when none match.
        for (int i = 0; i < mPatrolNpcCfg.mNpcPathStructList.Count; i++)
        {
            if (mPatrolNpcCfg.mNpcPathStructList[i].startPoint == StartPoint)
            {
                return mPatrolNpcCfg.mNpcPathStructList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Ends a reaction. It warns and returns when none is active, clears "react" effects only for
    /// type 1, and returns to Patrol mode, which also shows the actor again.
    /// </summary>
    void DoEndReact()
    {
        if (!isInteracted)
        {
            Debug.LogWarning("NPC is not reacting. " + ID);
            return;
        }

        if(_curReaction.type == 1)
        {
            _fxAssit.ClearEvents("react");
        }
        // 继续移动
        isInteracted = false;
        ChangeActionLogicState(ActionLogicState.Patrol);
    }

    // 实行反应逻辑
    void HandleActorReacting()
    {
        // Type 1 runs the normal patrol cycle with the reaction's animation and speed. Type 2
        // waits out its disappear time, then switches to Disappear for respwanDelay seconds.
        if(_curReaction.type == 1)
        {
            HandlePatrolStates(_curReaction.anim, _curReaction.speed);
        }
        else if(_curReaction.type == 2)
        {
            if(_actionLogicStateTime > _stateTimeLimit)
            {
                ChangeActionLogicState(ActionLogicState.Disappear, _curReaction.respwanDelay);
            }
        }
    }
    // 实行消失逻辑
    void HandleActorDisapeared()
    {
        // Once the respawn delay passes, the reaction ends and the actor is shown, patrol resets
        // to the born point, and the actor is placed at that point's Transform.
        if(_actionLogicStateTime > _stateTimeLimit)
        {
            DoEndReact();
            Respwan();
            // 放置到出生点
            Transform trans = GetTransformByPoint(currentPoint);
            if (trans != null)
            {
                SpawnToPosition(trans);
            }
        }
    }

    /// <summary>
    /// 改变当前巡逻状态
    /// </summary>
    /// <param name="sta"></param>
    /// <param name="forced">不管状态如何，都改变状态</param>
    void ChangePatrolState(PatrolState sta, bool forced = false, float timeLimit = 0)
    {
        // The limit is stored even when the state does not change; the timer and entry actions
        // reset only on a real change or when forced.
        _patrolStateTimeLimit = timeLimit;

        if (_curPatrolState != sta || forced)
        {
            _curPatrolState = sta;
            _patrolStateTime = 0;

            switch (_curPatrolState)
            {
                // Only Idle has entry actions: a fresh stay time, a zeroed reached count and a
                // looping idle animation.
                case PatrolState.Idle:
                    StayTime = mcurrentPathStruct != null ? mcurrentPathStruct.stayTime : 0;
                    mMovCompletePointCount = 0;
                    PlayAction("idle", true);
                    break;
            }
        }
    }

    // overrideAnim: 覆盖patorl过程中指定的动作
    // overrideSpeed: 覆盖patorl过程中指定的巡逻速度
    void HandlePatrolStates(string overrideAnim = "", float overrideSpeed = 0)
    {
        // Turn timeouts are measured in unscaled time, while the idle stay uses the fixed step.
        _patrolStateTime += Time.unscaledDeltaTime;

        // 选择动画和优先级（优先选择覆盖的反应动画）
        string anim = mMovepathStruct != null && string.IsNullOrEmpty(overrideAnim) ? mMovepathStruct.AnimationName : overrideAnim;
        float speed = mMovepathStruct != null && overrideSpeed <= 0 ? mMovepathStruct.Speed : overrideSpeed;

        switch (_curPatrolState)
        {
            case PatrolState.Idle:
                StayTime -= Time.fixedDeltaTime;
                if (StayTime <= 0)                             // 设定NPC静止不动的时间
                {
                    ChangePatrolState(PatrolState.SearchToTarget);
                }
                break;
            case PatrolState.Turnning:
                if(_patrolStateTime > _patrolStateTimeLimit)
                {
                    ChangePatrolState(PatrolState.Idle);
                }
                break;
            case PatrolState.SearchToTarget:
                // 选择下一个可走的点
                GetNextPointData();
                // Leaving this state needs a branch. A first search that finds none goes back to
                // Idle, waits out the stay time and retries.
                if (mMovepathStruct != null)
                {
                    // 开始移动
                    if (navAgent != null)
                    {
                        // Re-syncs the agent with the config before each walk.
                        navAgent.enabled = mPatrolNpcCfg.Findingpath == 1;
                    }
                    ChangePatrolState(PatrolState.RunInflection);
                }
                else
                {

                    ChangePatrolState(PatrolState.Idle);
                }
                break;
            case PatrolState.RunInflection:
                // Issues one segment at a time; ticks are skipped while a move is in flight.
                if (mMovepathStruct != null && !IsMove)
                {
                    if (mMovCompletePointCount < mMoveTotlePointCount)
                    {
                        Transform MoveTransform = GetTransformByPoint(mMovepathStruct.InFlectionPoint[mMovCompletePointCount]);
                        if (MoveTransform != null)
                        {
                            // A point within 0.1 units (squared distance 0.01) counts as already
                            // reached, so the count is advanced without moving.
                            if (UnityExtension.DistanceSq(MoveTransform.position, transRoot.position) < 0.01f)
                            {
                                OnMoveToComplete(ID);
                            }
                            else
                            {
                                if (mPatrolNpcCfg.Findingpath == 1)
                                {
                                    // Path finding walks through MoveTo at the branch or override
                                    // speed.
                                    Speed = speed;
                                    MoveTo(MoveTransform.position, false, anim);
                                    IsMove = true;
                                }
                                else
                                {
                                    // Without path finding, iTween moves and faces the object
                                    // toward the point and calls OnMoveToComplete with this ID on
                                    // arrival.
                                    System.Collections.Hashtable hashtable = iTween.Hash(
                                        "easeType", iTween.EaseType.easeOutQuad,
                                        "position", MoveTransform.position,
                                        "looktarget", MoveTransform.position,
                                        "speed", speed,
                                        "oncomplete", "OnMoveToComplete",
                                        "oncompletetarget", gameObject,
                                        "oncompleteparams", ID);

                                    iTween.MoveTo(gameObject, hashtable);
                                    IsMove = true;

                                    PlayAction(anim, true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With every point already counted, the arrival logic runs at once through
                        // the completion handler.
                        OnMoveToComplete(ID);
                    }
                }
                break;
        }
    }
}

}
