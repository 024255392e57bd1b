/*
 * Static helpers used from C# and, through ExportToLua, from Lua: text and time formatting, touch
 * input, animation and effect playback, config-id classification, icon and button setup, popups
 * and tips, and quick-buy purchase flows. Most helpers read singletons and config tables and act
 * at once. Purchases run in steps across popup callbacks: a Set or Create method checks limits and
 * opens a popup, an OK handler checks money, ShowCostRemind may ask again, and a Do method sends
 * the request. Since those callbacks take no arguments, static fields carry data between steps,
 * and restarting a flow before its popup is answered overwrites them.
 */
using System;
using System.Text;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ProtoBuf;
using MELVERIX;

namespace MELVERIX
{
    /// <summary>
    /// QCommon's own methods, properties and fields are all static, so it works as a library of
    /// free functions. The few static fields are the only state held in the class itself;
    /// everything else is read from or written to singletons such as QYPlayerInfoData, QUIManager
    /// and QEventCenter.
    /// </summary>
    [ExportToLua]
    public class QCommon
    {
        /// <summary>
        /// Apart from PET_SPIRIT, only three distinct values back these tip styles: COMMON is 1,
        /// SINGAL_LINE is 2 and FLY is 3 by implicit increment. CFG_TIPS, NORMAL_TIPS_ROOT, RED,
        /// NORMAL, Common and TT_NORMAL are aliases equal to COMMON, so a switch on this enum
        /// cannot tell them apart, and CreateAutoTips treats all of them as COMMON. PET_SPIRIT is 4
        /// and has no case of its own there.
        /// </summary>
        public enum TipsType
        {
            COMMON = 1,
            SINGAL_LINE,
            FLY,
            CFG_TIPS = COMMON,
            NORMAL_TIPS_ROOT = COMMON,
            RED = COMMON,
            NORMAL = COMMON,
            PET_SPIRIT = 4,
            Common = COMMON,
            TT_NORMAL = COMMON
        }

        private enum emGemMaterial
        {
            Three_Triangle = 1,
            Four_Triangle,
            Five_Triangle,
            Six_Triangle,
        }

        /// <summary>
        /// Level whose extra battle count is being bought. CreateBuyChapterBattleCount stores it
        /// before opening the popup, and the parameterless OK and Do callbacks read it later;
        /// opening a second purchase popup before the first is answered replaces it.
        /// </summary>
        private static LevelDto m_levelDto;
        /// <summary>
        /// Key count chosen in the city-ruins buy UI. OnClickBuyCityRuinsKey stores it just before
        /// ShowCostRemind, because DoBuyCityruinsKey is a parameterless callback and can read the
        /// count only from here.
        /// </summary>
        private static int cachedBuyCityruinsKeyCount;

        /// <summary>
        /// NPC placement result of GetNpcInfo. GetNpcInfo sets all three fields, with NpcId -1 when
        /// no location config exists; Reset marks every field -1, while a default-constructed
        /// struct holds zeros, so callers that test for -1 need one of those two paths.
        /// </summary>
        public struct NpcInfoStruct
        {
            public int MapId;
            public int NpcId;
            public int PointId;

            public void Reset()
            {
                MapId = -1;
                NpcId = -1;
                PointId = -1;
            }
        }

        //把指小数转换为百分比显示
        public static string ConvertToPercent(float value, bool ignoreDecimal = false)
        {
            // Scales a fraction by 100 and formats it. With value 0.256 the default path gives
            // 25.6% and ignoreDecimal gives 26%, because #0 rounds to a whole number. The leading
            // 0 in both patterns keeps at least one digit, so 0.004 with ignoreDecimal gives 0%.
            if (ignoreDecimal)
                return (value * 100).ToString("#0") + "%";
            return (value * 100).ToString("#0.0") + "%";
        }

        //把指小数转换为百分比显示
        public static string ConvertIntToPercent(int value)
        {
            // No scaling here: the int is taken as already being a percentage, so 15 becomes 15%.
            return value + "%";
        }

        [ExportToLua]
        public static int GetIntFromStringEnding(string str)
        {
            // Unity appends (Clone) to the names of instantiated objects; removing it lets a name
            // such as Item_3(Clone) yield 3. str must not be null, since Contains is called on it.
            if (str.Contains("(Clone)"))
            {
                str = str.Replace("(Clone)", string.Empty);
            }

            // Index just past the last underscore. With no underscore LastIndexOf returns -1, the
            // index becomes 0 and the whole string is parsed, so a plain 42 yields 42.
            int splitIndex = str.LastIndexOf("_") + 1;
            int index = 0;

            // TryParse leaves index at 0 when the tail is not a number, so Item_abc, or a name
            // ending in an underscore, yields 0 instead of throwing; callers cannot tell that case
            // from a real 0.
            int.TryParse(str.Substring(splitIndex, str.Length - splitIndex), out index);
            return index;
        }

        public static int[] SplitIntsBySemicolon(string list)
        {
            // Null, empty or whitespace-only input gives an empty array instead of a failed parse.
            if (list == null || list.Trim().Length == 0)
                return new int[0];
            string[] strIndex = list.Split(new char[] { ';' });
            int[] result = new int[strIndex.Length];
            for (int i = 0; i < strIndex.Length; i++)
            {
                // int.Parse throws FormatException on an empty or non-numeric piece, so a doubled
                // or trailing semicolon such as 1;;2 or 1;2; fails the whole call, while spaces
                // around a number, as in 1; 2, are accepted.
                result[i] = int.Parse(strIndex[i]);
            }
            return result;
        }

        public static string IntToShortString(int sum, int limit = 10)
        {
            // Numbers at or above limit times 10000 are shown in units of 10000 followed by the
            // localized unit text; with the default limit of 10 the switch point is 100000.
            // Integer division truncates: 123456 becomes 12 plus the unit text, and 99999 stays
            // 99999.
            if (sum >= limit * 10000)
            {
                return (sum / 10000) + QLanguage.GetLangCustom("Common_Unit_10K");
            }
            return sum.ToString();
        }

        [ExportToLua]
        public static string GetColorString(string str, Color color)
        {
            // The four named colors map to fixed markup tags; any other color is converted channel
            // by channel below. Either way str is wrapped in an opening [hex] tag and the [-]
            // closing tag that the UI labels read as color markup.
            if (Color.red == color)
                return "[ff0000]" + str + "[-]";
            else if (Color.yellow == color)
                return "[ffff00]" + str + "[-]";
            else if (Color.black == color)
                return "[000000]" + str + "[-]";  
			else if (Color.green == color)
				return "[00ff00]" + str + "[-]";

            // Each channel is scaled to an int, printed as eight hex digits and cut to its last
            // two: 0.5 gives 127, then 0000007f, then 7f. Only those two digits are kept, so alpha
            // is dropped and a channel above 1 keeps just its low byte, as 256 gives 00.
            string strR = ((int)(color.r * 255)).ToString("x8").Substring(6, 2);
            string strG = ((int)(color.g * 255)).ToString("x8").Substring(6, 2);
            string strB = ((int)(color.b * 255)).ToString("x8").Substring(6, 2);
            return "[" + strR + strG + strB + "]" + str + "[-]";
        }

        /// <summary>
        /// The color is inserted exactly as given, so it must be bare hex digits without brackets:
        /// passing ffffff gives [ffffff] before str and [-] after it.
        /// </summary>
        public static string GetColorString(string str, string color)
        {
            return "[" + color + "]" + str + "[-]";
        }

        public static bool IsNumber(string str)
        {
            // True only for one or more ASCII digits and nothing else: 123 passes, while an empty
            // string, -5, 1.5 or 12a fail. Regex.IsMatch throws on a null str.
            if (Regex.IsMatch(str, @"(?i)^[0-9]+$"))
                return true;

            return false;
        }

        // 是否按下鼠标左键或触屏
        [ExportToLua]
        public static bool IsTouchBegin()
        {
            // Only the first touch is examined; in addition, the left mouse button pressed this
            // frame counts as a touch start, so the same check works with a mouse and on a touch
            // screen.
            return (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0);
        }

        // 是否鼠标左键
        [ExportToLua]
        public static bool IsTouching()
        {
            // Holding covers a first touch that is moving or stationary, or the left mouse button
            // held down; a touch in its Began frame counts for IsTouchBegin but not yet here.
            return (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)) || Input.GetMouseButton(0);
        }

        // 是否松开鼠标左键或触屏
        [ExportToLua]
        public static bool IsTouchEnd()
        {
            // Release covers the first touch ending or the left mouse button released this frame;
            // a touch in the Canceled phase matches none of these three checks.
            return (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0);
        }

        [ExportToLua]
        public static Vector3 GetTouchPos()
        {
            // The touch position is a screen-space Vector2 widened to a Vector3 with z 0; without
            // touches the mouse position is used, which is already a Vector3.
            if (Input.touchCount > 0)
            {
                return Input.GetTouch(0).position;
            }
            return Input.mousePosition;
        }

        /// <summary>
        /// Resolves the animation config id for an actor: the actor type picks the config table,
        /// configId picks the row, and the row's Model field is the id. Each looked-up row is
        /// dereferenced directly, so configId must exist in its table. Actor types without a case
        /// return 0, and ACTOR_PET_SHOW returns a fixed id without any lookup.
        /// </summary>
        public static int GetAnimationId(int actorType, int configId)
        {
            int animationId = 0;
            switch (actorType)
            {
                case Protocol.ACTOR_PLAYER:
                case Protocol.ACTOR_BOY:
                    ProfessionCfg professionCfg = CfgManager.GetConfigById<ProfessionCfg>(configId);
                    animationId = professionCfg.Model;
                    break;
                case Protocol.ACTOR_WILD_MONSTER:
                    WildMonsterCfg wildMonsterCfg = CfgManager.GetConfigById<WildMonsterCfg>(configId);
                    animationId = wildMonsterCfg.Model;
                    break;
                case Protocol.ACTOR_MONSTER:
                    MonsterDescCfg monsterCfg = CfgManager.GetConfigById<MonsterDescCfg>(configId);
                    animationId = monsterCfg.Model;
                    break;
                case Protocol.ACTOR_PET:
                    PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(configId);
                    animationId = petCfg.Model;
                    break;
                case Protocol.ACTOR_NPC:
                    NpcCfg npcCfg = CfgManager.GetConfigById<NpcCfg>(configId);
                    animationId = npcCfg.Model;
                    break;
                case Protocol.ACTOR_BEAST:
                    BeastCfg beastCfg = CfgManager.GetConfigById<BeastCfg>(configId);
                    animationId = beastCfg.Model;
                    break;
                case Protocol.ACTOR_PET_SHOW:
                    animationId = 1002;
                    break;
            }

            return animationId;
        }

        /// <summary>
        /// First overload of a chain: actor type and config id give the animation id through
        /// GetAnimationId, that id gives the AnimationCfg, and the named clip's settings go to the
        /// AnimationAnimStruct overload, which plays the sounds and the clip. loop stays at its
        /// default of false. A null animation returns 0 before any config is read.
        /// </summary>
        public static float PlayAnimation(Animation animation, string animName, int actorType, int configId)
        {
            if (animation != null)
            {
                int animationId = GetAnimationId(actorType, configId);
                AnimationCfg animationCfg = CfgManager.GetConfigById<AnimationCfg>(animationId);
                AnimationAnimStruct animStruct = animationCfg.GetAnimationAnim(animName);
                return PlayAnimation(animation, animName, animStruct);
            }

            return 0;
        }

        /// <summary>
        /// Same as the overload above but with the animation id already known, and with the loop
        /// flag passed through to the final overload.
        /// </summary>
        public static float PlayAnimation(Animation animation, string animName, int animationId, bool loop = false)
        {
            if (animation != null)
            {
                AnimationCfg animationCfg = CfgManager.GetConfigById<AnimationCfg>(animationId);
                AnimationAnimStruct animStruct = animationCfg.GetAnimationAnim(animName);
                return PlayAnimation(animation, animName, animStruct, loop);
            }

            return 0;
        }

        /// <summary>
        /// Last step of the chain: starts the clip's sounds, then plays the clip at its configured
        /// speed and returns PlayAnim's float result, or 0 for a null animation. animStruct must
        /// not be null, because its Sounds field is read first.
        /// </summary>
        public static float PlayAnimation(Animation animation, string animName, AnimationAnimStruct animStruct, bool loop = false)
        {
            if (animation != null)
            {
                if (animStruct.Sounds != null)
                {
                    PlayAnimtionSound(animStruct.Sounds);
                }

                return animation.PlayAnim(animName, animStruct.Speed, loop);
            }

            return 0;
        }

        /// <summary>
        /// Plays animName once, then, after the time returned by that first PlayAnimation call,
        /// plays reAnimName looping. The actor and the second clip name travel through a dictionary
        /// because the timer callback receives a single object. If the first call returns 0, as it
        /// does for an unknown clip, the timer is given a delay of 0.
        /// </summary>
        public static void PlayFadeAnimation(ActorBase actorBase, string animName, string reAnimName)
        {
            // speed -1 tells the ActorBase overload to use the configured speed; the first clip is
            // not looped and its sounds are not muted.
            float playTime = PlayAnimation(actorBase, animName, false, -1, false);
            Dictionary<string, object> param = new Dictionary<string, object>()
            {
                {"actorBase", actorBase},
                {"animName", reAnimName},
            };
            // The timer hands param back as the callback's object; the callback unpacks actor and
            // clip name and starts the follow-up clip with loop set to true.
            QEventCenter.Instance.SendTimerActionEvent(QEventType.ActionEvent_FadeAnimationPlay, delegate (object o)
            {
                Dictionary<string, object> param1 = (Dictionary<string, object>)o;
                ActorBase actorBase1 = (ActorBase)param1["actorBase"];
                string animName1 = (string)param1["animName"];
                PlayAnimation(actorBase1, animName1, true, -1, false);
            }, param, playTime);

        }

