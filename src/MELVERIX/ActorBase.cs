/*
 * Holds the per-actor state for one spawned model: its configs, scene instance, equipment models,
 * attachment transforms and effect lists. Reset reinitialises a reused actor and must run before
 * the other members, since it sets AnimConfig and the player-type test that AnimModelKeyString and
 * face lookup rely on. Bone lookups resolve paths from AnimConfig against Instance's hierarchy.
 */
using MELVERIX;
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    [ExportToLua]
    public class ActorBase
    {
        [ExportToLua] public int ActorType;
        [ExportToLua] public CfgBase Config;
        [ExportToLua] public AnimationCfg AnimConfig;
        [ExportToLua] public GameObject Instance;
        [ExportToLua] public EquipmentModelStruct ClothesModel;
        [ExportToLua] public EquipmentModelStruct WeaponModel;
        public Transform Weapon1;
        public Transform Weapon2;
        public Transform Shadow;
        public int FaceId;
        public Transform FaceParent;
        public Transform Face;
        public float Scale = 1;
        public List<QFxManager.FxInfo> AllFx;
        public List<QFxManager.FxInfo> AllWeaponFx;
        public Dictionary<string, List<AnimationEffectStruct>> AllAnimFxDic;
        public int ClothesIndex; 

        public int IsBattle; //0,1,2 平时、Battle、Action切换时
        /// <summary>
        /// True for actor types 1 and 9; Reset applies the same test inline.
        /// </summary>
        [ExportToLua]
        public bool IsPlayerConfig
        {
            get { return ActorType == 1 || ActorType == 9; }
        }

        public string AnimModelKeyString
        {
            get
            {
                if (IsPlayerConfig)
                {
                    var res = AnimConfig.Model;

                    // With clothes 3, mode 1 appends "_world_03", mode 2 appends "_13" and mode 0
                    // appends "_03"; D1 pads only to one digit, so clothes 12 gives "_world_012".
                    if (IsBattle == 1)
                    {
                        res += string.Format("_world_0{0:D1}", ClothesModel != null ? ClothesModel.Clothes : ClothesIndex);
                    }
                    else
                    {
                        res += string.Format("_{0:D1}{1:D1}", (IsBattle == 2 ? 1 : 0), ClothesModel != null ? ClothesModel.Clothes : ClothesIndex);
                    }
                    return res;
                }
                // Non-player actors join Model and Id with no separator.
                return AnimConfig.Model + AnimConfig.Id;
            }
        }
        public QActorController actorController;
        /// <summary>
        /// Instance must be non-null because its transform is used at once; equipment state is
        /// cleared and FaceId set to -1.
        /// </summary>
        public void Reset(int actorType, CfgBase config, AnimationCfg animConfig,int clothesIndex = 3,int isBattle=1)
        {
            Instance.transform.localRotation = Quaternion.identity;
            ActorType = actorType;
            Config = config;
            AnimConfig = animConfig;
            WeaponModel = null;
            Weapon1 = Weapon2 = null;
            Shadow = null;
            FaceId = -1;
            Face = null;
            
            // For other types FaceParent keeps whatever value it held before the reset.
            if (ActorType == 1 || ActorType == 9)
            {
                string bonePath = AnimConfig.GetBonePath("Head");
                FaceParent = bonePath != null ? Instance.transform.Find(bonePath) : null;
            }

            ClothesIndex = clothesIndex;
            IsBattle = isBattle;
        }
        [ExportToLua]
        public void SetWeaponVisible(bool visible)
        {
            if (Weapon1 != null)
                Weapon1.gameObject.SetActive(visible);
            if (Weapon2 != null)
                Weapon2.gameObject.SetActive(visible);

            // Weapon effects follow the weapon's visibility, and null entries or entries without
            // an object are skipped.
            if (AllWeaponFx != null)
            {
                for (int i = 0; i < AllWeaponFx.Count; i++)
                {
                    if (AllWeaponFx[i] != null && AllWeaponFx[i].fxObject != null)
                    {
                        AllWeaponFx[i].fxObject.SetActive(visible);
                    }
                }
            }
        }
        [ExportToLua]
        public void SetShadowVisible(bool visible)
        {
            if (Shadow != null)
                Shadow.gameObject.SetActive(visible);
        }
        /// <summary>
        /// Reports only the shadow's own active flag, not whether its parents are active.
        /// </summary>
        public bool IsShadowVisible { get { return Shadow != null && Shadow.gameObject.activeSelf; } }

        public Transform GetBoneTransform(string bone)
        {
            // Returns null when Instance or AnimConfig is missing, when the config has no path for
            // the bone, or when Find fails.
            if (Instance != null && AnimConfig != null)
            {
                string bonePath = AnimConfig.GetBonePath(bone);
                return bonePath != null ? Instance.transform.Find(bonePath) : null;
            }
            return null;
        }
    }
}
