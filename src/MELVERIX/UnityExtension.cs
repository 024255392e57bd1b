/*
 * Extension helpers for Unity objects. They set layers on a transform and its children, reset a
 * local transform, find a child by name, and play or cross-fade legacy Animation clips while
 * returning their play time. Others refresh an NGUI panel, tint a sprite, and compute squared
 * distances between points. Each helper works directly on the object passed in and keeps no state.
 */
using System;
using System.Linq;
using UnityEngine;

namespace MELVERIX
{
	public static class UnityExtension
	{
        /// <summary>
        /// Sets the layer on the root and its direct children only; grandchildren keep theirs.
        /// </summary>
        public static void ChangeLayer(this Transform root, int layer)
        {
            root.gameObject.layer = layer;
            for (int i = 0; i < root.childCount; ++i)
            {
                Transform child = root.GetChild(i);
                child.gameObject.layer = layer;
            }
        }

        /// <summary>
        /// Covers the whole subtree: a child with children recurses, which sets its own layer
        /// first, and a leaf is set directly.
        /// </summary>
        public static void ChangeLayerRecursively(this Transform root, int layer)
        {
            root.gameObject.layer = layer;
            for (int i = 0; i < root.childCount; ++i)
            {
                Transform child = root.GetChild(i);
                if (child.childCount > 0)
                {
                    ChangeLayerRecursively(child, layer);
                }
                else
                {
                    child.gameObject.layer = layer;
                }
            }
        }

        /// <summary>
        /// Places the transform exactly on its parent's origin with no rotation and unit scale.
        /// </summary>
        public static void LocalNormalize(this Transform transform)
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Returns the first direct child, in sibling order, whose name contains the given text
        /// anywhere, or null. Deeper descendants are not searched.
        /// </summary>
        public static Transform GetChildByPrefixName(this Transform transform, string name)
        {
            for (int i = 0; i < transform.childCount; ++i)
            {
                Transform child = transform.GetChild(i);
                if (child.name.Contains(name))
                {
                    return child;
                }
            }

            return null;
        }

        public static float PlayAnim(this Animation animation, string clip, bool loop = false)
        {
            return PlayAnim(animation, clip, 1f, loop);
        }

        /// <summary>
        /// Returns the playing time at the given speed; for example, a 2-second clip at speed 0.5
        /// gives 4. Returns 0 when the component is null or the clip is missing, and logs the
        /// missing clip.
        /// </summary>
        public static float PlayAnim(this Animation animation, string clip, float speed, bool loop = false)
        {
            if (animation != null)
            {
                var state = animation[clip];
                if (state != null)
                {
                    // Without loop, the state takes the clip's own wrap mode, which undoes any
                    // loop set by an earlier call.
                    state.wrapMode = loop ? WrapMode.Loop : state.clip.wrapMode;
                    state.speed = speed;
                    animation.Play(clip);
                    return state.clip.length / speed;
                }
                else
                {
                    QDebug.Log(DEBUG_LEVEL.DEBUG, "Animation clip " + clip + " not found", DEBUG_CATEGORY.UTILITIES, animation.gameObject, false);
                }
            }

            return 0f;
        }

        /// <summary>
        /// Same as PlayAnim, but blends from the current clip using Animation.CrossFade's default
        /// fade length.
        /// </summary>
        public static float CrossFade(this Animation animation, string clip, float speed, bool loop = false)
        {
            if (animation != null)
            {
                var state = animation[clip];
                if (state != null)
                {
                    state.wrapMode = loop ? WrapMode.Loop : state.clip.wrapMode;
                    state.speed = speed;
                    animation.CrossFade(clip);
                    return state.clip.length / speed;
                }
                else
                {
                    QDebug.Log(DEBUG_LEVEL.DEBUG, "Animation clip " + clip + " not found", DEBUG_CATEGORY.UTILITIES, animation.gameObject, false);
                }
            }

            return 0f;
        }

        public static void UpdatePanelDepth(this UIPanel panel)
        {
            if (panel != null)
            {
                // Widgets are re-sorted before draw calls are rebuilt so the rebuilt batches
                // reflect changed depths; a null panel is ignored.
                panel.SortWidgets();
                panel.RebuildAllDrawCalls();
            }
        }

         /// <summary>
         /// True tints the sprite black and false restores white, so any other color set earlier is
         /// replaced.
         /// </summary>
         public static void SetGrey(this UISprite sprite, bool b_set_grey)
        {
            if (b_set_grey)
            {
                sprite.color = Color.black;
            }
            else
            {
                sprite.color = Color.white;
            }
        }



         /// <summary>
         /// 计算两点之间的距离的平方值
         /// </summary>
         public static float DistanceSq(this Vector3 a, Vector3 b)
         {
             // Skips the square root, so results must be compared against a squared range.
             float dx = a.x - b.x;
             float dy = a.y - b.y;
             float dz = a.z - b.z;
             return dx * dx + dy * dy + dz * dz;
         }

         /// <summary>
         /// 计算两点之间的距离的平方值
         /// </summary>
         /// <param name="hWeight">高度差权重</param>
         public static float DistanceSq(this Vector3 a, Vector3 b, float hWeight)
         {
             float dx = a.x - b.x;
             float dy = a.y - b.y;
             float dz = a.z - b.z;
             // Example: a (0,2,0), b (3,0,4) and hWeight 0.25 give 9 + 1 + 16 = 26; hWeight 0
             // ignores height entirely.
             return dx * dx + dy * dy * hWeight + dz * dz;
         }
        

	}
}