        /// <summary>
        /// Main actor playback. It finds the clip's settings in the actor's AnimConfig, hides
        /// lingering effects and starts this clip's effects, sets weapon visibility and face for
        /// player-like actors, plays the sounds unless mute is set, then plays the clip on the
        /// instance's Animation component. It returns PlayAnim's result, or 0 for a null actor or
        /// instance, an unknown clip or a missing Animation component.
        /// </summary>
        [ExportToLua]
        public static float PlayAnimation(ActorBase actorBase, string animName, bool loop = false, float speed = -1, bool mute = false)
        {
            if (actorBase != null && actorBase.Instance != null)
            {
                AnimationAnimStruct animStruct = actorBase.AnimConfig.GetAnimationAnim(animName);
                // An unknown clip name returns 0 before any effect, face or sound change.
                if (animStruct != null)
                {
                    //播放结束前播下一个动作 结束前特效
                    if (actorBase.AllAnimFxDic != null)
                    {
                        //隐藏其他无duration的动作特效
                        foreach (var item in actorBase.AllAnimFxDic)
                        {
                            // Every effect without a duration (duration below 0), under any clip's
                            // key including this one, is switched off so it does not linger into
                            // the new clip. Effects with a positive duration are left to their own
                            // hide timers; an effect with duration exactly 0 is neither hidden
                            // here nor given a hide timer below.
                            for (int i = 0; i < item.Value.Count; i++)
                            {
                                AnimationEffectStruct temp = item.Value[i];
                                if (temp != null && temp.fxInfo != null && temp.fxInfo.fxObject != null && temp.duration < 0)
                                {
                                    item.Value[i].fxInfo.fxObject.SetActive(false);
                                }
                            }
                        }

                        // Only the effects listed under this clip's name are started.
                        if (actorBase.AllAnimFxDic.ContainsKey(animName))
                        {
                            List<AnimationEffectStruct> tmpFxList = actorBase.AllAnimFxDic[animName];
                            for (int i = 0; i < tmpFxList.Count; i++)
                            {
                                // Entries here are read through fxInfo without the null checks
                                // used in the loop above, so every entry in this list must carry
                                // fxInfo; entries whose fxObject is null are skipped.
                                if (tmpFxList[i].fxInfo.fxObject != null)
                                {
                                    // A positive delay schedules the start through a timer event
                                    // with the effect entry as payload; the callback repeats the
                                    // null checks because the effect object may have been
                                    // destroyed by the time it runs.
                                    if (tmpFxList[i].delay > 0)
                                    {
                                        QEventCenter.Instance.SendTimerActionEvent(QEventType.ActionEvent_PlayFx, delegate (object o)
                                        {
                                            AnimationEffectStruct temp_info = (AnimationEffectStruct)o;
                                            if (temp_info != null && temp_info.fxInfo != null && temp_info.fxInfo.fxObject != null)
                                            {
                                                // Switching an active effect off first makes the
                                                // following SetActive(true) a real activation, so an
                                                // effect that is still showing starts over instead
                                                // of carrying on.
                                                if (temp_info.fxInfo.fxObject.activeSelf)
                                                {
                                                    temp_info.fxInfo.fxObject.SetActive(false);
                                                }

                                                temp_info.fxInfo.fxObject.SetActive(true);
                                                // lastStartTime is what the hide timer compares
                                                // against, so it is stamped when the effect actually
                                                // starts, after the delay, not when it was
                                                // scheduled.
                                                temp_info.lastStartTime = Time.time;
                                            }
                                        }, tmpFxList[i], tmpFxList[i].delay);
                                    }
                                    else
                                    {
                                        // Immediate start: the same off-then-on restart as in the
                                        // delayed callback, stamped with the current time.
                                        if (tmpFxList[i].fxInfo.fxObject.activeSelf)
                                        {
                                            tmpFxList[i].fxInfo.fxObject.SetActive(false);
                                        }

                                        tmpFxList[i].fxInfo.fxObject.SetActive(true);
                                        tmpFxList[i].lastStartTime = Time.time;
                                    }

                                    if (tmpFxList[i].duration > 0)
                                    {
                                        // The hide timer fires 0.1 seconds after delay plus
                                        // duration. It hides the effect only if lastStartTime plus
                                        // duration has passed. A restart after
                                        // scheduling moves lastStartTime forward, so the old timer
                                        // leaves the new run alone.
                                        QEventCenter.Instance.SendTimerActionEvent(QEventType.ActionEvent_PlayFx, delegate (object o)
                                        {
                                            AnimationEffectStruct temp_info = (AnimationEffectStruct)o;
                                            // Example with delay 0.5 and duration 2, scheduled at
                                            // time T: the effect starts at T+0.5 and this check
                                            // runs at T+2.6; T+0.5+2 is not after T+2.6, so it
                                            // hides. Had the clip been replayed at T+1 without
                                            // delay, lastStartTime+2 would be T+3, later than
                                            // T+2.6, and the effect stays on.
                                            if (temp_info != null
                                                && temp_info.fxInfo != null && temp_info.fxInfo.fxObject != null
                                                && temp_info.lastStartTime + temp_info.duration <= Time.time)
                                            {
                                                temp_info.fxInfo.fxObject.SetActive(false);
                                            }
                                        }, tmpFxList[i], tmpFxList[i].delay + tmpFxList[i].duration + 0.1f);
                                    }
                                }
                            }
                        }
                    }

                    // Weapon visibility and face apply only to player and boy actors. The weapon
                    // shows only when the clip's Weapon field is 1. The face is swapped only when
                    // the clip names a face above 0 that differs from the actor's current FaceId,
                    // so repeated clips with the same face skip the lookup and setup.
                    if (actorBase.ActorType == Protocol.ACTOR_PLAYER || actorBase.ActorType == Protocol.ACTOR_BOY)
                    {
                        actorBase.SetWeaponVisible(animStruct.Weapon == 1);
                        if (animStruct.Face > 0 && animStruct.Face != actorBase.FaceId)
                        {
                            FaceCfg face = CfgManager.Face_GetFaceModel(animStruct.Face, actorBase.AnimConfig.Id);
                            QActorManager.Instance.SetupFace(actorBase, face, animStruct.Face);
                        }
                    }
                    // mute suppresses the clip's sounds but not its effects or the animation
                    // itself.
                    if (animStruct.Sounds != null && mute == false)
                    {
                        PlayAnimtionSound(animStruct.Sounds);
                    }

                    // The Animation component is taken from the instance root only, not from its
                    // children.
                    Animation animation = actorBase.Instance.GetComponent<Animation>();
                    if (animation != null)
                    {
                        // A disabled Animation component would not play, so it is enabled before
                        // PlayAnim.
                        if (!animation.enabled)
                        {
                            animation.enabled = true;
                        }
                        // Any speed above 0 wins, so the default -1, or 0, falls back to the
                        // configured speed; speed 1.5 with a configured 1 plays at 1.5.
                        return animation.PlayAnim(animName, speed > 0 ? speed : animStruct.Speed, loop);
                    }

                    // Returning 0 makes callers that use the result as a delay, such as
                    // PlayFadeAnimation, continue at once.
                    return 0;
                }

                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Stops every clip on the instance's Animation component. The component is used without a
        /// null check, so the instance must have one; a null actor or instance is ignored.
        /// </summary>
        public static void StopAnimation(ActorBase actorBase)
        {
            if (actorBase != null && actorBase.Instance != null)
            {
                Animation animation = actorBase.Instance.GetComponent<Animation>();
                animation.Stop();
            }
        }

        /// <summary>
        /// Sounds with a Delay above 0.05 seconds are started by a timer event carrying the sound
        /// entry; shorter delays are treated as none and play at once. A Delay of 0.03 plays now,
        /// while 0.2 plays after 0.2 seconds. Each sound keeps its own IsLoop flag.
        /// </summary>
        private static void PlayAnimtionSound(AnimationSoundStruct[] sounds)
        {
            if (sounds != null)
            {
                for (int i = 0; i < sounds.Length; i++)
                {
                    if (sounds[i].Delay > 0.05f)
                    {
                        QEventCenter.Instance.SendTimerActionEvent(QEventType.ActionEvent_PlayAnimationSound_ForCommon,
                            delegate (object newValue)
                            {
                                AnimationSoundStruct animStruct = (AnimationSoundStruct)newValue;
                                QSoundManager.Instance.PlaySfx(animStruct.SoundId, 1, animStruct.IsLoop, true);
                            }, sounds[i], sounds[i].Delay);
                    }
                    else
                    {
                        QSoundManager.Instance.PlaySfx(sounds[i].SoundId, 1, sounds[i].IsLoop, true);
                    }
                }
            }
        }

        /// <summary>
        /// Direct lookup of a clip's settings by animation id and name, without an actor; the
        /// result is whatever GetAnimationAnim returns, including the unknown-name result that the
        /// ActorBase overload tests against null.
        /// </summary>
        public static AnimationAnimStruct GetAnimationStruct(int animation_id, string animation_name)
        {
            AnimationCfg animationCfg = CfgManager.GetConfigById<AnimationCfg>(animation_id);
            AnimationAnimStruct animStruct = animationCfg.GetAnimationAnim(animation_name);
            return animStruct;
        }

        /// <summary>
        /// Moves actor along the four given transforms at speed 10 with linear easing and without
        /// turning along the path. type 1 also shrinks it to 1/1.8 of its current scale and type 2
        /// grows it 1.8 times, each over 1 second; any other type only moves. Both targets come
        /// from the scale at call time, so a scale of 1 goes to about 0.556 or to 1.8.
        /// </summary>
        [ExportToLua]
        public static void PlayActorMove(GameObject actor, int type, Transform path1, Transform path2, Transform path3, Transform path4)
        {
            Transform[] paths = new Transform[4];
            paths[0] = path1;
            paths[1] = path2;
            paths[2] = path3;
            paths[3] = path4;
            Hashtable mtable = new Hashtable()
            {
                {"path", paths},
                {"easeType", iTween.EaseType.linear},
                {"speed", ((float)10)},
                {"movetopath", false},
                {"orienttopath", false},
            };
            iTween.MoveTo(actor, mtable);
            Vector3 smallSize = actor.transform.localScale * 1 / 1.8f;
            Vector3 bigSize = actor.transform.localScale * 1.8f;
            if (type == 1)
            {
                iTween.ScaleTo(actor, smallSize, 1);
            }
            else if (type == 2)
            {
                iTween.ScaleTo(actor, bigSize, 1);
            }
        }

        // 通过unix时间戳转换到DateTime
        public static DateTime GetDateTimeByTimeStamp(int timeStamp)
        {
            // Seconds since INIT_DATETIME plus the TimeZone offset in seconds give the display
            // time. ConvertDateTimeInt subtracts the same offset, so converting a timestamp there
            // and back returns it unchanged.
            return QYGlobalData.INIT_DATETIME.AddSeconds(timeStamp + QYGlobalData.TimeZone);
        }

        // 服务器开启活动时间转换为DateTime
        public static DateTime ActivityOpenDate2DateTime(String dataStr)
        {
            //2014-08-06,09:33
            int year = int.Parse(dataStr.Substring(0, 4));
            // Fixed character positions: year 0-3, month 5-6, day 8-9, hour 11-12 and minute 14-15
            // of a yyyy-MM-dd,HH:mm string. Separators are not checked, seconds are set to 0, and
            // a string shorter than 16 characters makes Substring throw.
            int month = int.Parse(dataStr.Substring(5, 2));
            int day = int.Parse(dataStr.Substring(8, 2));
            int hour = int.Parse(dataStr.Substring(11, 2));
            int minute = int.Parse(dataStr.Substring(14, 2));

            return new DateTime(year, month, day, hour, minute, 0);
        }

        // 服务器开启活动时间转换为时间戳
        [ExportToLua]
        public static int ActivityOpenDate2TimeStamp(String dataStr)
        {
            // The parsed wall-clock time becomes a timestamp through ConvertDateTimeInt, which
            // subtracts the TimeZone offset, so the string is read as display time rather than as
            // a raw timestamp.
            DateTime time = ActivityOpenDate2DateTime(dataStr);
            return ConvertDateTimeInt(time);
        }

        // 时间戳转换成时间字符串
        [ExportToLua]
        public static string ActivityTimeStamp2DateString(int ts)
        {
            // The localized template carries %1 to %5 for year, month, day, hour and minute. D2
            // only pads to two digits, so month 8 becomes 08 and a four-digit year stays as it is.
            string str = QLanguage.GetLangCustom("RechargeActivity_LadderEndDate");
            DateTime dt = QCommon.GetDateTimeByTimeStamp(ts);
            str = str.Replace("%1", dt.Year.ToString("D2"));
            str = str.Replace("%2", dt.Month.ToString("D2"));
            str = str.Replace("%3", dt.Day.ToString("D2"));
            str = str.Replace("%4", dt.Hour.ToString("D2"));
            str = str.Replace("%5", dt.Minute.ToString("D2"));
            return str;
        }

        // 时间戳转换成指定时间字符串
        [ExportToLua]
        public static string ActivityTimeStamp2DateDesc(int ts)
        {
            // Same substitution as ActivityTimeStamp2DateString, but with a different localized
            // template.
            string str = QLanguage.GetLangCustom("Activity_Date_Desc");
            DateTime dt = QCommon.GetDateTimeByTimeStamp(ts);
            str = str.Replace("%1", dt.Year.ToString("D2"));
            str = str.Replace("%2", dt.Month.ToString("D2"));
            str = str.Replace("%3", dt.Day.ToString("D2"));
            str = str.Replace("%4", dt.Hour.ToString("D2"));
            str = str.Replace("%5", dt.Minute.ToString("D2"));
            return str;
        }

        // 时间戳装换成时间字符串
        public static string TimeStamp2DateStr(int ts)
        {
            // Only hour and minute are zero-padded: month 8, day 6, 9:05 gives the year followed
            // by .8.6 09:05.
            DateTime dt = QCommon.GetDateTimeByTimeStamp(ts);
            return string.Format("{0}.{1}.{2} {3:D2}:{4:D2}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);
        }

        // DateTime转换为unix时间戳
        public static int ConvertDateTimeInt(System.DateTime time)
        {
            // Inverse of GetDateTimeByTimeStamp; the cast to int drops any fraction of a second.
            return (int)(time - QYGlobalData.INIT_DATETIME).TotalSeconds - QYGlobalData.TimeZone;
        }

        // 时间转换成字符串
        public static string Sec2TimeString(int seconds)
        {
            // Hours are not wrapped at 24: 90061 seconds give 25:01:01, that is 25 hours with 61
            // seconds left, one minute and one second.
            return string.Format("{0:D2}:{1:D2}:{2:D2}", (seconds / 3600), (seconds / 60) % 60, seconds % 60);
        }

        public static DateTime Int2Date(DateTime dt,int t)
        {
            // t is read as HHMM on dt's date: 1830 gives 18:30:00. A t / 100 above 23 or a t % 100
            // above 59 makes the DateTime constructor throw.
            return new DateTime(dt.Year,dt.Month, dt.Day,t/100,t%100,0);
        }


        /// <summary>
        /// Picks the largest unit that fits and shows the parts below it down to minutes; seconds
        /// appear only when s is under a minute. In the hour branch, 3725 gives 1, the hour text, 2
        /// and the minute text, dropping the 5 seconds. The day branch wraps hours at 24 and
        /// minutes at 60.
        /// </summary>
        public static string Sec2TimeWithDay(int s)
        {
            if (s >= QTime.SecondsForOneDay)
            {
                return string.Format("{0}{1}{2}{3}{4}{5}", s / QTime.SecondsForOneDay, 
                    QLanguage.GetLangCustom("Common_Day"), (s / QTime.SecondsForOneHour) % 24, 
                    QLanguage.GetLangCustom("Common_Hour2"), (s / 60) % 60, QLanguage.GetLangCustom("Minute"));
            }
            else if (s >= QTime.SecondsForOneHour)
            {
                return string.Format("{0}{1}{2}{3}", (s / 3600) % 24, QLanguage.GetLangCustom("Common_Hour2"), (s / 60) % 60, QLanguage.GetLangCustom("Minute"));
            }
            else if (s >= 60)
            {
                return string.Format("{0}{1}", (s / 60) % 60, QLanguage.GetLangCustom("Minute"));
            }
            else
            {
                return string.Format("{0}{1}", s % 60, QLanguage.GetLangCustom("Common_Seconds"));
            }
        }

        /// <summary>
        /// Hours are dropped: 3725 seconds give 02:05, since 3725 / 60 is 62 and 62 % 60 is 2.
        /// </summary>
        public static string Sec2TimeStringWithoutHours(int s)
        {
            return string.Format("{0:D2}:{1:D2}", (s / 60) % 60, s % 60);
        }

        //通过几时几分获取格式"00:00"
        public static string GetTimeStringWithoutSec(int hour, int minute)
        {
            // Both parts are padded to two digits: 9 and 5 give 09:05.
            return string.Format("{0:D2}:{1:D2}", hour, minute);
        }

        [ExportToLua]
        public static int GetDayOfWeek(DateTime dt)
        {
            // Renumbers .NET's DayOfWeek, where Sunday is 0, to Monday 1 through Sunday 7; 0 comes
            // back only for a value outside the enum.
            DayOfWeek day = dt.DayOfWeek;
            switch (day)
            {
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
                case DayOfWeek.Sunday: return 7;
                default: return 0;
            }
        }

        [ExportToLua]
        public static bool IsMoneyEnough(int type, int cost_count)
        {
            // Checks the balance a cost of this type may draw on. A red diamond cost may be
            // covered by red, blue and limited-time diamonds together, a blue cost by blue and
            // limited-time, and BLUE_DIAMOND_NOT_LIMIT by blue alone. With red 10, blue 5 and
            // limited 3, a cost of 15 passes as red (18) but fails as blue (8). Gold, pet soul and
            // essence use their own balance; other types return false.
            switch (type)
            {
                case Protocol.QuicklyBuyType_RED_DIAMOND:
                    {
                        if (QYPlayerInfoData.Instance.RedDiamond + QYPlayerInfoData.Instance.BlueDiamond + QYPlayerInfoData.Instance.LimitTimeDiamond >= cost_count)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case Protocol.QuicklyBuyType_BLUE_DIAMOND:
                    {
                        if (QYPlayerInfoData.Instance.BlueDiamond + QYPlayerInfoData.Instance.LimitTimeDiamond >= cost_count)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case Protocol.QuicklyBuyType_BLUE_DIAMOND_NOT_LIMIT:
                    {
                        if (QYPlayerInfoData.Instance.BlueDiamond >= cost_count)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case Protocol.QuicklyBuyType_GOLD:
                    {
                        if (QYPlayerInfoData.Instance.Gold >= cost_count)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case Protocol.QuicklyBuyType_PET_SOUL:
                    {
                        if (QYPlayerInfoData.Instance.PetSoul >= cost_count)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                case Protocol.QuicklyBuyType_ESSENCE:
                    {
                        if (QYPlayerInfoData.Instance.Essence >= cost_count)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// The icon sprite is named icon plus the numeric id of the currently shown diamond type.
        /// The label shows the blue balance when that type is the blue diamond and the limited-time
        /// balance otherwise, shortened by IntToShortString so that 100000 or more shows in units
        /// of 10000. Null transforms are ignored and missing components skipped.
        /// </summary>
        [ExportToLua]
        public static void SetLimitTimeDiamond(Transform Icon, Transform Lable)
        {
            if (Icon == null || Lable == null)
            {
                return;
            }
            UISprite sprIcon = Icon.GetComponent<UISprite>();
            if (sprIcon != null)
            {
                sprIcon.spriteName = "icon" + (int)QYGlobalData.Instance.CurrentShowDiamondType;
            }
            UILabel lblValue = Lable.GetComponent<UILabel>();
            if (lblValue != null)
            {
                int count = QYGlobalData.Instance.CurrentShowDiamondType == QAttributeType.CFG_ID_BLUE_DIAMOND ? QYPlayerInfoData.Instance.BlueDiamond : QYPlayerInfoData.Instance.LimitTimeDiamond;
                lblValue.text = IntToShortString(count);
            }
        }

		[ExportToLua]
		public static void CreateDiamondTips(Transform parent)
		{
			// Loads the diamond description prefab, parents it under parent, resets its local
			// transform and calls the Lua set_pos function on its BaseLua component; the loaded
			// object and its BaseLua are used without null checks.
			if(parent == null){return;}
            
			GameObject go = QUIManager.Instance.LoadUI("UI_DiamondDesc");
			go.SetActive(true);
			go.transform.parent = parent;
			go.transform.LocalNormalize();

			BaseLua baseLua = go.GetComponent<BaseLua>();
			baseLua.CallLuaFunction("set_pos", string.Empty);
		}

        // 根据Pet信息获得宠物名字
        [ExportToLua]
        public static string GetPetName(PetDto dto)
        {
            // A pet with its own name shows that name; an empty or null name falls back to the
            // localized description name of its config; a null dto gives an empty string.
            if (dto != null)
            {
                if (string.IsNullOrEmpty(dto.name))
                {
                    PetCfg cfg = CfgManager.GetConfigById<PetCfg>(dto.cfg_id);
                    return QLanguage.GetLang(LangConfig.PETDESC_NAME, cfg.PetDescId);
                }
                else
                {
                    return dto.name;
                }
            }
            else
                return string.Empty;
        }

        //根据物品类型获取简短名称给特殊图片上用(暂时只有技能书用到了)
        [ExportToLua]
        public static string GetSkillBookShortName(SkillBookCfg cfg)
        {
            // The short name is keyed by the skill book's own config id; cfg must not be null.
            string name = QLanguage.GetLang(LangConfig.SKILLBOOK_SHORTNAME, cfg.Id);
            return name;
        }

        //通过碎片配置获取图案上显示的简短名称(技能书碎片要用到)
        public static string GetSkillBookFragmentShortName(MaterialCfg cfg)
        {
            // Para3 holds the related skill book id as text. A non-numeric or non-positive value
            // leaves the name empty instead of looking up an invalid id.
            string name = string.Empty;
            int id = 0;
            int.TryParse(cfg.Para3, out id);
            if (id > 0)
            {
                name = QLanguage.GetLang(LangConfig.SKILLBOOK_SHORTNAME, id);
            }
            return name;
        }

        public static QMaterialType GetMaterialTypeByCfgId(int configId)
        {
            // The material type sits in the thousands and ten-thousands digits: 305012 / 1000 is
            // 305, and 305 % 100 is 5. The value is cast to QMaterialType even if no member has
            // it.
            return (QMaterialType)(configId / 1000 % 100);
        }

        [ExportToLua]
        public static QConfigType GetConfigTypeByCfgId(int configId)
        {
            // Ranges are tested in this fixed order and the first match wins, so an id inside two
            // ranges takes the earlier type; an id in none of them is ILLEGAL.
            if (configId >= QConfigRange.PET_MIN && configId <= QConfigRange.PET_MAX)
            {
                return QConfigType.PET;
            }
            if (configId >= QConfigRange.SKILLBOOK_MIN && configId <= QConfigRange.SKILLBOOK_MAX)
            {
                return QConfigType.SKILLBOOK;
            }
            if (configId >= QConfigRange.GEM_MIN && configId <= QConfigRange.GEM_MAX)
            {
                return QConfigType.GEM;
            }
            if (configId >= QConfigRange.EQUIP_MIN && configId <= QConfigRange.EQUIP_MAX)
            {
                return QConfigType.EQUIPMENT;
            }
            if (configId >= QConfigRange.ATTRIBUTE_MIN && configId <= QConfigRange.ATTRIBUTE_MAX)
            {
                return QConfigType.ATTRIBUTE;
            }
            if (configId >= QConfigRange.MATERIAL_MIN && configId <= QConfigRange.MATERIAL_MAX)
            {
                return QConfigType.MATERIAL;
            }
            if (configId >= QConfigRange.PET_SPIRIT_MIN && configId <= QConfigRange.PET_SPIRIT_MAX)
            {
                return QConfigType.PET_SPIRIT;
            }
            if (configId >= QConfigRange.AUXILIARY_PET_MIN && configId <= QConfigRange.AUXILIARY_PET_MAX)
            {
                return QConfigType.AUXILIARY_PET;
            }
            if (configId >= QConfigRange.WING_MIN && configId <= QConfigRange.WING_MAX)
            {
                return QConfigType.WING;
            }
            if (configId >= QConfigRange.SIGNET_MIN && configId <= QConfigRange.SIGNET_MAX)
            {
                return QConfigType.SIGNET;
            }
            if (configId >= QConfigRange.FASHION_MIN && configId <= QConfigRange.FASHION_MAX)
            {
                return QConfigType.FASHION;
            }
            if (configId >= QConfigRange.MOUNT_MIN && configId <= QConfigRange.MOUNT_MAX)
            {
                return QConfigType.MOUNT;
            }
            if (configId >= QConfigRange.COMBAT_ITEM_MIN && configId <= QConfigRange.COMBAT_ITEM_MAX)
            {
                return QConfigType.COMBAT_ITEM;
            }

            return QConfigType.ILLEGAL;
        }

        /// <summary>
        /// Maps a shortcut type to a function id. Types 7, 9, 10, 11 and 13, and any value without
        /// a case, keep -1.
        /// </summary>
        public static int GetFunctionTypeByShortcutType(int shortcut_typ)
        {
            int function_id = -1;
            switch (shortcut_typ)
            {
                case 1:
                    function_id = 210012;
                    break;
                case 2:
                    function_id = 210013;
                    break;
                case 3:
                    function_id = 210001;
                    break;
                case 8:
                    function_id = 210004;
                    break;
                case 16:
                    function_id = 210002;
                    break;
                case 4:
                    function_id = 210018;
                    break;
                case 5:
                    function_id = 210009;
                    break;
                case 6:
                    function_id = 210011;
                    break;
                case 7:
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11:
                    break;
                case 12:
                    function_id = 210010;
                    break;
                case 13:
                    break;
                case 14:
                    function_id = 210014;
                    break;
                case 15:
                    function_id = 210020;
                    break;
            }
            return function_id;
        }

        [ExportToLua]
        public static Color GetQualityColor(int quality)
        {
            // RGB color per quality: qualities 2 to 5 share their colors with 102 to 105, 6 is
            // pure red, 7 is magenta, and any other value is white. Hex bytes divided by 255f give
            // channels between 0 and 1, and alpha stays 1.
            Color color = Color.white;
            switch (quality)
            {
                case 1:
                    color = new Color(0xB0 / 255f, 0xB0 / 255f, 0xB0 / 255f);
                    break;
                case 2:
                case 102:
                    color = new Color(0x5c / 255f, 0xa2 / 255f, 0x16 / 255f);
                    break;
                case 3:
                case 103:
                    color = new Color(0x27 / 255f, 0x9d / 255f, 0xa1 / 255f);
                    break;
                case 4:
                case 104:
                    color = new Color(0xbc / 255f, 0x37 / 255f, 0xb8 / 255f);
                    break;
                case 5:
                case 105:
                    color = new Color(0xe6 / 255f, 0x7f / 255f, 0x06 / 255f);
                    break;
                case 6:
                    color = new Color(1, 0, 0);
                    break;
                case 7:
                    color = Color.magenta;
                    break;
            }
            return color;
        }

        public static string GetQualitySixTeenColor(int quality)
        {
            // Opening markup tag per quality, with the same hex values as GetQualityColor for
            // qualities 1 to 5; the caller appends the text and the [-] closing tag. Qualities 6,
            // 7 and 102 to 105, like any other value, get [ffffff].
            string color = "[ffffff]";
            switch (quality)
            {
                case 1:
                    color = "[b0b0b0]";
                    break;
                case 2:
                    color = "[5ca216]";
                    break;
                case 3:
                    color = "[279da1]";
                    break;
                case 4:
                    color = "[bc37b8]";
                    break;
                case 5:
                    color = "[e67f06]";
                    break;
            }
            return color;
        }

        public static string GetPropName(int type)
        {
            // Localized attribute name for types 1 to 11; any other type returns an empty string.
            string desc = string.Empty;
            switch (type)
            {
                case 1:
                    desc = QLanguage.GetLangCustom("Common_Attack");
                    break;
                case 2:
                    desc = QLanguage.GetLangCustom("Common_Defence");
                    break;
                case 3:
                    desc = QLanguage.GetLangCustom("Common_Hp");
                    break;
                case 4:
                    desc = QLanguage.GetLangCustom("Common_Speed");
                    break;
                case 5:
                    desc = QLanguage.GetLangCustom("Common_MZ");
                    break;
                case 6:
                    desc = QLanguage.GetLangCustom("Common_SB");
                    break;
                case 7:
                    desc = QLanguage.GetLangCustom("Common_BJ");
                    break;
                case 8:
                    desc = QLanguage.GetLangCustom("Common_RenXing");
                    break;
                case 9:
                    desc = QLanguage.GetLangCustom("Common_GeDang");
                    break;
                case 10:
                    desc = QLanguage.GetLangCustom("Common_PoJi");
                    break;
                case 11:
                    desc = QLanguage.GetLangCustom("Common_Bi_Sha");
                    break;
            }
            return desc;
        }

        public static int GetLimitMaxLevel(QMaxLevelLimitType type)
        {
            // The enum value doubles as a MiscCfg id, and that row's Para1 text is the level cap;
            // int.Parse throws if Para1 is not a number.
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>((int)type);
            return int.Parse(cfg.Para1);
        }

        [ExportToLua]
        public static string GetMaterialIconNameByCfgId(int cfg_id)
        {
            // Returns an atlas name chosen from the material type encoded in the id. Skill books,
            // skills, equipment, gems and pet fragments have fixed atlases; every other type reads
            // its MaterialCfg icon id and is split by GetMaterialIconAtlasName's boundary, so
            // those ids must exist in MaterialCfg.
            string atlasName = null;
            QMaterialType type = GetMaterialTypeByCfgId(cfg_id);
            switch (type)
            {
                case QMaterialType.PLAYER_SKILL_BOOK:
                    atlasName = "atlas_skill_icon";
                    break;
                case QMaterialType.SKILL:
                case QMaterialType.EQUIPMENT:
                case QMaterialType.GEM:
                    atlasName = "atlas_special_material_icon";
                    break;
                case QMaterialType.PET_FRAGMENT:
                    atlasName = "atlas_pet_icon";
                    break;
                default:
                    MaterialCfg matCfg = CfgManager.GetConfigById<MaterialCfg>(cfg_id);
                    atlasName = GetMaterialIconAtlasName(matCfg.Icon);
                    break;
            }
            return atlasName;
        }

        [ExportToLua]
        public static string GetGoodsNameByCfgId(int cfg_id)
        {
            // Localized name for an id by its config type. Pets and pet spirits go through their
            // description ids, and attribute ids cover only the currencies listed below. Types
            // without a case, such as wings, mounts or fashion, and unlisted attribute ids, return
            // null.
            string goodsName = null;
            QConfigType type = GetConfigTypeByCfgId(cfg_id);
            switch (type)
            {
                case QConfigType.EQUIPMENT:
                    goodsName = QLanguage.GetLang(LangConfig.EQUIPMENT_NAME, cfg_id);
                    break;
                case QConfigType.MATERIAL:
                    goodsName = QLanguage.GetLang(LangConfig.MATERIAL_NAME, cfg_id);
                    break;
                case QConfigType.GEM:
                    goodsName = QLanguage.GetLang(LangConfig.GEM_NAME, cfg_id);
                    break;
                case QConfigType.SKILLBOOK:
                    goodsName = QLanguage.GetLang(LangConfig.SKILLBOOK_NAME, cfg_id);
                    break;
                case QConfigType.PET_SPIRIT:
                    {
                        PetSpiritCfg petSpiritCfg = CfgManager.GetConfigById<PetSpiritCfg>(cfg_id);
                        goodsName = QLanguage.GetLang(LangConfig.PETSPIRITDESC_NAME, petSpiritCfg.PetSpiritDesc);
                        break;
                    }
                case QConfigType.PET:
                    {
                        PetCfg petCfg = CfgManager.GetConfigById<PetCfg>(cfg_id);
                        goodsName = QLanguage.GetLang(LangConfig.PETDESC_NAME, petCfg.PetDescId);
                        break;
                    }
                case QConfigType.SIGNET:
                    goodsName = QLanguage.GetLang(LangConfig.SIGNETMAIN_NAME, cfg_id);
                    break;
                case QConfigType.ATTRIBUTE:
                    switch (cfg_id)
                    {
                        case (int)QAttributeType.CFG_ID_GOLD:
                            goodsName = QLanguage.GetLangCustom("Common_Gold");
                            break;
                        case (int)QAttributeType.CFG_ID_BLUE_DIAMOND:
                            goodsName = QLanguage.GetLangCustom("Common_BlueDiamond");
                            break;
                        case (int)QAttributeType.CFG_ID_RED_DIAMOND:
                            goodsName = QLanguage.GetLangCustom("Common_RedDiamond");
                            break;
                        case (int)QAttributeType.CFG_ID_HONOUR:
                            goodsName = QLanguage.GetLangCustom("Common_ARENA_POINT");
                            break;
                        case (int)QAttributeType.CFG_ID_FASHION_POINT:
                            goodsName = QLanguage.GetLangCustom("Glamour_Score");
                            break;
                        case (int)QAttributeType.CFG_ID_CROSS_PVP_POINT:
                            goodsName = QLanguage.GetLangCustom("Common_GuildFight_Point");
                            break;
                        case (int)QAttributeType.CFG_ID_PET_SOUL:
                            goodsName = QLanguage.GetLangCustom("Common_Pet_Soul");
                            break;
                    }
                    break;
            }
            return goodsName;
        }

        /// <summary>
        /// Fills newPets with one entry per new whole pet from the push, followed by one entry per
        /// fragment unit in the drop list, so a drop of 3 of the same fragment adds 3 identical
        /// entries. The list is cleared first, so it holds only this push's results; drops that are
        /// not pet-fragment materials are skipped.
        /// </summary>
        public static void GetNewPetsAndFragsFromChange(PlayerChangePush push, ref List<OpenEggDropItem> newPets)
        {
            newPets.Clear();
            for (int i = 0; i < push.change.new_pet.Count; ++i)
            {
                OpenEggDropItem item = new OpenEggDropItem();
                item.pet = push.change.new_pet[i];
                item.isFrag = false;
                newPets.Add(item);
            }
            List<QDropParam> list = QYGameDataManager.Instance.GetDropList(push.change);
            foreach (QDropParam param in list)
            {
                QConfigType configType = QCommon.GetConfigTypeByCfgId(param.ConfigId);
                if (configType == QConfigType.MATERIAL)
                {
                    QMaterialType matType = QCommon.GetMaterialTypeByCfgId(param.ConfigId);
                    if (matType == QMaterialType.PET_FRAGMENT)
                    {
                        for (int i = 0; i < param.Count; ++i)
                        {
                            OpenEggDropItem item = new OpenEggDropItem();
                            item.frag = param.ConfigId;
                            item.isFrag = true;
                            newPets.Add(item);
                        }
                    }
                }
            }
        }

        // 创建UI：金币不足提示
        public static QUIManager.UI_Instance CreateBuyGoldTipsUI(string content, string spriteName, int nFlyType = (int)TipsType.FLY, float delay = 0)
        {
            // While loading, no tip is created and null is returned, so callers must accept a null
            // instance. Otherwise the buy-gold tip prefab is created and its controller shows the
            // message; nFlyType defaults to FLY, which is 3.
            QUIManager.UI_Instance ui_instance = null;
            if (QYGlobalData.Instance.IsInLoading)
            {
                return ui_instance;
            }
            ui_instance = QUIManager.Instance.CreateUI("UI_CommonBuyGoldTips");
            QCommonTipsBuyGoldController ctrl = ui_instance.objRoot.GetComponent<QCommonTipsBuyGoldController>();
            ctrl.ShowMessage(content, nFlyType, delay, spriteName);
            return ui_instance;
        }

        // 创建UI：温馨提示
        [ExportToLua]
        public static QUIManager.UI_Instance CreateAutoTips(string content, int type = (int)TipsType.FLY, int nFlyType = 1, float delay = 0)
        {
            // FLY uses the flying tip prefab and passes nFlyType and delay to its controller. Any
            // other type uses the static tip prefab: COMMON and its aliases, all equal to 1, set
            // one background and height, SINGAL_LINE another, and values such as PET_SPIRIT keep
            // the prefab's background. While loading, null is returned and nothing is created.
            QUIManager.UI_Instance ui_instance = null;
            if (QYGlobalData.Instance.IsInLoading)
            {
                return ui_instance;
            }
            if (type == (int)TipsType.FLY)
            {
                ui_instance = QUIManager.Instance.CreateUI("UI_CommonTipsAutoFly");
                QCommonTipsAutoFlyController ctrl = ui_instance.objRoot.GetComponent<QCommonTipsAutoFlyController>();
                ctrl.ShowMessage(content, nFlyType, delay);
            }
            else
            {
                ui_instance = QUIManager.Instance.CreateUI("UI_CommonTipsAuto");
                // The static tip prefab must contain Root, Root/Panel/Bg and Root/Panel/Content,
                // since these lookups are not null-checked.
                Transform trans = ui_instance.objRoot.transform.Find("Root");
                UISprite sprBg = trans.Find("Panel/Bg").GetComponent<UISprite>();
                UILabel lblContent = trans.Find("Panel/Content").GetComponent<UILabel>();
                switch (type)
                {
                    case (int)TipsType.COMMON: 
                        sprBg.spriteName = "bg_08";
                        sprBg.height = 140;
                        break;
                    case (int)TipsType.SINGAL_LINE:
                        sprBg.spriteName = "tips_bg";
                        sprBg.height = 55;
                        break;
                }
                lblContent.text = content;
            }
            return ui_instance;
        }

        // 金钥匙、金币不足时 充值提示
        [ExportToLua]
        public static void CreateQuickRechargeUI(string txt = "")
        {
            // An empty or null text falls back to the localized purchase confirmation.
            if (string.IsNullOrEmpty(txt))
            {
                txt = QLanguage.GetLangCustom("Common_Confirm_To_Purchase");
            }
            List<string> listLabel = new List<string> { 
                                        QLanguage.GetLangCustom("Common_Cancel"), 
                                        QLanguage.GetLangCustom("Common_OK") };
            // Callbacks line up with labels by index: Cancel has no callback and OK opens
            // recharge.
            List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback> { null, OpenRechargeUi };
            CreateCommonPopup(txt, listLabel, listCallback, 0);
        }

        [ExportToLua]
        public static void OpenRechargeUi()
        {
            // A new RechargeCfg with default field values is handed to the SDK manager's Recharge
            // call.
            RechargeCfg cfg = new RechargeCfg();
            SDKManager.Instance.Recharge(cfg);
        }

        // 不提示提示框
        public static bool IsCreateCommonTipsWithCheckBox(string localKey)
        {
            // A stored value above 0 under localKey suppresses the tip; a missing key reads as 0,
            // so the tip shows by default.
            int isNotTips = QYSerializeData.GetInt(localKey, 0);
            if (isNotTips > 0)
            {
                return false;
            }
            return true;
        }


        public static void CreateCommonTipsWithCheckBox(string content, List<QCommonTipsCheckBoxUIController.Callback> listCallback, string localKey)
        {
            // Content, button callbacks and the storage key go to the checkbox tip's controller
            // under fixed dictionary keys; if the prefab lacks that controller, the UI is still
            // created but receives no parameters.
            Dictionary<string, object> param = new Dictionary<string, object>()
            {
                {"content", content},
                {"btn_callback", listCallback},
                {"localKey",localKey },
            };
            QUIManager.UI_Instance ui_instance = QUIManager.Instance.CreateUI("UI_CommonTipsCheckBox");
            QCommonTipsCheckBoxUIController ctrl = ui_instance.objRoot.GetComponent<QCommonTipsCheckBoxUIController>();
            if (ctrl != null)
            {
                ctrl.SetParam(param);
            }
        }

        public static void ShowCostRemind(int cost, QCommonPopupUIController.Callback callback, int costType = Protocol.QuicklyBuyType_RED_DIAMOND)
        {
            // Only red diamond costs can trigger the reminder, and only when the red balance alone
            // is below the cost and the per-player setting read by ShowToggleInCommonPopupUI is
            // still unset. With red 5, a cost of 10 and the setting at 0, the popup appears; with
            // red 20 the callback runs at once. Any other cost type calls the callback directly.
            bool showInCommonPopup = false;
            if (costType == Protocol.QuicklyBuyType_RED_DIAMOND)
            {
                showInCommonPopup = QYPlayerInfoData.Instance.RedDiamond < cost && ShowToggleInCommonPopupUI();
            }
            if (showInCommonPopup)
            {
                string content = QLanguage.GetLangCustom("RedDiamond_Lack");
                List<string> listLabel = new List<string>
                {
                    QLanguage.GetLangCustom("Common_Cancel"),
                    QLanguage.GetLangCustom("Common_OK")
                };
                List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback>
                {
                    null, 
                    callback
                };
                // The last argument turns on the popup's toggle; Cancel does nothing and OK runs
                // callback.
                CreateCommonPopup(content, listLabel, listCallback, 0, null, null, true);
            }
            else
            {
                callback();
            }
        }

        // 提示框
        public static void CreateCommonPopup(string content, List<string> listLabel, List<QCommonPopupUIController.Callback> listCallback,
            int overtime = 0, QCommonPopupUIController.Callback overtime_callback = null, Dictionary<string, object> param = null, bool isShowToggle = false)
        {
            // 参数
            Dictionary<string, object> dic = new Dictionary<string, object>()
            {
                {"content", content},
                {"btn_label", listLabel},
                {"btn_callback", listCallback},
                {"overtime", overtime},
                { "overtime_callback",overtime_callback},
                {"show_toggle",isShowToggle}
            };
            // Extra parameters are merged only under keys the standard set does not use, so they
            // cannot override content, labels, callbacks, overtime or the toggle.
            if (param != null)
            {
                foreach (var kv in param)
                {
                    if (!dic.ContainsKey(kv.Key))
                        dic.Add(kv.Key, kv.Value);
                }
            }
            // 添加组件
            QUIManager.UI_Instance ui_instance = QUIManager.Instance.CreateUI("UI_CommonPopup");
            // Without a QCommonPopupUIController the popup is created but receives no parameters.
            QCommonPopupUIController ctrl = ui_instance.objRoot.GetComponent<QCommonPopupUIController>();
            if (ctrl != null)
            {
                ctrl.SetParam(dic);
            }
        }
        /// <summary>
        /// 设置按钮启用（颜色、grid）
        /// </summary>
        [ExportToLua]
        public static void SetBtnEnabled(Transform btn, bool enabled)
        {
            // Disabling tints the root sprite and each direct child's sprite black, turns off the
            // BoxCollider so the button stops receiving clicks, and greys the child named Label;
            // enabling reverses each step. Grandchildren are not tinted, and a Label child must
            // carry a UILabel.
            UISprite sprite_temp = btn.GetComponent<UISprite>();
            if (sprite_temp != null)
            {
                sprite_temp.color = enabled ? Color.white : Color.black;
            }
            BoxCollider box_collider = btn.GetComponent<BoxCollider>();
            if (box_collider != null)
            {
                box_collider.enabled = enabled;
            }
            for (int i = 0; i < btn.childCount; i++)
            {
                sprite_temp = btn.GetChild(i).GetComponent<UISprite>();
                if (sprite_temp != null)
                {
                    sprite_temp.color = enabled ? Color.white : Color.black;
                }
            }
			Transform label_temp = btn.Find("Label");
            if(label_temp != null)
			{
				UILabel label_lable = label_temp.GetComponent<UILabel>();
				label_lable.SetGrey(!enabled);
			}
        }

        /// <summary>
        /// 设置按钮置灰（颜色、文字灰暗）
        /// </summary>
        [ExportToLua]
        public static void SetBtnGrey(Transform btn, bool setGrey = true)
        {
            // Same tinting and label greying as SetBtnEnabled, but the collider is left as it is,
            // so a greyed button still receives clicks.
            UISprite sprite_temp = btn.GetComponent<UISprite>();
            if (sprite_temp != null)
            {
                sprite_temp.color = setGrey ? Color.black : Color.white;
            }

            for (int i = 0; i < btn.childCount; i++)
            {
                sprite_temp = btn.GetChild(i).GetComponent<UISprite>();
                if (sprite_temp != null)
                {
                    sprite_temp.color = setGrey ? Color.black : Color.white;
                }
            }

            Transform label_temp = btn.Find("Label");
            if (label_temp != null)
            {
                UILabel label_lable = label_temp.GetComponent<UILabel>();
                label_lable.SetGrey(setGrey);
            }
        }

        public static NpcInfoStruct GetNpcInfo(int mapId, int pointId)
        {
            // The location id combines map and point as mapId * 10000 + pointId, so map 12 and
            // point 5 give 120005; pointId must stay below 10000 for ids to stay distinct. Map and
            // point are recorded even when the lookup fails.
            NpcInfoStruct info = new NpcInfoStruct();

            //读取NpcLocationCfg -> 得到NpcId -> 将NpcId转换成Id
            int id = mapId * 10000 + pointId;
            info.MapId = mapId;
            info.PointId = pointId;

            // A missing location row is handled here: NpcId becomes -1 and a warning is logged, so
            // callers test NpcId against -1.
            NpcLocationCfg npcLocationCfg = CfgManager.GetConfigById<NpcLocationCfg>(id, true);
            if (npcLocationCfg == null)
            {
                info.NpcId = -1;
                Debug.Log(" Warning : NpcLocationCfg = null, id = " + id + " can't find");
            }
            else
            {
                info.NpcId = npcLocationCfg.NpcId;
            }

            return info;
        }

        /// <summary>
        /// Scans the map's people list for the first entry whose NpcOrMonsterId matches and returns
        /// its LocationId; an unknown map or NPC falls back to Protocol.RESPAWN_CLOSEST.
        /// </summary>
        public static int GetRespawnInNpcLocation(int mapId, int npcId)
        {
            List<MapPeopleStruct> mapPeoples;
            NpcLocationCfg.DicMapNpc.TryGetValue(mapId, out mapPeoples);
            if (mapPeoples != null)
            {
                for (int i = 0; i < mapPeoples.Count; ++i)
                {
                    if (npcId == mapPeoples[i].NpcOrMonsterId)
                        return mapPeoples[i].LocationId;
                }
            }
            return Protocol.RESPAWN_CLOSEST;
        }

        public static void CreateCommonSendFlower(int playerId, string playerName)
        {
            // The receiver is stored on QFlowerData before the gift UI is created, so the values
            // are already in place when the UI starts.
            QFlowerData.Instance.accpetFlowerPlayerId = playerId;
            QFlowerData.Instance.accpetPlayerName = playerName;
            QUIManager.Instance.CreateUI("UI_FlowerGift");
        }

        public static void AddColliderToActor(Transform trans, float w, float h)
        {
            // An existing BoxCollider is left untouched. A new one is raised by half its height so
            // its base sits at the transform's origin: w 1 and h 2 give center (0, 1, 0) and size
            // (1, 2, 1).
            if (trans.gameObject.GetComponent<BoxCollider>() == null)
            {
                BoxCollider boxCollider = trans.gameObject.AddComponent<BoxCollider>();
                boxCollider.center = new Vector3(0, h / 2, 0);
                boxCollider.size = new Vector3(w, h, w);
            }
        }

        /// <summary>
        /// Sets renderQueue on the transform's mesh material, and on its particle renderer's
        /// material when emission is on, then recurses into every child depth first. Reading
        /// renderer.material gives each renderer its own material instance, so the shared material
        /// asset is not changed.
        /// </summary>
        [ExportToLua]
        public static void ChangeParticleRenderQueue(Transform trans, int renderQueue = 3000)
        {
            // 判断是否有需要播放特效
            MeshRenderer mesh_render = trans.GetComponent<MeshRenderer>();
            if (mesh_render != null)
            {
                mesh_render.material.renderQueue = renderQueue;
            }

            ParticleSystem particle_system = trans.GetComponent<ParticleSystem>();
            if (particle_system != null && particle_system.enableEmission)
            {
                particle_system.renderer.material.renderQueue = renderQueue;
            }

            // 遍历子节点
            if (trans.childCount > 0)
            {
                for (int i = 0; i < trans.childCount; i++)
                {
                    Transform child = trans.GetChild(i);
                    ChangeParticleRenderQueue(child, renderQueue);
                }
            }
        }

        public static void SetMainCamera(Camera camera)
        {
            // Copies only position, rotation and field of view from camera onto Camera.main;
            // clipping planes and other settings stay. Camera.main must exist.
            Camera.main.transform.position = camera.transform.position;
            Camera.main.transform.rotation = camera.transform.rotation;
            Camera.main.fieldOfView = camera.fieldOfView;
        }

        public static void ChangeActorMaterial(QActorController actor, string material_name)
        {
            // material_name is a semicolon-separated list of Resources paths, one material per
            // slot; a path that does not load leaves null in its slot. The same array is assigned
            // through sharedMaterials to the first SkinnedMeshRenderer found under the actor and
            // to both weapon renderers.
            string[] split_str = material_name.Split(new char[] { ';' });
            Material[] materials = new Material[split_str.Length];
            for (int i = 0; i < materials.Length; i++)
            {
                Material material = Resources.Load<Material>(split_str[i]);
                materials[i] = material;
            }

            Transform actor_transform = actor.transform;
            //人物
            Renderer render_skinned_mesh = actor_transform.GetComponentInChildren<SkinnedMeshRenderer>();
            if (render_skinned_mesh != null)
            {
                render_skinned_mesh.sharedMaterials = materials;
            }

            // 武器
            Renderer renderWeapon = QCommon.GetWeaponRenderer(actor, true);
            if (renderWeapon != null)
            {
                renderWeapon.sharedMaterials = materials;
            }

            renderWeapon = QCommon.GetWeaponRenderer(actor, false);
            if (renderWeapon != null)
            {
                renderWeapon.sharedMaterials = materials;
            }
        }

        /// <summary>
        /// is_left picks Weapon1, otherwise Weapon2. A MeshRenderer on the weapon itself is
        /// preferred, then one in its children; the result is null when the actor has no actorBase,
        /// weapon or renderer.
        /// </summary>
        public static Renderer GetWeaponRenderer(QActorController actor, bool is_left)
        {
            Renderer renderer_weapon = null;
            if (actor.actorBase != null)
            {
                Transform transform_weapon = is_left ? actor.actorBase.Weapon1 : actor.actorBase.Weapon2;
                if (transform_weapon != null)
                {
                    renderer_weapon = transform_weapon.GetComponent<MeshRenderer>();
                    if (renderer_weapon == null)
                    {
                        renderer_weapon = transform_weapon.GetComponentInChildren<MeshRenderer>();
                    }
                }
            }
            return renderer_weapon;
        }

        /// <summary>
        /// Ids strictly above the boundary use the second atlas; an id equal to the boundary stays
        /// in the first.
        /// </summary>
        public static string GetSkillIconAtalsName(int skillIconId)
        {
            return skillIconId > QIconId.SKILL_ICN_RES1_BOUNDARY ? "atlas_skill_icon2" : "atlas_skill_icon";
        }

        /// <summary>
        /// Same split as GetSkillIconAtalsName, using the material icon boundary.
        /// </summary>
        public static string GetMaterialIconAtlasName(int materialIconId)
        {
            return materialIconId > QIconId.MATERIAL_ICN_RES1_BOUNDARY ? "atlas_material_icon2" : "atlas_material_icon";
        }

        public static string GetAttributeIcon(int type)
        {
            // Attribute icons use the same icon prefix as SetIconSprite, so type 3 gives icon3.
            return "icon" + type;
        }

        // 获取货币类型的名称
        public static string GetCostTextByType(int costType)
        {
            // Maps the blue, red, pet soul and gold cost types to language keys; other types, such
            // as essence or BLUE_DIAMOND_NOT_LIMIT, have no key of their own here.
            string strCost = string.Empty;
            switch (costType)
            {
                case Protocol.QuicklyBuyType_BLUE_DIAMOND:
                    strCost = "Common_Blue_Diamond"; break;
                case Protocol.QuicklyBuyType_RED_DIAMOND:
                    strCost = "Common_Red_Diamond"; break;
                case Protocol.QuicklyBuyType_PET_SOUL:
                    strCost = "Common_Pet_Soul"; break;
                case Protocol.QuicklyBuyType_GOLD:
                    strCost = "Common_Gold"; break;
            }
            return QLanguage.GetLangCustom(strCost);
        }

        [ExportToLua]
        public static int GetProfessionIndexById(int professionId)
        {
            // Profession ids 1 to 4 map to indexes 0 to 3, and 11 to 14 to indexes 4 to 7. The
            // dictionary is rebuilt on each call, and any other id throws KeyNotFoundException.
            Dictionary<int, int> dicIndx = new Dictionary<int, int>()
            {
                {1,0},
                {2,1},
                {3,2},
                {4,3},
                {11,4},
                {12,5},
                {13,6},
                {14,7}
            };
            return dicIndx[professionId];
        }


        [ExportToLua]
        public static Vector3[] GetAlignCenterPos_Horizontal(Vector3 centerPos, int count, int width, int widthOffset = 0)
        {
            // Count 0 returns null rather than an empty array. Neighbours are width + widthOffset
            // apart; widthBy2 and widthOffsetBy2 hold the full values, and halves are taken only
            // to place the middle pair of an even count.
            if (count == 0) return null;

            bool isDivisible = 0 == (count % 2);
            float widthOffsetBy2 = widthOffset;
            float widthBy2 = width;
            Vector3 pos = centerPos;
            Vector3[] vec = new Vector3[count];
            // centerIdx is the exact middle for an odd count and the left slot of the middle pair
            // for an even count: both 3 and 4 give 1.
            int centerIdx = isDivisible ? (count / 2) - 1 : (count - 1) / 2;
            // Example with center x 0, count 4, width 100 and widthOffset 20: slots 1 and 2 sit at
            // -60 and 60, then the loop puts slot 0 at -60 - 120 = -180 and slot 3 at 60 + 120 =
            // 180. With count 3 the middle slot stays at 0 and the others go to -120 and 120.
            if (isDivisible)
            {
                vec[centerIdx] = new Vector3(pos.x - ((widthBy2 / 2) + (widthOffsetBy2 / 2)), pos.y, pos.z);
                vec[centerIdx + 1] = new Vector3(pos.x + ((widthBy2 / 2) + (widthOffsetBy2 / 2)), pos.y, pos.z);
            }
            else
            {
                vec[centerIdx] = new Vector3(pos.x, pos.y, pos.z);
            }

            // The loop fills the outer slots from the middle ones; for the middle slots it copies
            // them onto themselves, so they keep the values set above.
            for (int i = 0; i < count; i++)
            {
                if (isDivisible)
                {
                    if (i < centerIdx)
                    {
                        vec[i] = new Vector3(vec[centerIdx].x - (centerIdx - i) * (widthBy2 + widthOffsetBy2), pos.y, pos.z);
                    }
                    else if (i == centerIdx + 1)
                    {
                        vec[i] = vec[centerIdx + 1];
                    }
                    else if (i > centerIdx + 1)
                    {
                        vec[i] = new Vector3(vec[centerIdx + 1].x + (i - (centerIdx + 1)) * (widthBy2 + widthOffsetBy2), pos.y, pos.z);
                    }
                    else
                    {
                        vec[i] = vec[centerIdx];
                    }
                }
                else
                {
                    if (i < centerIdx)
                    {
                        vec[i] = new Vector3(vec[centerIdx].x - (centerIdx - i) * (widthBy2 + widthOffsetBy2), pos.y, pos.z);
                    }
                    else if (i > centerIdx)
                    {
                        vec[i] = new Vector3(vec[centerIdx].x + (i - centerIdx) * (widthBy2 + widthOffsetBy2), pos.y, pos.z);
                    }
                    else
                    {
                        vec[i] = vec[centerIdx];
                    }
                }
            }

            return vec;
        }
        /// <summary>
        /// Vertical counterpart of GetAlignCenterPos_Horizontal with the same spacing rules, except
        /// that index 0 is at the top and later slots get smaller y. Count 2, height 50 and
        /// heightOffset 10 around y 0 give 30 and -30. Every slot keeps centerPos.x.
        /// </summary>
        [ExportToLua]
        public static Vector3[] GetAlignCenterPos_Vertical(Vector3 centerPos, int count, int height, int heightOffset)
        {
            if (count == 0) return null;

            bool isDivisible = 0 == (count % 2);
            float widthOffsetBy2 = heightOffset;
            float widthBy2 = height;
            Vector3 pos = centerPos;
            Vector3[] vec = new Vector3[count];
            int centerIdx = isDivisible ? (count / 2) - 1 : (count - 1) / 2;
            if (isDivisible)
            {
                vec[centerIdx] = new Vector3(pos.x, pos.y + ((widthBy2 / 2) + (widthOffsetBy2 / 2)), pos.z);
                vec[centerIdx + 1] = new Vector3(pos.x, pos.y - ((widthBy2 / 2) + (widthOffsetBy2 / 2)), pos.z);
            }
            else
            {
                vec[centerIdx] = new Vector3(pos.x, pos.y, pos.z);
            }

            for (int i = 0; i < count; i++)
            {
                if (isDivisible)
                {
                    if (i < centerIdx)
                    {
                        vec[i] = new Vector3(pos.x, vec[centerIdx].y + (centerIdx - i) * (widthBy2 + widthOffsetBy2), pos.z);
                    }
                    else if (i == centerIdx + 1)
                    {
                        vec[i] = vec[centerIdx + 1];
                    }
                    else if (i > centerIdx + 1)
                    {
                        vec[i] = new Vector3(pos.x, vec[centerIdx + 1].y - (i - (centerIdx + 1)) * (widthBy2 + widthOffsetBy2), pos.z);
                    }
                    else
                    {
                        vec[i] = vec[centerIdx];
                    }
                }
                else
                {
                    if (i < centerIdx)
                    {
                        vec[i] = new Vector3(pos.x, vec[centerIdx].y + (centerIdx - i) * (widthBy2 + widthOffsetBy2), pos.z);
                    }
                    else if (i > centerIdx)
                    {
                        vec[i] = new Vector3(pos.x, vec[centerIdx].y - (i - centerIdx) * (widthBy2 + widthOffsetBy2), pos.z);
                    }
                    else
                    {
                        vec[i] = vec[centerIdx];
                    }
                }
            }

            return vec;
        }

        /// <summary>
        /// 通过ShortcutCfg跳转
        /// </summary>
        /// <param name="shortcut_cfg_id">Shortcut cfg identifier.</param>
        /// <param name="default_type">章节或守护者(无，可能为其他ui)</param>
        [ExportToLua]
        public static void QuickJump(int shortcut_cfg_id, bool default_type = true)
        {
            // Stores the shortcut's Type and Para on QYGlobalData before dispatching, and some
            // branches read ShortcutValue back from there. Each Type opens a UI, a function or a
            // scene; types without a case, such as 7 or 23, do nothing beyond storing the values.
            ShortcutCfg cfg = CfgManager.GetConfigById<ShortcutCfg>(shortcut_cfg_id);
            QYGlobalData.Instance.ShortcutType = cfg.Type;
            QYGlobalData.Instance.ShortcutValue = cfg.Para;
            switch (cfg.Type)
            {
                case 1:
                    QSelectLevelData.Instance.SetInitLevel(QYGlobalData.Instance.ShortcutValue);
                    QGameModeManager.Instance.OpenUI(FunctionId.CHAPTER);
                    break;
                // Types 2 and 44 share one branch: 44 selects daemon difficulty and 2 normal. With
                // default_type the guardian function opens through the game mode manager;
                // otherwise the shortcut's Para becomes the selected map guardian id and the
                // guardian UI is created directly.
                case 2:
                case 44:
                    if (cfg.Type == 44)
                    {
                        QGuardianData.Instance.difficultyMode = GuardianDifficulty.DAEMON_MODE;
                    }
                    else
                    {
                        QGuardianData.Instance.difficultyMode = GuardianDifficulty.NORMAL_MODE;
                    }

                    if (default_type)
                    {
                        QGameModeManager.Instance.OpenUI(FunctionId.GUARDIAN);
                    }
                    else
                    {
                        QGuardianData.Instance.SelectedMapGuardianCfgId = QYGlobalData.Instance.ShortcutValue;
                        QUIManager.Instance.CreateUI("UI_Guardian");
                    }
                    break;
                case 3:
                    OpenFunctionUi((int)FunctionId.BAG);
                    break;
                case 4:
                    OpenSceneTotem();
                    break;
                case 5:
                    OpenFunctionUi((int)FunctionId.FRIEND);
                    break;
                case 6:
                    OpenFunctionUi((int)FunctionId.EMAIL);
                    break;
                case 7:
                    break;
                case 8:
                    OpenFunctionUi(210004);
                    break;
                case 9:
                    OpenFunctionUi(210041);
                    break;
                case 10:
                    QEventCenter.Instance.SendEvent(QEventType.OPEN_RANDOM_PLAYER_INFO, null);
                    break;
                case 11:
                    QUIManager.Instance.CreateUI("UI_PlayerInfo");
                    break;
                case 12:
                    OpenUiPetInfo();
                    break;
                case 13:
                    OpenFunctionUi((int)FunctionId.LIFE_SKILL_NEW);
                    break;
                case 14:
                    QGameModeManager.Instance.OpenUI(FunctionId.LUCKY_TRIP);
                    break;
                case 15:
                    OpenFunctionUi((int)FunctionId.ACHIEVEMENT);
                    break;
                case 16:
                    OpenFunctionUi(210002);
                    break;
                case 17:
                    OpenFunctionUi(210016);
                    break;
                case 19:
                case 20:
                    QUIManager.Instance.CreateUI("UI_GuildMainNew");
                    break;
                case 21:
                    {
                        OpenFunctionUi((int)FunctionId.RELIC);
                        break;
                    }
                case 18:
                    {
                        // Para % 100 picks the trade page, so 1203 gives page 3; remainders
                        // outside 1 to 4 keep page 1. The trade UI is created before the event is
                        // sent, so the page request goes out after the UI exists.
                        int pageIndex = 1;
                        if (cfg.Para % 100 == 1)
                        {
                            pageIndex = 1;
                        }
                        else if (cfg.Para % 100 == 2)
                        {
                            pageIndex = 2;
                        }
                        else if (cfg.Para % 100 == 3)
                        {
                            pageIndex = 3;
                        }
                        else if (cfg.Para % 100 == 4)
                        {
                            pageIndex = 4;
                        }
                        QUIManager.Instance.CreateUI("UI_Trade");
					    QEventCenter.Instance.SendEvent(QEventType.OPEN_RACE_TRADING_DETAIL, pageIndex); 
                    }

                    break;

                case 22:
                    QGameModeManager.Instance.OpenUI(FunctionId.WORLD_BOSS, 1);
                    break;
                case 24:
                    {
                        QGameModeManager.Instance.OpenUI(FunctionId.ACTIVITY_SUMMARY);
                        break;
                    }
                case 25:
                    // 打开拍卖行
                    OpenFunctionUi((int)FunctionId.AUCTION);
                    break;
                case 27:
                    QGameModeManager.Instance.OpenUI(FunctionId.PVP);
                    break;
                case 28:
                    QGameModeManager.Instance.OpenUI(FunctionId.TOTEM);
                    break;
                case 29:
                    OpenFunctionUi((int)FunctionId.SHOP_SECRET);
                    break;
                case 30:
                    QGameModeManager.Instance.OpenUI(FunctionId.REFRESH_MONSTER);
                    break;
                case 31:
                    {
                        QUIManager.Instance.CreateUI("UI_SkillEquip");
                        QUIManager.Instance.CreateUI("UI_SkillUpgrade");
                        break;
                    }
                case 32:
                    {
                        QUIManager.Instance.CreateUI("UI_GOLD");
                        break;
                    }
                case 34:
                    OpenFunctionUi((int)FunctionId.SHOP_MYSTERIOUS);
                    break;
                case 33:
                    {
                        QEquipmentData.Instance.OpenEquipmentOperationUI(QEquipmentOperationType.REFINE);
                        break;
                    }
                case 35:
                    {
                        OpenRechargeUi();
                        break;
                    }
                case 36:
                    {
                        OpenFunctionUi(210047);
                        break;
                    }
                case 37:
                    {
                        OpenFunctionUi(210038);
                        break;
                    }
                case 38:
                    {
                        // Types 38 and 39 open the same activity UI and differ only in the
                        // function id given to its controller.
                        QUIManager.UI_Instance ui_instance = QUIManager.Instance.CreateUI("UI_Activity");
                        QActivityUIController ctrl = ui_instance.objRoot.GetComponent<QActivityUIController>();
                        ctrl.SetParam((int)FunctionId.ACTIVITY_SIGN_IN);
                        break;
                    }
                case 39:
                    {
                        QUIManager.UI_Instance ui_instance = QUIManager.Instance.CreateUI("UI_Activity");
                        QActivityUIController ctrl = ui_instance.objRoot.GetComponent<QActivityUIController>();
                        ctrl.SetParam((int)FunctionId.ACTIVITY_FIRST_SIGN_IN);
                        break;
                    }
                case 40:
                    {
                        // A forbidden ladder arena shows the forbidden tip; otherwise the UI opens
                        // and is set to tab 1 when its instance and root exist.
                        if (!QGameModeManager.Instance.IsForbidden((int)FunctionId.LADDER_ARENA))
                        {
                            QUIManager.UI_Instance ui_instance = QUIManager.Instance.CreateUI("UI_PVPLadderArena");
                            if (ui_instance != null && ui_instance.objRoot != null)
                            {
                                QPVPLadderArenaUIController ctrl = ui_instance.objRoot.GetComponent<QPVPLadderArenaUIController>();
                                ctrl.arangeTabID = 1;
                            }
                        }
                        else
                        {
                            QGameModeManager.Instance.ShowForbiddenTips();
                        }

                        break;
                    }
                case 41:
                    {
                        OpenFunctionUi((int)FunctionId.FUNCTION_COND_ANSWER);
                        break;
                    }
                case 42:
                    {
                        // This MiscCfg row's Para1 is parsed as the level passed to the unlock
                        // check; without the row nothing opens and no tip appears.
                        MiscCfg unlockCfg = CfgManager.GetConfigById<MiscCfg>(640006);
                        if (unlockCfg != null)
                        {
                            bool isUnlock = QTaskDataNew.IsFunctionUnlock((int)FunctionId.ANSWER_QUESTION, int.Parse(unlockCfg.Para1), 0, QTaskDataNew.UnlockType.OnlyPlayerLv);
                            if (isUnlock)
                            {
                                QUIManager.Instance.CreateUI("UI_AnswerQuestion");
                            }
                            else
                            {
                                string str = QLanguage.GetLangCustom("NO_Open");
                                QCommon.CreateAutoTips(str, (int)QCommon.TipsType.FLY, 1, 0);
                            }
                        }
                        break;
                    }
                case 43:
                    {
                        OpenFunctionUi((int)FunctionId.FUNCTION_SHOP_ASK_QUESTION);
                        break;
                    }
                case 45:
                    {
                        OpenFunctionUi((int)FunctionId.FUNCTION_CLAIM_VIP_LIBAO);
                        break;
                    }
            }
        }

        public static void OpenUiQuickMatchTeam()
        {
            QUIManager.Instance.CreateUI("UI_QuickMatchTeam");
        }

        public static void OpenSceneTotem()
        {
            // The NPC conversation flag is cleared before the scene change.
            QYGlobalData.Instance.IsTalkingToNpc = false;
            QSceneManager.Instance.ChangeScene((int)EScene.Totem, 0);
        }

        public static void OpenUiPlayerInfo()
        {
            // Does nothing while in exploring mode.
            if (!QGameModeManager.Instance.IsInExploringMode)
                QUIManager.Instance.CreateUI("UI_PlayerInfo");
        }

        [ExportToLua]
        public static void OpenFunctionUi(int enumfunctionId)
        {
            int functionId = enumfunctionId;
            QTaskFunctionData.Instance.FunctionMethodById(functionId);
        }

        public static void OpenUiPetInfo()
        {
            // A locked pet function shows the not-open tip with the function's name in %1 and
            // returns; only an unlocked one creates the pet info UI.
            int functionId = (int)FunctionId.PET;
            bool isFunctionUnlock = QTaskDataNew.IsFunctionUnlock(functionId, 0, 0, QTaskDataNew.UnlockType.OnlyId);
            if (!isFunctionUnlock)
            {
                QTaskFunctionData.FunctionData functionData = QTaskFunctionData.Instance.GetFunctionDataById(functionId);
                string str = QLanguage.GetLangCustom("NO_Open");
                str = str.Replace("%1", functionData.Name);
                QCommon.CreateAutoTips(str, (int)QCommon.TipsType.FLY, 1, 0);
                return;
            }
            QUIManager.Instance.CreateUI("UI_PetInfo");
        }

        /// <summary>
        /// Clones template num times under the grid. Each clone is activated, so an inactive
        /// template still yields visible items, named Item_0, Item_1 and so on, and given the same
        /// click callback. The names let GetIntFromStringEnding recover the index, so Item_3 gives
        /// 3. repositionNow is set once after all clones are added.
        /// </summary>
        public static void CreateListChildren(UIGrid grid, Transform template, int num, UIEventListener.VoidDelegate callback, out List<Transform> list)
        {
            list = new List<Transform>();
            for (int i = 0; i < num; i++)
            {
                Transform item = ((GameObject)GameObject.Instantiate(template.gameObject)).transform;
                item.gameObject.SetActive(true);
                item.name = "Item_" + i;
                item.parent = grid.transform;
                item.LocalNormalize();
                UIEventListener.Get(item.gameObject).onClick = callback;
                list.Add(item);
            }
            grid.repositionNow = true;
        }

        /// <summary>
        /// Destroys the objects in each inner list, then clears the inner lists and finally the
        /// outer one.
        /// </summary>
        public static void ClearTransList(List<List<Transform>> list)
        {
            foreach (List<Transform> one in list)
            {
                ClearTransList(one);
            }
            list.Clear();
        }


        /// <summary>
        /// Null entries are skipped. Destroy takes effect later in the frame, so the objects can
        /// still be found until then, while the list itself is emptied at once.
        /// </summary>
        public static void ClearTransList(List<Transform> list)
        {
            foreach (Transform one in list)
            {
                if (one != null)
                    UnityEngine.Object.Destroy(one.gameObject);
            }
            list.Clear();
        }

        public static void CreateBuyChapterBattleCount(LevelDto levelDto)
        {
            // Keeps the level for the OK and Do callbacks, then fills the price popup. The limit
            // comes from VipCfg row VipLevel + 1, price and amount from QuickBuyCfg row buy_count
            // + 1, the next purchase; levels with IsHard of 1 or more use the hard fields. With
            // buy_count 2 and a limit of 5, row 3 is priced and %4 shows 3 left.
            m_levelDto = levelDto;
            // 购买次数增加
            string content = QLanguage.GetLangCustom("BUY_BATTLECOUNT_DESC");
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);
            ChapterLevelCfg chapterLevelCfg = CfgManager.GetConfigById<ChapterLevelCfg>(levelDto.cfg_id);
            int buyLimit = vipCfg.NormalLevelBuyLimit;
            if (chapterLevelCfg.IsHard >= 1)
            {
                buyLimit = vipCfg.HardLevelBuyLimit;
            }

            QuickBuyCfg quickBuyCfg = CfgManager.GetConfigById<QuickBuyCfg>(levelDto.buy_count + 1);
            int price = quickBuyCfg.NormalLevelPrice;
            int num = quickBuyCfg.NormalLevelNum;
            if (chapterLevelCfg.IsHard >= 1)
            {
                price = quickBuyCfg.HardLevelPrice;
                num = quickBuyCfg.HardLevelNum;
            }

            content = content.Replace("%1", price.ToString());
            content = content.Replace("%2", buyLimit.ToString());
            content = content.Replace("%3", levelDto.buy_count.ToString());
            content = content.Replace("%4", (buyLimit - levelDto.buy_count).ToString());
            content = content.Replace("%5", num.ToString());
            List<string> listLabel = new List<string>
            {
                QLanguage.GetLangCustom("Common_Cancel"),
                QLanguage.GetLangCustom("Common_OK")
            };
            List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback>
            {
                null,
                OnClickBuyChapterBattleCountOKButton
            };
            CreateCommonPopup(content, listLabel, listCallback, 0);
        }

        /// <summary>
        /// Re-reads the VIP row when OK is pressed and shows the max tip once buy_count reaches
        /// NormalLevelBuyLimit. Otherwise the price is the NormalLevelPrice of QuickBuyCfg row
        /// buy_count + 1; too little red diamond opens the recharge prompt, and enough leads
        /// through ShowCostRemind to DoBuyChapterBattleCount.
        /// </summary>
        private static void OnClickBuyChapterBattleCountOKButton()
        {
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);
            int buyLimit = vipCfg.NormalLevelBuyLimit;
            if (m_levelDto.buy_count >= buyLimit)
            {
                string str = QLanguage.GetLangCustom("BUY_BATTLECOUNT_MAX");
                CreateAutoTips(str);
                return;
            }
            QuickBuyCfg quickBuyCfg = CfgManager.GetConfigById<QuickBuyCfg>(m_levelDto.buy_count + 1);
            int cost = quickBuyCfg.NormalLevelPrice;
            if (!IsMoneyEnough(Protocol.QuicklyBuyType_RED_DIAMOND, cost))
            {
                CreateQuickRechargeUI();
                return;
            }

            ShowCostRemind(cost, DoBuyChapterBattleCount, Protocol.QuicklyBuyType_RED_DIAMOND);
        }

        /// <summary>
        /// The chapter id is the level id divided by 10000, so level 30205 belongs to chapter 3.
        /// The buy request and the SDK purchase report are sent together, the report using
        /// NormalLevelPrice from the row for the next purchase.
        /// </summary>
        private static void DoBuyChapterBattleCount()
        {
            QuickBuyCfg quickBuyCfg = CfgManager.GetConfigById<QuickBuyCfg>(m_levelDto.buy_count + 1);
            int chapterBigId = m_levelDto.cfg_id / 10000;
            QSelectLevelData.Instance.RequestBuyChapterBattleCount(chapterBigId, m_levelDto.cfg_id);
            SDKManager.Instance.SDKOnPurchase(3, quickBuyCfg.NormalLevelPrice);
        }

        /// <summary>
        /// Localized name per quick-buy type; types without a case return an empty string.
        /// </summary>
        public static string GetQuickBuyName(ProtoBuf.QuicklyBuyType type)
        {
            string strName = string.Empty;
            switch (type)
            {
                case ProtoBuf.QuicklyBuyType.QUICKLY_BUY_GOLD:
                    {
                        strName = QLanguage.GetLangCustom("Common_Gold");
                        break;
                    }
                case ProtoBuf.QuicklyBuyType.QUICKLY_BUY_PHYSICAL_POWER:
                    {
                        strName = QLanguage.GetLangCustom("Common_PhysicalPower");
                        break;
                    }
                case ProtoBuf.QuicklyBuyType.QUICKLY_BUY_SPECIALKEY:
                    {
                        strName = QLanguage.GetLangCustom("Common_Magic_key");
                        break;
                    }
                case ProtoBuf.QuicklyBuyType.QUICKLY_BUY_CITY_RUINS_KEY:
                    {
                        strName = QLanguage.GetLangCustom("Common_CityRuins_Key");
                        break;
                    }
                case ProtoBuf.QuicklyBuyType.QUICKLY_BUY_GUILD_TOKEN:
                    {
                        strName = QLanguage.GetLangCustom("Common_GuildFight_Token");
                        break;
                    }
            }
            return strName;
        }

        public static void CreateBuyEssence()
        {
            string content = QLanguage.GetLangCustom("QUICK_BUY_Essence");
            List<string> listLabel = new List<string>
            {
                QLanguage.GetLangCustom("Common_Cancel"),
                QLanguage.GetLangCustom("Common_OK")
            };
            List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback>
            {
                null,
                OnClickBuyEssenceGoSecretShop
            };
            CreateCommonPopup(content, listLabel, listCallback, 0);
        }

        /// <summary>
        /// Looks up the secret shop's entry among the unlocked function data and calls its callback
        /// with the function id.
        /// </summary>
        private static void OnClickBuyEssenceGoSecretShop()
        {
            int functionId = (int)FunctionId.SHOP_SECRET;
            QTaskFunctionData.FunctionData functionData = QTaskFunctionData.Instance.m_UnlockFunctionGroupData[functionId];
            functionData.callback(functionId);
        }


        [ExportToLua]
        public static void CheckBuyType(int type)
        {
            // Physical power is first checked against the VIP cap on the current amount, so a full
            // bar shows a tip without opening the buy popup; the other three types go straight to
            // their own flows, and any other type does nothing.
            switch (type)
            {
                case (int)ProtoBuf.QuicklyBuyType.QUICKLY_BUY_PHYSICAL_POWER:
                    {
                        VipCfg cfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);
                        if (QYPlayerInfoData.Instance.PhysicalPower >= cfg.PhysicalPowerLimit)
                        {
                            CreateAutoTips(QLanguage.GetLangCustom("Tips_PhysicalPower_Max"));
                            return;
                        }
                        else
                        {
                            SetBuyPhysical();
                        }
                    }
                    break;
                case (int)ProtoBuf.QuicklyBuyType.QUICKLY_BUY_SPECIALKEY:
                    {
                        SetBuySpecialKey();
                    }
                    break;
                case (int)ProtoBuf.QuicklyBuyType.QUICKLY_BUY_CITY_RUINS_KEY:
                    {
                        SetBuyCityRuinsKey();
                    }
                    break;
                case (int)ProtoBuf.QuicklyBuyType.QUICKLY_BUY_GUILD_TOKEN:
                    {
                        SetBuyGuildFightToken();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Daily magic key purchase. At the VIP row's KeyBuyLimit, GetVipLevelByBuyTimes gives the
        /// VIP level to suggest: 0 or below shows the max-reached tip, above 0 a popup whose OK
        /// opens the VIP UI. Under the limit, the price popup is built and its OK leads to
        /// OnClickBuySpecialKeyOKButton.
        /// </summary>
        private static void SetBuySpecialKey()
        {
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);
            int buyMagicKeyCount = QYPlayerInfoData.Instance.DailyBuyMagicKeyCount;

            if (buyMagicKeyCount >= vipCfg.KeyBuyLimit)
            {
                string type = GetQuickBuyName(ProtoBuf.QuicklyBuyType.QUICKLY_BUY_SPECIALKEY);
                int vipValue = QVipData.Instance.GetVipLevelByBuyTimes(ProtoBuf.QuicklyBuyType.QUICKLY_BUY_SPECIALKEY);
                if (vipValue <= 0)
                {
                    string upVipLevel = QLanguage.GetLangCustom("QUICK_BUY_MAX");
                    upVipLevel = upVipLevel.Replace("%1", type);
                    CreateAutoTips(upVipLevel);
                }
                else
                {
                    string upVipLevel = QLanguage.GetLangCustom("Up_to_The_VIP_Level");
                    upVipLevel = upVipLevel.Replace("%1", vipValue.ToString());
                    upVipLevel = upVipLevel.Replace("%2", type);
                    List<string> listLabelForCommonPopup = new List<string>
                    {
                        QLanguage.GetLangCustom("Common_Cancel"),
                        QLanguage.GetLangCustom("Common_OK")
                    };
                    List<QCommonPopupUIController.Callback> listCallbackVip = new List<QCommonPopupUIController.Callback>
                    {
                        null, 
                        ConfirmUpVipLevele
                    };
                    CreateCommonPopup(upVipLevel, listLabelForCommonPopup, listCallbackVip);
                }
                return;
            }

            // The price row is the next purchase, bought count + 1, clamped to the QuickBuyCfg row
            // count, so purchases past the end of the table use the clamped row: with a count of
            // 5, 7 bought gives row 5.
            int dureNumKey = buyMagicKeyCount + 1;
            int Count = CfgManager.GetConfigCount<QuickBuyCfg>();
            dureNumKey = Math.Min(dureNumKey, Count);
            string content = QLanguage.GetLangCustom("QUICK_BUY_DESC");
            string strName = GetQuickBuyName(ProtoBuf.QuicklyBuyType.QUICKLY_BUY_SPECIALKEY);
            QuickBuyCfg quickBuyCfg = CfgManager.GetConfigById<QuickBuyCfg>(dureNumKey);
            content = content.Replace("%1", strName);
            content = content.Replace("%2", quickBuyCfg.GuardKey.ToString());
            // %3 is the amount per purchase, fixed at one key, and %5 is the VIP limit minus the
            // number already bought.
            content = content.Replace("%3", "1");
            content = content.Replace("%4", buyMagicKeyCount.ToString());
            content = content.Replace("%5", (vipCfg.KeyBuyLimit - buyMagicKeyCount).ToString());

            List<string> listLabel = new List<string>
            {
                QLanguage.GetLangCustom("Common_Cancel"),
                QLanguage.GetLangCustom("Common_OK")
            };

            List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback>
            {
                null,
                OnClickBuySpecialKeyOKButton
            };
            CreateCommonPopup(content, listLabel, listCallback);
        }

        /// <summary>
        /// Same limit test as SetBuyGuildFightToken but without tips: false once today's token
        /// purchases reach the VIP row's TokenBuyLimit.
        /// </summary>
        [ExportToLua]
        public static bool CheckCanBuyToken()
        {
            int hasBuyCount = QYPlayerInfoData.Instance.DailyBuyGuildFightToken;
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);
            if (hasBuyCount >= vipCfg.TokenBuyLimit)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tokens can be bought only while GuildFightState is 2; otherwise a tip is shown. At the
        /// limit the same VIP-suggestion pattern as SetBuySpecialKey follows; below it, the token
        /// UI opens with the remaining purchases and OnClickBuyGuildToken as its buy callback.
        /// </summary>
        private static void SetBuyGuildFightToken()
        {
            if (QGuildFightData.Instance.GuildFightState != 2)
            {
                CreateAutoTips(QLanguage.GetLangCustom("Not_guildFight_Prepare"));
                return;
            }

            int hasBuyCount = QYPlayerInfoData.Instance.DailyBuyGuildFightToken;
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);
            if (hasBuyCount >= vipCfg.TokenBuyLimit)
            {
                string type = GetQuickBuyName(ProtoBuf.QuicklyBuyType.QUICKLY_BUY_GUILD_TOKEN);
                int vipValue = QVipData.Instance.GetVipLevelByBuyTimes(ProtoBuf.QuicklyBuyType.QUICKLY_BUY_GUILD_TOKEN);
                if (vipValue <= 0)
                {
                    string upVipLevel = QLanguage.GetLangCustom("QUICK_BUY_MAX");
                    upVipLevel = upVipLevel.Replace("%1", type);
                    CreateAutoTips(upVipLevel);
                }
                else
                {
                    string upVipLevel = QLanguage.GetLangCustom("Up_to_The_VIP_Level");
                    upVipLevel = upVipLevel.Replace("%1", vipValue.ToString());
                    upVipLevel = upVipLevel.Replace("%2", type);
                    List<string> listLabelForCommonPopup = new List<string>
                    {
                        QLanguage.GetLangCustom("Common_Cancel"),
                        QLanguage.GetLangCustom("Common_OK")
                    };
                    List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback>
                    {
                        null, 
                        ConfirmUpVipLevele
                    };
                    CreateCommonPopup(upVipLevel, listLabelForCommonPopup, listCallback);
                }
                return;
            }
            // A missing controller leaves the token UI open without its remaining count and
            // callback.
            QUIManager.UI_Instance ui_instance = QUIManager.Instance.CreateUI("UI_GuildFightBuyToken");
            QGuildFightBuyTokenUIController ctrl = ui_instance.objRoot.GetComponent<QGuildFightBuyTokenUIController>();
            if (ctrl != null)
            {
                ctrl.SetParam(vipCfg.TokenBuyLimit - hasBuyCount, OnClickBuyGuildToken);
            }
        }

        /// <summary>
        /// At the physical power purchase limit, shows the VIP-suggestion or max-reached message as
        /// SetBuySpecialKey does; below it, CreateBuyPhysical builds the price popup.
        /// </summary>
        private static void SetBuyPhysical()
        {

            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);

            if (QYPlayerInfoData.Instance.DailyBuyPhysicalPowerCount >= vipCfg.PhysicalPowerBuyLimit)
            {
                string type = GetQuickBuyName(ProtoBuf.QuicklyBuyType.QUICKLY_BUY_PHYSICAL_POWER);
                int vipValue = QVipData.Instance.GetVipLevelByBuyTimes(ProtoBuf.QuicklyBuyType.QUICKLY_BUY_PHYSICAL_POWER);
                if (vipValue <= 0)
                {
                    string upVipLevel = QLanguage.GetLangCustom("QUICK_BUY_MAX");
                    upVipLevel = upVipLevel.Replace("%1", type);
                    CreateAutoTips(upVipLevel);
                }
                else
                {
                    string upVipLevel = QLanguage.GetLangCustom("Up_to_The_VIP_Level");
                    upVipLevel = upVipLevel.Replace("%1", vipValue.ToString());
                    upVipLevel = upVipLevel.Replace("%2", type);
                    List<string> listLabelForCommonPopup = new List<string>
                    {
                        QLanguage.GetLangCustom("Common_Cancel"),
                        QLanguage.GetLangCustom("Common_OK")
                    };
                    List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback>
                    {
                        null, 
                        ConfirmUpVipLevele
                    };
                    CreateCommonPopup(upVipLevel, listLabelForCommonPopup, listCallback);
                }

            }
            else
            {
                CreateBuyPhysical();
            }
        }

        /// <summary>
        /// At the city-ruins key limit, shows the VIP-suggestion or max-reached message; below it,
        /// opens the shared buy-goods UI priced in red diamonds.
        /// </summary>
        private static void SetBuyCityRuinsKey()
        {
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);
            int buyTimes = QYPlayerInfoData.Instance.DailyBuyCityRuinsKeyCount;
            if (buyTimes >= vipCfg.CityRuinsKeyBuyLimit)
            {
                string type = GetQuickBuyName(ProtoBuf.QuicklyBuyType.QUICKLY_BUY_CITY_RUINS_KEY);
                int vipValue = QVipData.Instance.GetVipLevelByBuyTimes(ProtoBuf.QuicklyBuyType.QUICKLY_BUY_CITY_RUINS_KEY);
                if (vipValue <= 0)
                {
                    string upVipLevel = QLanguage.GetLangCustom("QUICK_BUY_MAX");
                    upVipLevel = upVipLevel.Replace("%1", type);
                    CreateAutoTips(upVipLevel);
                }
                else
                {
                    string upVipLevel = QLanguage.GetLangCustom("Up_to_The_VIP_Level");
                    upVipLevel = upVipLevel.Replace("%1", vipValue.ToString());
                    upVipLevel = upVipLevel.Replace("%2", type);
                    List<string> listLabelForCommonPopup = new List<string>
                    {
                        QLanguage.GetLangCustom("Common_Cancel"),
                        QLanguage.GetLangCustom("Common_OK")
                    };
                    List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback>
                    {
                        null, 
                        ConfirmUpVipLevele
                    };
                    CreateCommonPopup(upVipLevel, listLabelForCommonPopup, listCallback);
                }
            }
            else
            {
                // The cap passed to the buy-goods UI is the limit minus today's purchases, so a
                // limit of 10 with 4 bought allows 6; OnClickBuyCityRuinsKey later receives the
                // chosen count.
                QUIManager.Instance.CreateCommonBuyGoodsUI(QCityRuinsData.Instance.CityRuinsKeyId, CostType.Cost_RedDiamond, vipCfg.CityRuinsKeyBuyLimit - buyTimes, QCityRuinsData.Instance.KeyPrice, OnClickBuyCityRuinsKey);
            }
        }


        /// <summary>
        /// Shared OK callback of every VIP-suggestion popup in this class.
        /// </summary>
        private static void ConfirmUpVipLevele()
        {
            QUIManager.Instance.CreateUI("UI_Vip");
        }

        private static void CreateBuyPhysical()
        {
            // Row for the next purchase, clamped to the QuickBuyCfg row count before the limit
            // test, so the test sees the clamped value. With a limit of 5 and at least 6 rows, 4
            // bought gives row 5 and passes, while 5 bought gives 6 and shows the max tip.
            int dureNum = QYPlayerInfoData.Instance.DailyBuyPhysicalPowerCount + 1;
            int Count = CfgManager.GetConfigCount<QuickBuyCfg>();
            dureNum = Math.Min(dureNum, Count);
            string content = QLanguage.GetLangCustom("QUICK_BUY_DESC");
            string strName = GetQuickBuyName(ProtoBuf.QuicklyBuyType.QUICKLY_BUY_PHYSICAL_POWER);
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);
            QuickBuyCfg quickBuyCfg = CfgManager.GetConfigById<QuickBuyCfg>(dureNum);
            if (dureNum > vipCfg.PhysicalPowerBuyLimit)
            {
                string str = QLanguage.GetLangCustom("QUICK_BUY_MAX");
                str = str.Replace("%1", strName);
                CreateAutoTips(str);
                return;
            }
            content = content.Replace("%1", strName);
            content = content.Replace("%2", quickBuyCfg.PhysicalPowerPrice.ToString());
            content = content.Replace("%3", quickBuyCfg.PhysicalPowerNum.ToString());
            content = content.Replace("%4", QYPlayerInfoData.Instance.DailyBuyPhysicalPowerCount.ToString());
            content = content.Replace("%5", (vipCfg.PhysicalPowerBuyLimit - QYPlayerInfoData.Instance.DailyBuyPhysicalPowerCount).ToString());

            List<string> listLabel = new List<string>
            {
                QLanguage.GetLangCustom("Common_Cancel"),
                QLanguage.GetLangCustom("Common_OK")
            };

            List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback>
            {
                null, 
                OnClickBuyPhysicalOKButton
            };
            CreateCommonPopup(content, listLabel, listCallback);
        }

        private static bool CheckCanBuyPhysical(VipCfg vipCfg, QuickBuyCfg quickBuyCfg)
        {
            // Fails when the bought count is greater than the VIP limit, then checks the red
            // diamond pool; each failure shows its own tip or the recharge prompt and returns
            // false.
            if (QYPlayerInfoData.Instance.DailyBuyPhysicalPowerCount > vipCfg.PhysicalPowerBuyLimit)
            {
                string tips = QLanguage.GetLangCustom("QUICK_BUY_Fail");
                tips = tips.Replace("%1", GetQuickBuyName(ProtoBuf.QuicklyBuyType.QUICKLY_BUY_PHYSICAL_POWER));
                QCommon.CreateAutoTips(tips);
                return false;
            }
            else if (!QCommon.IsMoneyEnough(Protocol.QuicklyBuyType_RED_DIAMOND, quickBuyCfg.PhysicalPowerPrice))
            {
                CreateQuickRechargeUI();
                return false;
            }
            return true;
        }

        private static void OnClickBuyPhysicalOKButton()
        {
            // Counts are re-read when OK is pressed, and the row here is bought + 1 without the
            // clamp applied when the popup was built.
            int dureNum = QYPlayerInfoData.Instance.DailyBuyPhysicalPowerCount + 1;
            VipCfg vipCfg = CfgManager.GetConfigById<VipCfg>(QYPlayerInfoData.Instance.VipLevel + 1);
            QuickBuyCfg quickBuyCfg = CfgManager.GetConfigById<QuickBuyCfg>(dureNum);
            if (CheckCanBuyPhysical(vipCfg, quickBuyCfg))
            {
                ShowCostRemind(quickBuyCfg.PhysicalPowerPrice, DoBuyPhysicalPower);
            }
        }

        private static void DoBuyPhysicalPower()
        {
            // Sends the quick-buy request with count 0 and reports the purchase to the SDK with
            // the price of the row for the next purchase, read again from the current count.
            int dureNum = QYPlayerInfoData.Instance.DailyBuyPhysicalPowerCount + 1;
            QuickBuyCfg quickBuyCfg = CfgManager.GetConfigById<QuickBuyCfg>(dureNum);
            QCommonData.Instance.RequestQuicklyBuy((int)ProtoBuf.QuicklyBuyType.QUICKLY_BUY_PHYSICAL_POWER, 0);
            SDKManager.Instance.SDKOnPurchase(2, quickBuyCfg.PhysicalPowerPrice);
        }

        private static void OnClickBuySpecialKeyOKButton()
        {
            // Recomputes the clamped row at click time; too few red diamonds open the recharge
            // prompt, otherwise ShowCostRemind leads to DoBuySpecialKey.
            int num = QYPlayerInfoData.Instance.DailyBuyMagicKeyCount + 1;
            int Count = CfgManager.GetConfigCount<QuickBuyCfg>();
            num = Math.Min(num, Count);
            QuickBuyCfg quickBuyCfg = CfgManager.GetConfigById<QuickBuyCfg>(num);
            if (!IsMoneyEnough(Protocol.QuicklyBuyType_RED_DIAMOND, quickBuyCfg.GuardKey))
            {
                CreateQuickRechargeUI();
            }
            else
            {
                ShowCostRemind(quickBuyCfg.GuardKey, DoBuySpecialKey);
            }
        }

        private static void DoBuySpecialKey()
        {
            // The row here is bought + 1 without a clamp, and its GuardKey price goes to the SDK
            // purchase report.
            int num = QYPlayerInfoData.Instance.DailyBuyMagicKeyCount + 1;
            QuickBuyCfg quickBuyCfg = CfgManager.GetConfigById<QuickBuyCfg>(num);
            QCommonData.Instance.RequestQuicklyBuy((int)ProtoBuf.QuicklyBuyType.QUICKLY_BUY_SPECIALKEY, 0);
            SDKManager.Instance.SDKOnPurchase(4, quickBuyCfg.GuardKey);
        }

        private static void OnClickBuyGuildToken()
        {
            // The token cost comes from QGuildFightData rather than QuickBuyCfg; enough red
            // diamonds lead through ShowCostRemind to the request.
            if (CheckCanBuyGuildToken())
            {
                ShowCostRemind(QGuildFightData.Instance.TokenCost, DoBuyGuildToken);
            }
        }

        private static void DoBuyGuildToken()
        {
            QCommonData.Instance.RequestQuicklyBuy((int)ProtoBuf.QuicklyBuyType.QUICKLY_BUY_GUILD_TOKEN, 0);
        }

        private static bool CheckCanBuyGuildToken()
        {
            if (!IsMoneyEnough(Protocol.QuicklyBuyType_RED_DIAMOND, QGuildFightData.Instance.TokenCost))
            {
                CreateQuickRechargeUI();
                return false;
            }

            return true;
        }

        private static void OnClickBuyCityRuinsKey(int count)
        {
            // count comes from the buy-goods UI, and the whole order, KeyPrice * count, is checked
            // and reminded: 3 keys at 50 each cost 150. The count is stored for DoBuyCityruinsKey,
            // which runs later without arguments.
            if (CheckCanBuyCityRuinsKey(count))
            {
                cachedBuyCityruinsKeyCount = count;
                ShowCostRemind(QCityRuinsData.Instance.KeyPrice * count, DoBuyCityruinsKey);
            }
        }

        private static void DoBuyCityruinsKey()
        {
            // Unlike the other Do methods, this request carries a count, the one stored by
            // OnClickBuyCityRuinsKey.
            QCommonData.Instance.RequestQuicklyBuy((int)ProtoBuf.QuicklyBuyType.QUICKLY_BUY_CITY_RUINS_KEY, cachedBuyCityruinsKeyCount);
        }

        private static bool CheckCanBuyCityRuinsKey(int count)
        {
            // Checks the red diamond pool against the whole order; too little opens the recharge
            // prompt.
            if (!IsMoneyEnough(Protocol.QuicklyBuyType_RED_DIAMOND, QCityRuinsData.Instance.KeyPrice * count))
            {
                CreateQuickRechargeUI();
                return false;
            }
            return true;
        }

        public static void CreateAutoPathFindingUi()
        {
            // The resident tip is created only when a current map is set.
            if (null != QYGlobalData.Instance.CurrentMap)
            {
                QUIManager.Instance.CreateUI("UI_CommonResidentTips");
            }
        }

        public static string GetProfessionIconName(int pType)
        {
            // Icon names for professions 1 to 4; other ids, including the 11 to 14 range that
            // GetProfessionIndexById accepts, give an empty string.
            string strInfo = string.Empty;
            switch (pType)
            {
                case 1:
                    strInfo = "zy_Zhanshi";
                    break;
                case 2:
                    strInfo = "zy_Youxia";
                    break;
                case 3:
                    strInfo = "zy_Gongshou";
                    break;
                case 4:
                    strInfo = "zy_Fashi";
                    break;
            }
            return strInfo;
        }


        #region 通用set

        [ExportToLua]
        public static void SetIconSprite(UISprite sprite, int iconId, string atlasName = null)
        {
            // A null sprite is ignored. The atlas is switched only when atlasName is given, so
            // callers can keep the sprite's current atlas; the sprite name is icon plus the id, so
            // 5 gives icon5.
            if (sprite == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(atlasName))
            {
                sprite.atlas = QUIManager.Instance.GetUIAtlas(atlasName);
            }
            sprite.spriteName = "icon" + iconId;
        }
        /// <summary>
        /// String overload: the sprite name is used exactly as given.
        /// </summary>
        [ExportToLua]
        public static void SetIconSprite(UISprite sprite, string icon, string atlas_name = null)
        {
            if (sprite == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(atlas_name))
            {
                sprite.atlas = QUIManager.Instance.GetUIAtlas(atlas_name);
            }
            sprite.spriteName = icon;
        }

        [ExportToLua]
        public static void SetQualitySprite(UISprite sprite, int qualityId, string atlasName = null)
        {
            // Same pattern with the quality prefix: 3 gives quality3.
            if (sprite == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(atlasName))
            {
                sprite.atlas = QUIManager.Instance.GetUIAtlas(atlasName);
            }
            sprite.spriteName = "quality" + qualityId;
        }

        [ExportToLua]
        public static void SetBorderSprite(UISprite sprite, int borderId, string atlasName = null)
        {
            // Same pattern with the border prefix: 3 gives border3.
            if (sprite == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(atlasName))
            {
                sprite.atlas = QUIManager.Instance.GetUIAtlas(atlasName);
            }
            sprite.spriteName = "border" + borderId;
        }

        private static void SetSignetAttrSprite(UISprite sprite, int signetId, string atlasName = null)
        {
            // Same pattern with the QualityMark prefix; ShowSignetAttribute calls it with a null
            // atlas name, so the current atlas is kept.
            if (sprite == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(atlasName))
            {
                sprite.atlas = QUIManager.Instance.GetUIAtlas(atlasName);
            }
            sprite.spriteName = "QualityMark" + signetId;
        }

        #endregion

        #region 通用显示Helper

        //显示印记属性品质等级
        public static void ShowSignetAttribute(Transform trans, ProtoBuf.SignetDto dto)
        {
            // A null dto hides the node. Otherwise slots Attr_1 up to PetSignetMaxNum get one
            // quality mark per property, in order; slots past the property count are blanked, and
            // properties past the slot count are not shown. Each Attr_n child must exist.
            if (dto == null)
            {
                trans.gameObject.SetActive(false);
                return;
            }
            trans.gameObject.SetActive(true);
            int count = dto.signet_property.Count;
            for (int i = 0; i < (int)QPetsStrengthenData.PetSignetMaxNum; ++i)
            {
                UISprite sprSignetAttr = trans.Find("Attr_" + (i + 1)).GetComponent<UISprite>();
                if (i < count)
                {
                    SetSignetAttrSprite(sprSignetAttr, dto.signet_property[i].signetQuality, null);
                }
                else
                {
                    sprSignetAttr.spriteName = string.Empty;
                }
            }
        }

        [ExportToLua]
        public static void SetCommonPetSprite(Transform iconRoot, PetCfg petCfg, bool borderCircle = false)
        {
            // A null config is ignored. iconRoot must hold a UISprite with Border and Quality
            // children; the Quality lookup goes through sprIcon.transform, which is iconRoot
            // itself.
            if (petCfg == null)
            {
                return;
            }
            // icon
            UISprite sprIcon = iconRoot.GetComponent<UISprite>();
            sprIcon.atlas = QUIManager.Instance.GetUIAtlas("atlas_pet_icon");
            sprIcon.spriteName = "icon" + petCfg.Icon;

            // border
            UISprite sprBorder = iconRoot.Find("Border").GetComponent<UISprite>();
            sprBorder.spriteName = "border" + petCfg.Quality;

            // quality
            UISprite sprQuality = sprIcon.transform.Find("Quality").GetComponent<UISprite>();
            sprQuality.atlas = QUIManager.Instance.GetUIAtlas("atlas_pet_icon");
            sprQuality.spriteName = "quality" + petCfg.Quality;
        }

        [ExportToLua]
        public static void SetCommonItemSprite(Transform iconRoot, QGoodsIconParamStruct param, int count = 1, bool forceDisplay = false)
        {
            // Sets up a reusable item icon. Each part is switched on or off on every call, so a
            // root reused for another item does not keep the previous item's look. The parts are
            // the fragment overlay, a Name label created on demand, the skill book layers, the pet
            // quality mark, the signet marks and the count label.
            if (iconRoot == null)
            {
                return;
            }

            //icon 是否是碎片
            Transform trsPetFragement = iconRoot.Find("PetFragement");
            // Only pet-fragment materials show the fragment overlay, whose sprite name follows the
            // quality icon; other items hide it.
            if (param.ConfigType == QConfigType.MATERIAL && param.MaterialType == QMaterialType.PET_FRAGMENT)
            {
                if (null != trsPetFragement)
                {
                    UISprite sprPetFragement = trsPetFragement.GetComponent<UISprite>();
                    sprPetFragement.gameObject.SetActive(true);
                    sprPetFragement.spriteName = "icon_suipian" + param.QualityIcon;
                }
            }
            else if (trsPetFragement != null)
            {
                trsPetFragement.gameObject.SetActive(false);
            }

            // Both branches below look up Name and use it without a check, so a missing Name child
            // is created from the UI_Label prefab, 20 units below the icon.
            Transform nameLbTrs = iconRoot.Find("Name");
            if (nameLbTrs == null)
            {
                nameLbTrs = QUIManager.Instance.LoadUI("UI_Label").transform;
                nameLbTrs.parent = iconRoot;
                nameLbTrs.LocalNormalize();
                nameLbTrs.localPosition = new Vector3(0, -20, 0);
                nameLbTrs.name = "Name";
            }

            // The skill book fragment background is hidden first; only the fragment branch below
            // shows it again.
            Transform trsSkillBookBg = iconRoot.Find("SkillBookBg");
            if (trsSkillBookBg != null)
            {
                trsSkillBookBg.gameObject.SetActive(false);
            }

            Transform trsSkillBook = iconRoot.Find("SkillBook");
            // Skill books draw in two layers: the SkillBook child shows the book icon, while the
            // root sprite shows the quality border from the same atlas and the Border child is
            // hidden. Without a SkillBook child this branch changes nothing.
            if (param.ConfigType == QConfigType.SKILLBOOK)
            {
                if (null != trsSkillBook)
                {
                    trsSkillBook.gameObject.SetActive(true);
                    UISprite sprSkillBook = trsSkillBook.GetComponent<UISprite>();
                    sprSkillBook.atlas = QUIManager.Instance.GetUIAtlas(param.AtlasName);
                    sprSkillBook.spriteName = "icon" + param.Icon;

                    UISprite sprIcon = iconRoot.GetComponent<UISprite>();
                    sprIcon.atlas = QUIManager.Instance.GetUIAtlas(param.AtlasName);
                    sprIcon.spriteName = "border" + param.QualityIcon;

                    UISprite sprBorder = iconRoot.Find("Border").GetComponent<UISprite>();
                    sprBorder.gameObject.SetActive(false);

                    Transform trsBg = iconRoot.Find("Bg");
                    if (trsBg != null)
                    {
                        UISprite sprBg = trsBg.GetComponent<UISprite>();
                        sprBg.spriteName = "bg_61"; //当年技能书正常图片的背景
                    }

                    SkillBookCfg skillBookCfg = CfgManager.GetConfigById<SkillBookCfg>(param.ConfigId);
                    UILabel lblName = iconRoot.Find("Name").GetComponent<UILabel>();
                    lblName.text = GetSkillBookShortName(skillBookCfg);
                }
            }
            else
            {
                UISprite sprIcon = iconRoot.GetComponent<UISprite>();

                // 给图标上面添加文字
                UISprite sprBorder = iconRoot.Find("Border").GetComponent<UISprite>();
                Transform trsBg = iconRoot.Find("Bg");
                UILabel lblName = iconRoot.Find("Name").GetComponent<UILabel>();
                // Skill book fragments take the icon from the skill book atlas, hide Border, and
                // draw their quality border on a SkillBookBg child created on first use on the UI
                // layer. That background copies depth and size from Bg, which is then hidden.
                if (param.IsSkillBookFragment)
                {
                    sprIcon.atlas = QUIManager.Instance.GetUIAtlas("atlas_skillbook_icon");
                    sprIcon.spriteName = "icon" + param.Icon;
                    sprBorder.gameObject.SetActive(false);

                    if (trsSkillBookBg == null)
                    {
                        trsSkillBookBg = new GameObject().transform;
                        trsSkillBookBg.gameObject.layer = GameConfig.LAYER_UI;
                        trsSkillBookBg.name = "SkillBookBg";
                        trsSkillBookBg.parent = iconRoot;
                        trsSkillBookBg.LocalNormalize();
                    }

                    if (trsBg != null)
                    {
                        trsBg.gameObject.SetActive(false);
                        UISprite sprBg = iconRoot.Find("Bg").GetComponent<UISprite>();
                        UISprite sprBgSkillBook = trsSkillBookBg.gameObject.GetComponent<UISprite>();
                        if (sprBgSkillBook == null)
                        {
                            sprBgSkillBook = trsSkillBookBg.gameObject.AddComponent<UISprite>();
                        }
                        sprBgSkillBook.gameObject.SetActive(true);
                        sprBgSkillBook.depth = sprBg.depth;
                        sprBgSkillBook.width = sprBg.width;
                        sprBgSkillBook.height = sprBg.height;
                        sprBgSkillBook.atlas = QUIManager.Instance.GetUIAtlas("atlas_skillbook_icon");
                        sprBgSkillBook.spriteName = "border" + param.QualityIcon;
                    }

                    MaterialCfg matCfg = CfgManager.GetConfigById<MaterialCfg>(param.ConfigId);
                    lblName.text = GetSkillBookFragmentShortName(matCfg);
                }
                else
                {
                    // Ordinary items reset what the skill book branches change: atlas and icon, a
                    // visible Border with its quality sprite, the Bg sprite and an empty Name.
                    sprIcon.atlas = QUIManager.Instance.GetUIAtlas(param.AtlasName);
                    sprIcon.spriteName = "icon" + param.Icon;
                    sprBorder.spriteName = "border" + param.QualityIcon;
                    sprBorder.gameObject.SetActive(true);
                    if (trsBg != null)
                    {
                        UISprite sprBg = iconRoot.Find("Bg").GetComponent<UISprite>();
                        sprBg.spriteName = "bg_61";
                    }
                    lblName.text = string.Empty;
                }
                // Non-skill-book items hide the SkillBook layer that an earlier skill book may
                // have shown.
                if (trsSkillBook != null)
                {
                    trsSkillBook.gameObject.SetActive(false);
                }
            }


            // 除了宠物都不显示等级和属性
            Transform trsQuality = iconRoot.Find("Quality");
            // Only pets show the Quality mark; every other type hides it when present.
            if (param.ConfigType == QConfigType.PET)
            {
                if (trsQuality != null)
                {
                    trsQuality.gameObject.SetActive(true);
                    UISprite sprQuality = trsQuality.GetComponent<UISprite>();
                    sprQuality.spriteName = "quality" + param.QualityIcon;
                }
            }
            else if (trsQuality != null)
            {
                trsQuality.gameObject.SetActive(false);
            }

            Transform trsSignet = iconRoot.Find("Signet");
            if (trsSignet != null)
            {
                // Signet items show their property marks only when Param is not a plain item: a
                // type named ItemDto hides the node, and any other type is cast to SignetDto, so
                // Param must be one of those two.
                if (param.ConfigType == QConfigType.SIGNET && param.Param != null)
                {
                    System.Type type = param.Param.GetType();
                    if (type.Name == "ItemDto")
                    {
                        trsSignet.gameObject.SetActive(false);
                    }
                    else
                    {
                        ShowSignetAttribute(trsSignet, (ProtoBuf.SignetDto)param.Param);
                    }
                }
                else
                {
                    trsSignet.gameObject.SetActive(false);
                }
            }


            // 是否显示数量  元宝等不显示数量  可以强制显示
            Transform trsCount = iconRoot.Find("Count");
            // forceDisplay shows any count; otherwise only counts above 1 show, so 1 is blank and
            // 5 shows 5. A count of 0 then overrides both cases with a red 0.
            if (trsCount != null)
            {
                UILabel lblCount = trsCount.GetComponent<UILabel>();
                lblCount.color = Color.white;
                if (forceDisplay)
                {
                    lblCount.text = count.ToString();
                }
                else
                {
                    lblCount.text = count > 1 ? count.ToString() : string.Empty;
                }
                if (count == 0)
                {
                    lblCount.color = Color.red;
                    lblCount.text = "0";
                }

            }
        }



        public static void SetGoodsName(UILabel label, string name, int quality)
        {
            label.text = name;
            label.color = QCommon.GetQualityColor(quality);
        }

        public static string GetColoredRequiredLevel(int level)
        {
            // Green when the player's level reaches the requirement, red otherwise: a requirement
            // of 30 is red for a level 29 player.
            bool enough = QYPlayerInfoData.Instance.Level >= level;
            if (enough)
                return GetColorString(level.ToString(), Color.green);
            else
                return GetColorString(level.ToString(), Color.red);
        }

        /// <summary>
        /// Once the player confirms a binding, tips_bound turns false and later calls skip the
        /// prompt until ResetTipsFlag sets it back. The Temp fields keep the arguments of the
        /// pending call so ConfirmBound can replay it from a parameterless popup callback.
        /// </summary>
        static bool tips_bound = true;
        static int TempCfgId;
        static object TempObj;
        static QCommonPopupUIController.Callback TempCancel;
        static QCommonPopupUIController.Callback TempConfirm;
        public static void ConfirmChangeBind(int cfgId, object obj, QCommonPopupUIController.Callback cancel, QCommonPopupUIController.Callback confirm)
        {
            // With tips_bound true and an unbound pet, the arguments are stored and a popup opens;
            // OK runs ConfirmBound, which clears the flag and calls this method again, and that
            // second call runs confirm. An already bound item skips the popup but also passes
            // through ConfirmBound, so the flag is cleared either way.
            if (!tips_bound)
            {
                confirm();
                return;
            }

            TempCfgId = cfgId;
            TempObj = obj;
            TempCancel = cancel;
            TempConfirm = confirm;

            string bind_target_type = string.Empty;
            bool is_bind_item = false;
            // obj is cast to the DTO of its config type: PetDto for pets and PetSpiritDto for pet
            // spirits. Other types keep is_bind_item false and so get the popup while the flag is
            // set.
            QConfigType type = QCommon.GetConfigTypeByCfgId(cfgId);
            switch (type)
            {
                case QConfigType.PET:
                    bind_target_type = QLanguage.GetLangCustom("Common_Pet");
                    ProtoBuf.PetDto petDto = (ProtoBuf.PetDto)obj;
                    is_bind_item = petDto.bound;
                    break;
                case QConfigType.PET_SPIRIT:
                    bind_target_type = QLanguage.GetLangCustom("Common_Pet_Spirit");
                    ProtoBuf.PetSpiritDto petSpiritDto = (ProtoBuf.PetSpiritDto)obj;
                    is_bind_item = petSpiritDto.bound;
                    break;
            }

            if (!is_bind_item)
            {
                string content;
                // The popup text depends on whether a soul exchange is in progress; both templates
                // take the item kind in %1.
                if (QPetData.Instance.IsSoulExchange)
                {
                    content = QLanguage.GetLangCustom("Pet_Exchange_Desc");
                    content = content.Replace("%1", bind_target_type);
                }
                else
                {
                    content = QLanguage.GetLangCustom("Item_Change_To_Bind");
                    content = content.Replace("%1", bind_target_type);
                }
                List<string> listLabel = new List<string> { 
                                            QLanguage.GetLangCustom("Common_Cancel"), 
                                            QLanguage.GetLangCustom("Common_OK") };
                List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback> { cancel, ConfirmBound };
                CreateCommonPopup(content, listLabel, listCallback, 0);
            }
            else
            {
                ConfirmBound();
            }
        }

        public static void ResetTipsFlag()
        {
            tips_bound = true;
        }

        private static void ConfirmBound()
        {
            // The flag is cleared before re-entering, so the replayed call goes straight to
            // confirm instead of asking again.
            tips_bound = false;
            ConfirmChangeBind(TempCfgId, TempObj, TempCancel, TempConfirm);
        }

        [ExportToLua]
        public static void PopupCombatEffectiveness()
        {
            // Shows the combat value popup only when the value moved since the last one shown. If
            // that popup is already open, the stored old value is synced first so no second popup
            // appears. With old 1000 and new 1200 it shows 1000 to 1200, then stores 1200, and a
            // repeat call returns early.
            QYGlobalData qydata = QYGlobalData.Instance;
            if (QUIManager.Instance.GetUIByName("UI_TotalCombatValue") != null)
                qydata.OldTotalCombatEffectiveness = qydata.TotalCombateffectiveness;
            if (qydata.OldTotalCombatEffectiveness == qydata.TotalCombateffectiveness)
                return;
            var uiInstance = QUIManager.Instance.CreateUI("UI_TotalCombatValue");
            var ctrl = uiInstance.objRoot.GetComponent<QTotalCombatValueUIController>();
            ctrl.SetParam(qydata.OldTotalCombatEffectiveness, qydata.TotalCombateffectiveness);

            qydata.OldTotalCombatEffectiveness = qydata.TotalCombateffectiveness;
        }

        //去充值
        [ExportToLua]
        public static void CreateBuyGold()
        {
            // Confirmation popup for too little gold; OK opens the gold UI through
            // OnClick_BuyGoldOK.
            List<string> listLabel = new List<string> { 
                                        QLanguage.GetLangCustom("Common_Cancel"), 
                                        QLanguage.GetLangCustom("Common_OK") };
            List<QCommonPopupUIController.Callback> listCallback = new List<QCommonPopupUIController.Callback> 
                                        { 
                                            null, 
                                            OnClick_BuyGoldOK 
                                        };
            string content = QLanguage.GetLangCustom("Golden_Not_Enough");
            CreateCommonPopup(content, listLabel, listCallback, 0);
        }

        public static void ShowAutoPathFindingUi(bool show)
        {
            // Showing goes through CreateAutoPathFindingUi, which needs a current map; hiding
            // sends the close event for resident tips.
            if (show)
            {
                QCommon.CreateAutoPathFindingUi();
            }
            else
            {
                QEventCenter.Instance.SendEvent(QEventType.EVENT_UI_CLOSE_RESIDENT_TIPS, null);
            }
        }

        private static void OnClick_BuyGoldOK()
        {
            QUIManager.Instance.CreateUI("UI_GOLD");
        }
        public static void CreateQuickMatchTeamUI(TeamMatchConditionDto dto)
        {

            // Outside a team anyone may open quick matching; inside one, only the leader may, and
            // only while the team is not full.
            if (QTeamData.Instance.IsInTeam())
            {
                if (QTeamData.Instance.IsTeamLeader())
                {
                    if (QTeamData.Instance.IsTeamFull()) // 队伍是否已满员
                    {
                        QCommon.CreateAutoTips(QLanguage.GetLangCustom("QuickMatch_TeamFull"));
                        return;
                    }
                }
                //列表或搜索都需要处于队长
                else
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("QuickMatch_TeamMember"));
                    return;
                }
            }

            // 获取当前组队gameMode是否允许组队
            if (!QGameModeManager.Instance.CanOpenQuickTeam)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("QuickMatch_ModeForbiddon"));
                return;
            }
            if (QYGlobalData.Instance.CurrentMapId == GameConfig.BossMapId) // 世界Boss中不允许打开
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("QuickMatch_ModeForbiddon"));
                return;
            }
            // The two listed scene types also block quick matching, with the same tip as the mode
            // check.
            if (QSceneManager.Instance.GetCurrentSceneType() == QSceneType.SHILIAN_SCENE || QSceneManager.Instance.GetCurrentSceneType() == QSceneType.QIEJUN_SCENE)
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("QuickMatch_ModeForbiddon"));
                return;
            }

            if (QGameModeManager.Instance.gameMode == QGameMode.QUICK_MATCH_TEAM_MODE) //快速匹配中
            {
                // 直接打开，镜头、speedtab和gameMode无关
                QUIManager.Instance.CreateUI("UI_QuickMatchTeam");
            }
            else
            {
                // Outside quick-match mode the tab comes from the match conditions: hunting uses
                // tab 1, anything else tab 0 with the chapter set from the largest value in
                // dto.value.
                var ui_instance = QUIManager.Instance.CreateUI("UI_QuickMatchTeam");
                var ctrl = ui_instance.objRoot.GetComponent<QQuickMatchTeamUIController>();
                if (dto.type == TeamMatchConditionType.TEAM_MATCH_HUNT) // 狩猎
                {
                    ctrl.SetActiveTab(1);
                }
                else
                {
                    ctrl.SetActiveTab(0);

                    // 默认显示玩家等级对应的章节
                    int temp = -1;
                    for (int i = 0; i < dto.value.Count; i++)
                    {
                        temp = Mathf.Max(temp, dto.value[i]);
                    }
                    // Largest condition value, or -1 for an empty list: values 3, 7 and 5 give 7.
                    // The cast to short keeps only the low 16 bits of larger values.
                    ctrl.mapGuardinId = (short)temp;
                }
                ctrl.isClickAuto = true; // 直接打开时在QuickMatchTeamUIController里设为true，点击头像时则为false
            }
        }

        [ExportToLua]
        //在喷线上显示宠物异常数值
        public static void ShowPetAtt(Transform prem, PetCfg cfg)
        {
            // Rebuilds a four-point chart on the MeshFilter's mesh: one vertex per stat on an
            // axis, left for HP, up for attack, right for speed and down for defense, at 53 units
            // times the deviation percent clamped to 0..1, so HpDeviation 40 puts vertex 0 at x
            // -21.2. Vertex 4 stays at the origin as the shared center, coloured translucent
            // white.
            Mesh mesh = prem.GetComponent<MeshFilter>().mesh;
            float x = 53;
            float y = 53;
            Color clr_g = new Color(0f, 0.784f, 0f, 1f);
            Color clr_r = new Color(1f, 0f, 0f, 0.8f);
            Color clr_o = new Color(1f, 0.784f, 0f, 1f);
            Color clr_b = new Color(0f, 0.588f, 1f, 1f);
            Color clr_t = new Color(1f, 1f, 1f, 0.25f);
            if (mesh != null)
            {
                float att_hp = Mathf.Clamp((float)cfg.HpDeviation / 100.0f, 0f, 1f);
                float att_ack = Mathf.Clamp((float)cfg.AttackDeviation / 100.0f, 0f, 1f);
                float att_spd = Mathf.Clamp((float)cfg.SpeedDeviation / 100.0f, 0f, 1f);
                float att_def = Mathf.Clamp((float)cfg.DefenseDeviation / 100.0f, 0f, 1f);
                Vector3[] newVertices = new Vector3[5];
                int[] newTriangles = new int[12];
                Color[] newColors = new Color[5];
                newVertices[0] = new Vector3(-x * att_hp, 0f, 0f);
                newVertices[1] = new Vector3(0f, y * att_ack, 0f);
                newVertices[2] = new Vector3(x * att_spd, 0f, 0f);
                newVertices[3] = new Vector3(0f, -y * att_def, 0f);
                // Triangles (0,1,4), (1,2,4), (2,3,4) and (3,0,4) fan around the center through
                // each pair of neighbouring axes, so the four triangles fill the diamond.
                newTriangles[0] = 0;
                newTriangles[1] = 1;
                newTriangles[2] = 4;
                newTriangles[3] = 1;
                newTriangles[4] = 2;
                newTriangles[5] = 4;
                newTriangles[6] = 2;
                newTriangles[7] = 3;
                newTriangles[8] = 4;
                newTriangles[9] = 3;
                newTriangles[10] = 0;
                newTriangles[11] = 4;
                newColors[0] = clr_g;
                newColors[1] = clr_r;
                newColors[2] = clr_o;
                newColors[3] = clr_b;
                newColors[4] = clr_t;
                mesh.vertices = newVertices;
                mesh.triangles = newTriangles;
                mesh.colors = newColors;
                mesh.RecalculateBounds();
            }
        }


        [ExportToLua]
        public static Vector3 GetRandomPos(Vector3 basePos, int randomFactor)
        {
            // Random.Range with ints excludes its upper bound, so randomFactor 5 offsets x and z
            // by -5 to 4 each; y is kept and the point is then snapped to the navmesh.
            Vector3 pos = new Vector3(basePos.x + UnityEngine.Random.Range(-randomFactor, randomFactor), basePos.y, basePos.z + UnityEngine.Random.Range(-randomFactor, randomFactor));
            pos = QCommon.GetNavNearest(pos);
            return pos;
        }


        public static Vector3 GetNavNearest(Vector3 pos)
        {
            NavMeshHit hit;
            // Searches within 25 units for a navmesh point in the given area mask; on a miss it
            // logs and returns the input unchanged, which may lie off the mesh.
            if (NavMesh.SamplePosition(pos, out hit, 25.0f, 7))
            {
                return hit.position;
            }
            else
            {
                QDebug.Log(DEBUG_LEVEL.INFO, "Could not Find Navigation Nearest position", DEBUG_CATEGORY.NPC);
                return pos;
            }
        }





        public static bool GetUIVisible(string uiName)
        {
            // True only when the named UI is registered and its Root child is active; the Root
            // child must exist.
            QUIManager.UI_Instance ui = QUIManager.Instance.GetUIByName(uiName);
            if (ui != null)
            {
                return ui.objRoot.transform.Find("Root").gameObject.activeSelf;
            }
            return false;
        }

        public static bool CanOpenGuildTaskUI()
        {
            // Opens the guild task UI as a side effect when the function is unlocked and the guild
            // status has reached finished; otherwise shows a tip and returns false.
            if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.GUILD_TASK, 0, 0, QTaskDataNew.UnlockType.OnlyId)
                && QYPlayerInfoData.Instance.GuildStatus >= (int)GuildStatus.GUILD_STATUS_FINISHED)
            {
                QUIManager.Instance.CreateUI("UI_GuildTask");
                return true;
            }
            CreateAutoTips(QLanguage.GetLangCustom("GuildTask_NotOpen"));
            return false;
        }

        public static bool CanOpenWorldBossUI()
        {
            // Unlike CanOpenGuildTaskUI this only checks and shows the tip; the caller opens the
            // UI.
            if (QTaskDataNew.IsFunctionUnlock((int)FunctionId.WORLD_BOSS, 0, 0, QTaskDataNew.UnlockType.OnlyId))
            {
                return true;
            }
            CreateAutoTips(QLanguage.GetLangCustom("WorldBoss_NotOpen"));
            return false;
        }


        public static Vector3 GetVector3FromString(string txt)
        {
            // Comma-separated x,y,z: 1.5,2,3 gives (1.5, 2, 3). Fewer than three parts are logged
            // and the missing axes stay 0, so 4,5 gives (4, 5, 0); an unparsable part also reads
            // as 0, and extra parts are ignored.
            string[] txtStr = txt.Split(new char[] { ',' });
            if (txtStr.Length < 3)
            {
                QDebug.Log(DEBUG_LEVEL.INFO, "<GetVector3FromString> " + txt + " can't be fully parsed.", DEBUG_CATEGORY.UI);
            }

            float x = 0f;
            float y = 0f;
            float z = 0f;
            float.TryParse(txtStr[0], out x);
            if (txtStr.Length > 1)
            {
                float.TryParse(txtStr[1], out y);
            }
            if (txtStr.Length > 2)
            {
                float.TryParse(txtStr[2], out z);
            }
            return new Vector3(x, y, z);
        }

        public static bool CreateCollectUI(string content, QCommonProgressUIController.ProgressFinishCallBack callback, object param = null, float openTime = 1f, bool enableClick = true)
        {
            // Returns true only when the progress UI's controller was found and given the
            // parameters; the UI is created either way.
            bool bFalge = false;
            QUIManager.UI_Instance ui_instance2 = QUIManager.Instance.CreateUI("UI_CommonProgress");
            QCommonProgressUIController ctrl2 = ui_instance2.objRoot.GetComponent<QCommonProgressUIController>();
            if (ctrl2 != null)
            {
                ctrl2.SetParam(content, callback, param, openTime, enableClick);
                bFalge = true;
            }
            return bFalge;
        }

        [ExportToLua]
        public static void CreateBagFullTipsUI()
        {
            QCommon.CreateAutoTips(QLanguage.GetLangCustom("Bag_FullOperationDesc"));
        }

        [ExportToLua]
        public static void CreateCommonPopupUI(string content, List<string> listLabel, List<object> listCallback, List<object> listLuaTable = null, int overtime = 0, object overtime_callback = null, bool hasToggle = false)
        {
            // Lua-facing version of CreateCommonPopup: callbacks and their Lua tables are passed
            // as plain objects, with btn_luaTable added, and go through SetLuaParam; there is no
            // merging of extra parameters.
            var param = new Dictionary<string, object>()
            {
                {"content", content},
                {"btn_label", listLabel},
                {"btn_callback", listCallback},
                {"btn_luaTable", listLuaTable},
                {"overtime", overtime},
                { "overtime_callback",overtime_callback},
                {"show_toggle",hasToggle},
            };
            var ui_instance = QUIManager.Instance.CreateUI("UI_CommonPopup");
            var ctrl = ui_instance.objRoot.GetComponent<QCommonPopupUIController>();
            if (ctrl != null)
            {
                ctrl.SetLuaParam(param);
            }
        }

        [ExportToLua]
        public static void CreateSignPopupUI(string Titlecontent, List<string> listLabel, List<int> ItemCfgid, List<int> ItemNum, List<object> listCallback)
        {
            // Title, button labels, Lua callbacks and parallel lists of item config ids and counts
            // go to the sign controller's SetLuaParam.
            var param = new Dictionary<string, object>()
            {
                {"contentTitle", Titlecontent},
                {"btn_label", listLabel},
                {"btn_callback", listCallback},
                {"itemcfgid",ItemCfgid },
                {"itemnum",ItemNum }
            };
            var ui_instance = QUIManager.Instance.CreateUI("UI_CommonSign");
            var ctrl = ui_instance.objRoot.GetComponent<QCommSignTipsUIController>();
            if (ctrl != null)
            {
                ctrl.SetLuaParam(param);
            }
        }

        [ExportToLua]
        public static bool ShowToggleInCommonPopupUI()
        {
            // The setting is stored per player under the player id followed by popupKey. An unset
            // or 0 value returns true, and then ShowCostRemind asks before red diamond shortfalls.
            return QYSerializeData.GetInt(QYPlayerInfoData.Instance.PlayerId + "popupKey", 0) == 0;
        }

        //泥魔
        public static bool IsSlime(int petCfgId)
        {
            // Inclusive range check on the pet config id; IsBBW below works the same way with its
            // own range.
            return petCfgId >= 332001 && petCfgId <= 332999;
        }

        //伯爵修狗
        public static bool IsBBW(int petCfgId)
        {
            return petCfgId >= 399001 && petCfgId <= 399510;
        }


        public static void GetCombatEffectByPassiveSkill(int passive_skill_id, out float value, out float rate)
        {
            // Both outputs start at 0, so a non-positive id or a missing config leaves value and
            // rate at 0.
            value = 0;
            rate = 0;
            if (passive_skill_id > 0)
            {
                PassiveSkillCfg passive_skill_cfg = CfgManager.GetConfigById<PassiveSkillCfg>(passive_skill_id);
                if (passive_skill_cfg != null)
                {
                    value = passive_skill_cfg.ForceIndexValue;  //战力技能系数
                    rate = passive_skill_cfg.ForceIndexRatio;  //战力技能百分比
                }
            }
        }

        /// <summary>
        /// Bit flags: excludeCheckType in InputValidation is an OR of these to skip checks, so 6
        /// skips the length and sensitive checks. The checks run in the order empty, length,
        /// mixture, sensitive, not in flag order.
        /// </summary>
        private enum InputCheckType
        {
            Empty = 1,          //检查为空
            OverLength = 2,     //检查长度
            Sensitive = 4,      //敏感检查
            Mixture = 8         //混合输入检查
        }

        [ExportToLua]
        public static bool InputValidation(string name, int maxLength, int excludeCheckType = 0)
        {
            // Each check runs unless its bit is set in excludeCheckType; the first failure shows
            // its tip and returns false.
            if ((excludeCheckType & (int)InputCheckType.Empty) == 0 && string.IsNullOrEmpty(name))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Input_Empty"));
                return false;
            }

            // Length is counted by CalculateMixedTextLength; the tip fills %1 with maxLength / 2
            // and %2 with maxLength, so 12 gives 6 and 12.
            if ((excludeCheckType & (int)InputCheckType.OverLength) == 0 && QCommon.CalculateMixedTextLength(name) > maxLength)
            {
                string tips = QLanguage.GetLangCustom("Input_OverLength");
                tips = tips.Replace("%1", (maxLength / 2).ToString());
                tips = tips.Replace("%2", maxLength.ToString());
                QCommon.CreateAutoTips(tips);
                return false;
            }

            if ((excludeCheckType & (int)InputCheckType.Mixture) == 0 && !IsValidateMixedInput(name))
            {
                QCommon.CreateAutoTips(QLanguage.GetLangCustom("Common_Input_Mixture"));
                return false;
            }

            // The filter is initialized before the search, and a single FindSensitive call from
            // offset 0 decides whether any sensitive word is present.
            if ((excludeCheckType & (int)InputCheckType.Sensitive) == 0)
            {
                SensitiveFilter sensitiveFilter = SensitiveFilter.Instance;
                sensitiveFilter.Init();
                int offset = 0;
                string replacement;
                if (sensitiveFilter.FindSensitive(name.ToCharArray(), ref offset, out replacement))
                {
                    QCommon.CreateAutoTips(QLanguage.GetLangCustom("Input_Sensitive"));
                    return false;
                }
            }
            return true;
        }

        public static void FilterSensitive(ref string text)
        {
            // Masks sensitive words with asterisks. After each hit, replacement.Length characters
            // from offset are overwritten and offset steps past them, so a hit is taken to leave
            // offset at the start of the match. The loop ends once offset reaches the end of the
            // text, so it relies on FindSensitive advancing offset when no word is found.
            SensitiveFilter sensitiveFilter = SensitiveFilter.Instance;
            sensitiveFilter.Init();
            int offset = 0;
            char[] orgs = text.ToCharArray();
            while (offset < text.Length)
            {
                string replacement;
                if (sensitiveFilter.FindSensitive(orgs, ref offset, out replacement))
                {
                    for (int i = 0; i < replacement.Length; ++i)
                    {
                        orgs[offset + i] = '*';
                    }
                    offset += replacement.Length;
                }
            }
            text = new string(orgs);
        }

        /// <returns>
        /// CalculateMixedTextLength 混合中文:2 英文:1 输入并获得字符长度，
        /// 当前需求名字长度为：中文算2个长度，其余字符算1个长度。
        /// </returns>
        [ExportToLua]
        public static int CalculateMixedTextLength(string text)
        {
            // Example: abc followed by two Chinese characters counts 3 + 4 = 7. text must not be
            // null.
            int count = 0;
            for (int i = 0; i < text.Length; ++i)
            {
                char current = text[i];
                if (QRoleBasicSupportFuncs.IsChinese(current))
                {
                    count += 2;
                }
                else
                {
                    ++count;
                }
            }
            return count;
        }

        // CheckMixed # 方法为输入英文后，就不能再输入中文。输入中文后，就不能再输入英文。 
        private static bool IsValidateMixedInput(string text)
        {
            // An empty or null string is invalid, and so is one holding both English and Chinese;
            // otherwise every character must be a digit, an English letter or a Chinese character.
            // abc123 passes, ab_1 fails on the underscore. Char.IsDigit also accepts non-ASCII
            // decimal digits.
            bool result = true;
            if (!String.IsNullOrEmpty(text))
            {
                if (QRoleBasicSupportFuncs.HasEnglishChar(text) && QRoleBasicSupportFuncs.HasChineseChar(text))
                {
                    result = false;
                }
                else
                {
                    for (int i = 0; i < text.Length; ++i)
                    {
                        char current = text[i];
                        // 数字 or 英文 or 中文
                        if (!Char.IsDigit(current) 
                            && !QRoleBasicSupportFuncs.IsEnglish(current) 
                            && !QRoleBasicSupportFuncs.IsChinese(current))
                        {
                            result = false;
                            break;
                        }
                    }
                  }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// endTime is either display text or a number of seconds as text, depending on timeType; a
        /// useState other than 0 makes DisplayTimeInfo leave the labels as they are.
        /// </summary>
        public struct TimeInfo
        {
            public FashionTimeType timeType;
            public string endTime;
            public int useState;
        }

        /// <summary>
        /// None hides both labels, and a non-zero useState returns before any change. EndByTime
        /// shows endTime in the end-at text; StartAtCreate and StartAtUse parse endTime as seconds
        /// and show it through Sec2TimeWithDay, so it must be numeric. Both show the plain label
        /// and hide the countdown; other types change nothing.
        /// </summary>
        public static void DisplayTimeInfo(UILabel label, QCountDownLabelController labelController, ref QCommon.TimeInfo timeInfo)
        {

            if (timeInfo.timeType == FashionTimeType.None)
            {
                label.gameObject.SetActive(false);
                labelController.gameObject.SetActive(false);
                return;
            }

            if (timeInfo.useState != 0)
            {
                return;
            }
                
            switch (timeInfo.timeType)
            {
                case FashionTimeType.EndByTime:
                {
                    labelController.gameObject.SetActive(false);
                    label.gameObject.SetActive(true);
                    label.text = QLanguage.GetLangCustom("SpecialEquipment_Time_EndAtTime_Start").Replace("%1", timeInfo.endTime);
                }
                break;
                case FashionTimeType.StartAtCreate:
                case FashionTimeType.StartAtUse:
                {
                    labelController.gameObject.SetActive(false);
                    label.gameObject.SetActive(true);
                    label.text = QLanguage.GetLangCustom("SpecialEquipment_Time_StartAtUse_Start").Replace("%1", QCommon.Sec2TimeWithDay(int.Parse(timeInfo.endTime)));
                }
                break;
            }
        }

        public static int GetFashionItemIDFromBag(int bagID)
        {
            // Non-positive bag ids, a missing bag item and a missing fashion config all give 0.
            if (bagID > 0)
            {
                QBagFashionItem fashionItem = QYBagData.Instance.GetFashionInBag(bagID);
                FashionCfg fashionCfg = fashionItem != null ? fashionItem.GetFashionCfg() : null;
                return fashionCfg != null ? fashionCfg.ItemId : 0;
            }

            return 0;
        }

        // UIEventListener.OnClick
        [ExportToLua]
        public static void RegisterClickEvent(Transform component, object luaFunc, object luaTable)
        {
            // Assigns rather than adds, so this replaces any earlier click handler, and a null
            // luaFunc clears it. With luaTable the table is passed first, so a Lua method gets its
            // self, then the clicked object.
            if (luaFunc == null)
            {
                UIEventListener.Get(component.gameObject).onClick = null;
            }
            else
            {
                UIEventListener.Get(component.gameObject).onClick = delegate (GameObject go)
                {
                    if (luaFunc != null)
                    {
                        if (luaTable != null)
                        {
                            ((LuaInterface.LuaFunction)luaFunc).Call( luaTable, go);
                        }
                        else
                        {
                            ((LuaInterface.LuaFunction)luaFunc).Call( go);
                        }
                    }
                };
            }
        }

        // UIEventListener.OnPress
        [ExportToLua]
        public static void RegisterPressEvent(Transform component, object luaFunc, object luaTable)
        {
            // Same replacement rule as RegisterClickEvent; the press flag is passed after the
            // object.
            if (luaFunc == null)
            {
                UIEventListener.Get(component.gameObject).onPress = null;
            }
            else
            {
                UIEventListener.Get(component.gameObject).onPress = delegate (GameObject go, bool press)
                {
                    if (luaFunc != null)
                    {
                        if (luaTable != null)
                        {
                            ((LuaInterface.LuaFunction)luaFunc).Call( luaTable, go, press);
                        }
                        else
                        {
                            ((LuaInterface.LuaFunction)luaFunc).Call( go, press);
                        }
                    }
                };
            }
        }

        [ExportToLua]
        public static void RegisterOnDragEvent(Transform component, object luaFunc, object luaTable)
        {
            // Always assigns a wrapper, even for a null luaFunc, and that wrapper then does
            // nothing; it replaces any earlier drag handler.
            UIEventListener.Get(component.gameObject).onDrag = delegate (GameObject go, Vector2 delta)
            {
                if (luaFunc != null)
                {
                    if (luaTable != null)
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call( luaTable, go, delta);
                    }
                    else
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call( go, delta);
                    }
                }
            };
        }

        //UIEventListener.OnChange
        [ExportToLua]
        public static void RegisterOnChangeEvent(UISlider component, object luaFunc, object luaTable)
        {
            // Added to the slider's onChange list rather than assigned, so repeated registrations
            // all fire.
            component.onChange.Add(new EventDelegate(delegate ()
                {
                    if (luaFunc != null)
                    {
                        if (luaTable != null)
                        {
                            ((LuaInterface.LuaFunction)luaFunc).Call( luaTable);
                        }
                        else
                        {
                            ((LuaInterface.LuaFunction)luaFunc).Call();
                        }
                    }
                }));
        }


        [ExportToLua]
        public static void RegisterUIGridOnReposition(UIGrid grid, object luaFunc, object luaTable)
        {
            // Replaces the grid's reposition callback; the Lua function gets only the table, if
            // one is given.
            grid.onReposition = delegate ()
            {
                if (luaFunc != null)
                {
                    if (luaTable != null)
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call( luaTable);
                    }
                    else
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call();
                    }
                }
            };
        }

        // UIEventListener.OnDragFinish
        [ExportToLua]
        public static void RegisterOnDragFinishedEvent(UISlider component, object luaFunc, object luaTable)
        {
            // Replaces the slider's drag-finished callback.
            component.onDragFinished = delegate ()
            {
                if (luaFunc != null)
                {
                    if (luaTable != null)
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call( luaTable);
                    }
                    else
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call();
                    }
                }
            };
        }

        // UIEventListener.OnChange
        [ExportToLua]
        public static void RegisterOnItemChangeEvent(QGridLoop gridloop, object luaFunc, object luaTable)
        {
            // The item callback receives the cell info; the second delegate slot is set to null.
            gridloop.SetDelegate(delegate (QGridLoop.CellInfo cellInfo)
            {
                if (luaFunc != null)
                {
                    if (luaTable != null)
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call( luaTable, cellInfo);
                    }
                    else
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call( cellInfo);
                    }
                }
            }, null);
        }

        [ExportToLua]
        public static void RegisterQGridLoopExEvent(QGridLoopEx gridloopEx, object luaFuncChangeItem, object luaFuncChangePage, object luaTable)
        {
            // Item and page callbacks share one Lua table, which each passes first when present.
            gridloopEx.SetDelegate(delegate (QGridLoopEx.CellInfo cellInfo)
            {
                if (luaFuncChangeItem != null)
                {
                    if (luaTable != null)
                    {
                        ((LuaInterface.LuaFunction)luaFuncChangeItem).Call( luaTable, cellInfo);
                    }
                    else
                    {
                        ((LuaInterface.LuaFunction)luaFuncChangeItem).Call( cellInfo);
                    }
                }
            }, delegate ()
            {
                if (luaFuncChangePage != null)
                {
                    if (luaTable != null)
                    {
                        ((LuaInterface.LuaFunction)luaFuncChangePage).Call( luaTable);
                    }
                    else
                    {
                        ((LuaInterface.LuaFunction)luaFuncChangePage).Call();
                    }
                }
            });
        }

        // UIEventListener.OnFinish
        [ExportToLua]
        public static void RegisterOnFinish(UITweener t, object luaFunc, object luaTable)
        {
            // Added to onFinished, so it stacks with earlier registrations on the same tween.
            t.onFinished.Add(new EventDelegate(delegate ()
            {
                if (luaFunc != null)
                {
                    if (luaTable != null)
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call( luaTable);
                    }
                    else
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call();
                    }
                }
            }));
        }

        [ExportToLua]
        public static void RegisterToggleOnChange(UIToggle toggle, object luaFunc, object luaTable)
        {
            // Added to the toggle's onChange list; the Lua function gets no toggle state, only the
            // table when one is given.
            toggle.onChange.Add(new EventDelegate(delegate ()
            {
                if (luaFunc != null)
                {
                    if (luaTable != null)
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call( luaTable);
                    }
                    else
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call();
                    }
                }
            }));
        }

        [ExportToLua]
        public static void RegisterInputOnChange(UIInput input, object luaFunc, object luaTable)
        {
            // Added to the input's onChange list; the Lua function gets no text, only the table
            // when one is given.
            input.onChange.Add(new EventDelegate(delegate ()
            {
                if (luaFunc != null)
                {
                    if (luaTable != null)
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call( luaTable);
                    }
                    else
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call();
                    }
                }
            }));
        }

        [ExportToLua]
        public static void RegisterUIScrollViewOnDragToBound(UIScrollView view, object luaFunc, object luaTable)
        {
            // With a table the bound type is passed as an int; without one it is cast to double
            // first.
            view.onDragToBound = delegate (int type)
            {
                if (luaFunc != null)
                {
                    if (luaTable != null)
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call( luaTable, type);
                    }
                    else
                    {
                        ((LuaInterface.LuaFunction)luaFunc).Call((double)type);
                    }
                }
            };
        }


        [ExportToLua]
        public static void SetProtoBufferPointer(IntPtr protoPtr)
        {
            // Stores the pointer in a static field of QMessageService.
            QMessageService.ProtoBufferPointer = protoPtr;
        }

        public static BaseLua AddBaseLua(GameObject obj, string luaFile)
        {
            // An empty or null luaFile adds no component and returns null; otherwise the component
            // gets the file name before LoadLuaFile runs.
            if (!string.IsNullOrEmpty(luaFile))
            {
                BaseLua baseLua = obj.AddComponent<BaseLua>();
                baseLua.luaFile = luaFile;
                baseLua.LoadLuaFile();
                return baseLua;
            }
            return null;
        }

        [ExportToLua]
        public static bool isApplePlatform
        {
            get
            {
                // True on the iPhone player, the macOS player and the macOS editor.
                return (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer
                    || Application.platform == RuntimePlatform.OSXEditor);
            }
        }

        [ExportToLua]
        public static byte[] StringToByte(string param)
        {
            // UTF-8 bytes of param; a null string throws.
            return System.Text.Encoding.UTF8.GetBytes(param);
        }

        public static int Get2Power(int value)
        {
            // Finds p with 2^p equal to value by float comparison: 8 gives 3 and 1 gives 0. value
            // is expected to be a positive power of two.
            int p = 0;
            while (Math.Abs(value - Mathf.Pow(2, p)) > float.Epsilon)
                ++p;

            return p;
        }

        [ExportToLua]
        public static void SendSelfMessage(int channel, string content)
        {
            QChatService.Instance.SendSelfMessage((ChannelType)channel, content);
        }

        [ExportToLua]
        public static void SetToggleActivateObject(UIToggledObjects toggledObjects, int index, GameObject go)
        {
            // Replaces the object at index in the activate list; a null component or an index at
            // or past Count is ignored.
            if (null != toggledObjects && index < toggledObjects.activate.Count)
            {
                toggledObjects.activate[index] = go;
            }
        }

        public static Texture2D ScaleTexture(Texture2D src, int targetWidth, int targetHeight)
        {
            // Bilinear resample into a new texture of the same format without mipmaps: each target
            // pixel samples the source at j / width and i / height, so a 4-pixel-wide target
            // samples u 0, 0.25, 0.5 and 0.75. GetPixelBilinear needs a readable source; src is
            // not changed, and Apply uploads the result.
            Texture2D result = new Texture2D(targetWidth, targetHeight, src.format, false);

            for (int i = 0; i < result.height; ++i)
            {
                for (int j = 0; j < result.width; ++j)
                {
                    Color newColor = src.GetPixelBilinear((float)j / (float)result.width, (float)i / (float)result.height);
                    result.SetPixel(j, i, newColor);
                }
            }
            result.Apply();
            return result;
        }

        public static int RandomByWeight(List<int> weights)
        {
            // Draws rate from 1 to 99999, since the int Range excludes its upper bound, and maps
            // it into (0, 1). The loop walks cumulative shares and returns the first index whose
            // band holds temp: weights 1 and 3 give shares 0.25 and 0.75, so 0.2 picks 0 and 0.6
            // picks 1. An empty list returns -1, as does a zero total, where each share is NaN.
            int random = -1;
            int maxWeight = 100000;
            int allWeight = 0;
            for (int i = 0; i < weights.Count; i++)
            {
                allWeight += weights[i];
            }

            int rate = UnityEngine.Random.Range(1, maxWeight);
            float temp = rate * 1.0f / maxWeight;
            float addUpTemp = 0.0f;

            for (int i = 0; i < weights.Count; i++)
            {
                float expectedWeight = weights[i] * 1.0f / allWeight;
                if (temp >= (addUpTemp) && temp <= (expectedWeight + addUpTemp))
                {
                    random = i;
                    break;
                }
                else
                {
                    addUpTemp += expectedWeight;
                }
            }

            return random;
        }

        [ExportToLua]
        public static void RegisterShowContentsEvent(ChatBlock obj, object luaFunc = null, object luaTable = null)
        {
            // A null block is ignored; the Lua function and table go to ShowContents after a null
            // first argument.
            if (obj != null)
            {
                obj.ShowContents(null, luaFunc, luaTable);
            }
        }

        [ExportToLua]
        public static void RegisterLinkClickEventForLabel(UILabel lbl, object luaFunc, object luaTable)
        {
            // Adds a collider sized to the label so it can be clicked. Each click resolves the
            // link under the last hit point and passes the label and that link text to Lua; the
            // handler replaces any earlier onClick.
            if (lbl != null)
            {
                NGUITools.AddWidgetCollider(lbl.gameObject);
                UIEventListener.Get(lbl.gameObject).onClick = delegate (GameObject obj)
                {
                    string url = lbl.GetUrlAtPosition(UICamera.lastHit.point);
                    if (luaFunc != null)
                    {
                        if (luaTable != null)
                        {
                            ((LuaInterface.LuaFunction)luaFunc).Call( luaTable, lbl, url);
                        }
                        else
                        {
                            ((LuaInterface.LuaFunction)luaFunc).Call( lbl, url);
                        }
                    }
                };
            }
        }

        [ExportToLua]
        public static void RemoveRegisterLinkClickEventForLabel(UILabel lbl)
        {
            // Undoes RegisterLinkClickEventForLabel by destroying the label's collider and its
            // UIEventListener component.
            if (lbl != null)
            {
                Collider collider = lbl.GetComponent<Collider>();
                if (collider != null)
                {
                    GameObject.Destroy(collider);
                }

                UIEventListener eventlistener = lbl.GetComponent<UIEventListener>();
                if (eventlistener != null)
                {
                    GameObject.Destroy(eventlistener);
                }
            }
        }

        [ExportToLua]
        public static void CallBaseLuaFunction(QUIManager.UI_Instance instance, string funcName, int param)
        {
            // The int is wrapped in an object array for CallLuaFunction; the instance's root must
            // carry a BaseLua.
            if (instance != null)
            {
                BaseLua baseLua = instance.objRoot.GetComponent<BaseLua>();
                object[] args = new object[] { param };
                baseLua.CallLuaFunction(funcName, args);
            }
        }

        [ExportToLua]
        public static void CreatePersonalZoneUI(int specific_player_id)
        {
            // A blacklisted player gets a tip; otherwise the target id is stored on QMomentsData
            // before the friendship request is sent.
            if (QFriendData.Instance.IsInBlackList(specific_player_id))
            {//是否在黑名单中
                CreateAutoTips(QLanguage.GetLangCustom("Moments_Zone_View_Self_Error"), (int)TipsType.FLY, 1, 0);
                return;
            }
            QMomentsData.Instance.other_player_id = specific_player_id;
            QMomentsData.Instance.RequestGetFriendShip();
        }

        public static void CreatePersonalZoneUIResult(int specific_player_id)
        {
            // This MiscCfg row's Para1 is the level needed to open any zone; viewing your own zone
            // or another's below it shows a different tip.
            MiscCfg cfg = CfgManager.GetConfigById<MiscCfg>(950001);
            int limit = int.Parse(cfg.Para1);
            if (QYPlayerInfoData.Instance.PlayerId == specific_player_id)
            {
                if (QYPlayerInfoData.Instance.Level < limit)
                {
                    CreateAutoTips(QLanguage.GetLangCustom("Moments_Zone_Lv_Limit"), (int)TipsType.FLY, 1, 0);
                    return;
                }

            }
            else
            {
                if (QYPlayerInfoData.Instance.Level < limit)
                {
                    CreateAutoTips(QLanguage.GetLangCustom("Moments_Other_Zone_Lv_Limit"), (int)TipsType.FLY, 1, 0);
                    return;
                }
            }
            // Finds an open zone UI whose Lua specific_player_id matches; the loop does not stop
            // early, so the last match is kept. All zone UIs are then told to close, after which
            // the match is moved to the stack top, or else a new zone UI is created and given the
            // id through set_specific_player_id.
            List<QUIManager.UI_Instance> exist_instance_list = QUIManager.Instance.GetAllUIByName("UI_PersonalZone");
            QUIManager.UI_Instance exist_instance = null;
            for (int i = 0; i < exist_instance_list.Count; i++)
            {
                BaseLua baseLua = exist_instance_list[i].objRoot.GetComponent<BaseLua>();
                int player_id = baseLua.GetLuaValueFromKey<int>("specific_player_id", 0);
                if (specific_player_id == player_id)
                {
                    exist_instance = exist_instance_list[i];
                }
            }
            QEventCenter.Instance.SendEvent(QEventType.CloseAllUIPersonalZone);
            if (exist_instance != null)
            {//如果有同一个ID的UI则导出来
                QUIManager.Instance.AddUIToStackTop(exist_instance);
            }
            else
            {
                QUIManager.UI_Instance ui_instance = QUIManager.Instance.CreateUI("UI_PersonalZone");
                BaseLua baseLua = ui_instance.objRoot.GetComponent<BaseLua>();
                object[] args = new object[] { specific_player_id };
                baseLua.CallLuaFunction("set_specific_player_id", args);
            }
        }

        public static void SetLabel(Transform trans, string ctx)
        {
            // A null transform or a missing UILabel is ignored.
            if (trans != null)
            {
                UILabel lbl = trans.GetComponent<UILabel>();
                if (lbl != null)
                {
                    lbl.text = ctx;
                }
            }
        }
        #endregion
    }
}
