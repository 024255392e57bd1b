using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// The egg model of the egg shop (added by QShopOpenEggUIController to the loaded model):
    /// plays its clips for idling, for the player's one or ten eggs being chosen, and for opening
    /// them; an opening with a rare pet (crit) has its own clip. The egg goes back to idling
    /// after each clip.
    /// </summary>
    public class QShopOpenEggAnim : MonoBehaviour
    {
        private const string ANIM_IDLE = "idle";
        private const string ANIM_OPERATE_1 = "operate_1";
        private const string ANIM_OPERATE_10 = "operate_10";
        private const string ANIM_OPEN_1 = "open_1";
        private const string ANIM_OPEN_1_CRIT = "open_1_crit";
        private const string ANIM_OPEN_10 = "open_10";
        private const string ANIM_OPEN_10_CRIT = "open_10_crit";

        private Animation _animation;

        void Awake()
        {
            _animation = GetComponentInChildren<Animation>();
        }

        public void PlayIdle()
        {
            Play(ANIM_IDLE, false);
        }

        public void PlayOperateLevel1()
        {
            Play(ANIM_OPERATE_1, true);
        }

        public void PlayOperateLevel10()
        {
            Play(ANIM_OPERATE_10, true);
        }

        public void PlayOpenEgg1(bool crit)
        {
            Play(crit ? ANIM_OPEN_1_CRIT : ANIM_OPEN_1, true);
        }

        /// <summary>
        /// Ten eggs open in two strikes; either being a crit gives the crit clip.
        /// </summary>
        public void PlayOpenEgg10(bool crit1, bool crit2)
        {
            Play(crit1 || crit2 ? ANIM_OPEN_10_CRIT : ANIM_OPEN_10, true);
        }

        private void Play(string clip, bool thenIdle)
        {
            if (_animation == null || _animation[clip] == null)
            {
                return;
            }
            CancelInvoke("PlayIdle");
            _animation.Play(clip);
            if (thenIdle)
            {
                Invoke("PlayIdle", _animation[clip].clip.length);
            }
        }
    }
}
