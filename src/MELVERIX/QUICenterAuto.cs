/*
 * Scrolls the parent list so this item is centred. A parent UICenterOnChild takes priority;
 * otherwise a clipped parent panel is sprung there directly. QEnhanceParam only holds data.
 */
using UnityEngine;

namespace MELVERIX
{
    /// <summary>
    /// 滑动自动触发CenterOnChild
    /// </summary>
    [ExportToLua]
    public class QUICenterAuto : MonoBehaviour
    {

        [ExportToLua]
        public float    springStrength = 6.0f;

        [ExportToLua]
        public void CenterAuto()
        {
            UICenterOnChild centerOnChild = NGUITools.FindInParents<UICenterOnChild>(gameObject);
            UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
            if (centerOnChild != null)
            {
                // A disabled UICenterOnChild does nothing, with no fall-back to the panel path.
                if (centerOnChild.enabled)
                {
                    centerOnChild.CenterOn(transform);
                }
            }
            else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
            {
                UIScrollView sv = panel.GetComponent<UIScrollView>();
                
                // The target is the item's negated panel-space position; axes the scroll view
                // can't move keep the current position.
                Vector3 distance = -panel.cachedTransform.InverseTransformPoint(transform.position);
                if (!sv.canMoveHorizontally) distance.x = panel.cachedTransform.localPosition.x;
                if (!sv.canMoveVertically) distance.y = panel.cachedTransform.localPosition.y;
             
                SpringPanel.Begin(panel.cachedGameObject, distance, springStrength);


            }
        }
    }

    public class QEnhanceParam
    {
        public bool isLevelUp;
        public int enhancedLevel;
        public int oldProgress;
        public int enhancedProgress;
        public int NewMaxNum;
    }
}
