using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// The egg model of the egg shop (added by QShopOpenEggUIController to the loaded model):
    /// plays the shop's clips (QShopOpenEggUIController.OPENEGG_ANIM_*) for the curtain opening,
    /// idling, the player's one or ten eggs being chosen, and opening them, and goes back to idling
    /// after each clip. The shop waits for it: SHOP_OPENEGG_ANIM_SHOW with 0 once the curtain is
    /// open (the shop takes input), and with 1 after each opening round (the shop plays the next
    /// round or shows what the eggs gave). A clip the model lacks takes no time.
    /// </summary>
    public class QShopOpenEggAnim : MonoBehaviour
    {
        private Animation _animation;

        void Awake()
        {
            _animation = GetComponentInChildren<Animation>();
        }

        void Start()
        {
            Invoke("CurtainOpened", Play(QShopOpenEggUIController.OPENEGG_ANIM_CURTAIN_OPEN, true));
        }

        public void PlayIdle()
        {
            Play(QShopOpenEggUIController.OPENEGG_ANIM_SQUIRREL_IDLE, false);
        }

        public void PlayOperateLevel1()
        {
            Play(QShopOpenEggUIController.OPENEGG_ANIM_OPERATE_LEVEL_1, true);
        }

        public void PlayOperateLevel10()
        {
            Play(QShopOpenEggUIController.OPENEGG_ANIM_OPERATE_LEVEL_10, true);
        }

        /// <summary>
        /// A crit (a rare pet) plays the same clip; the shop adds its own tip for it.
        /// </summary>
        public void PlayOpenEgg1(bool crit)
        {
            Invoke("RoundOver", Play(QShopOpenEggUIController.OPENEGG_ANIM_OPENEGG_1, true));
        }

        /// <summary>
        /// Ten eggs open two at a time, one round per pair.
        /// </summary>
        public void PlayOpenEgg10(bool crit1, bool crit2)
        {
            Invoke("RoundOver", Play(QShopOpenEggUIController.OPENEGG_ANIM_OPENEGG_10, true));
        }

        private void CurtainOpened()
        {
            QEventCenter.Instance.SendEvent(QEventType.SHOP_OPENEGG_ANIM_SHOW, 0);
        }

        private void RoundOver()
        {
            QEventCenter.Instance.SendEvent(QEventType.SHOP_OPENEGG_ANIM_SHOW, 1);
        }

        /// <summary>
        /// Plays a clip and returns its length; 0 when the model lacks it.
        /// </summary>
        private float Play(string clip, bool thenIdle)
        {
            if (_animation == null || _animation[clip] == null)
            {
                return 0f;
            }
            CancelInvoke("PlayIdle");
            _animation.Play(clip);
            float length = _animation[clip].clip.length;
            if (thenIdle)
            {
                Invoke("PlayIdle", length);
            }
            return length;
        }
    }
}
