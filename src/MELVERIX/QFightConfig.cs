/*
 * Holds the tuning values for combat presentation: skill-name display timings, energy fly-in
 * timings, combat speed, barrage text layout and colours, and combat dialogue tweens. Most values
 * are constants, but the arrays, the list and IsInSkillEditor are static fields that other code
 * can change at runtime. Two helpers read the tables: GetSkillNameAheadTime picks a skill-name
 * lead time from the player's level, and GetBarrageColor turns a colour id into a barrage colour.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    public class QFightConfig
    {
        public const float SkillName_Ahead = 0.8f;
        public const float SkillName_Persist = 0.7f;
        /// <summary>
        /// Each entry packs a level range as min * 10000 + max, which GetSkillNameAheadTime splits
        /// with / and %. For example, 130 * 1000 + 18 = 130018 gives levels 13 to 18, and 370999
        /// gives 37 to 999.
        /// </summary>
        public static int[] SkillName_Ahead_Level = new int[] { 10006, 70012, 130 * 1000 + 18, 190 * 1000 + 24, 250 * 1000 + 30, 310 * 1000 + 36, 370*1000+999};
        /// <summary>
        /// Matched to SkillName_Ahead_Level by index, so both arrays must keep the same length.
        /// </summary>
        public static float[] SkillName_Ahead_Time = new float[] { 0.6f, 0.65f, 0.7f, 0.75f, 0.8f, 0.8f, 0.8f };
        public const float SkillName_AheadLong = 1.0f;
        public const float SkillName_PersistLong = 0.8f;
        public const float SkillName_TweenScale_Duration = 0.15f;
        public const float SkillName_TweenPosition_Duration = 0.15f;

        public const float Guide_Beast_Duration = 5.0f;

        public const float Energy_Fly_Delay = 0.1f;
        public const float Energy_Fly_Duration = 1.0f;
        public const float Energy_Fly_Persist = 0.3f;
        public const float Energy_Add_Delay = 0.2f;

        public static bool IsInSkillEditor = false;
        public static float[] CombatTimeScale = { 1.18f, 2f };
        public const float CombatMultiPlayerTimeScale = 1.5f; //多人副本中战斗流程的时间倍率
        public const int SpeedUpLevelLimit = 15;
        
        public const float PlayDeadDropFxDuration = 5.0f;
        public const int ShowHostBtnLevel = 15;
        public const int UseHostBtnLevel = 20;

        #region 弹幕
        public enum BarrageFlyType
        {
            FLY_IN_OUT,
            FLY_UNIFORM
        }
        public const int MAX_BARRAGE_DIS_LINE = 8;
        public static float[] Fly_In_PosX = { 250f, 350f };//进入屏幕在右边移动
        public static float[] Fly_Out_PosX = { -350f, -250f };//走出屏幕在左边移动
        public const float Fly_In_Screen = 1.5f;
        public const float Persisit_In_Screen = 5.0f;
        public const float Fly_Out_Screen = 2f;
        public const int Barrage_Font_Size = 40;
        public static List<int> BarrageWeight = new List<int> { 5,5 };
        public const float BarrageFrequence = 2f;//弹幕出现的间隔时间
        public const float Fly_ScreenWithUniform = 10f;//从右向左一致
		
		//序章语音
        public const float PrologueDelay = 5f; //开场动画延迟时间
        public const float PrologueDuration = 4f; //开场语音时长
        #endregion
        
        #region 副本对白
        public static Color[] BarrageColorArray = new Color[] 
	    {
		    Color.white,
		    new Color(10f/255f, 10f/255f, 0),
		    new Color(0, 170f/255f, 1f),
		    Color.green,
		    new Color(90f / 255f, 0, 1f),
		    new Color(0, 60f / 255f, 1f),
		    new Color(1f, 0, 155f / 255f),
		    new Color(170f / 255f, 0, 1f),
		    new Color(1f, 100f / 255f, 0),
		    Color.red,
		    new Color(1f, 230f/255f, 0f),
		    new Color(1f, 170f / 255f, 0f)
		};
        
        public const float CombatDialogTweenPositionTime = 0.5f;
        public const float CombatDialogTweenAlphaTime = 0.8f;
        public const float CombatDialogCutsceneOffY = 0;
        #endregion
        
        public static float GetSkillNameAheadTime(int player_count)
        {
            // The level table is used only for one player, outside the skill editor, and while
            // QFirstCombat.CombatInstance is null. Every other case returns the fixed
            // SkillName_Ahead.
            if(QFirstCombat.CombatInstance == null && !IsInSkillEditor && player_count == 1)
            {
                for(int i=0;i<SkillName_Ahead_Level.Length;i++)
                {
                    int minLevel = SkillName_Ahead_Level[i] / 10000;
                    int maxLevel = SkillName_Ahead_Level[i] % 10000;
                    // The first matching range wins. A level outside every range, such as 0 or
                    // 1000, ends the loop and falls through to SkillName_Ahead.
                    if(QYPlayerInfoData.Instance.Level >= minLevel && QYPlayerInfoData.Instance.Level <= maxLevel)
                    {
                        return SkillName_Ahead_Time[i];
                    }
                }
            }
            return QFightConfig.SkillName_Ahead;
        }

        public static Color GetBarrageColor(int color_id)
        {
            // An id at or past the array length, such as 12, falls back to index 0, which is
            // white.
            color_id = (color_id < BarrageColorArray.Length) ? color_id : 0;
            return BarrageColorArray[color_id];
        }
        
    }
}
