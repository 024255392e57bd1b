/*
 * Holds the state of the role select and create screen and turns its choices into role data.
 * controlStep tracks the current screen step, while the selected fields record the indices and
 * types chosen by the UI. The static list properties map a choice index to a profession or sex
 * value, and TranslateProfessionID folds those two values into one ID. The role list is read live
 * from QLoginData each time it is needed.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;


namespace MELVERIX
{
    public class QChangeProfileLogic : QBaseData
    {
        //! Enumerate
        public enum ControlStep
        {
            /// <summary>
            /// IsCreatingRole compares with &gt;, so the numeric order matters: every step after
            /// EnterGame counts as part of creation, and a new step must be placed with that in
            /// mind.
            /// </summary>
            Select = 0,
            EnterGame = 1,
            Create = 2,
            CreateGotoDetail,
            CreateDetail,
            CreateCancelDetail,
            CreateDetailToSelect,
            AfterCreate,
        };

        //! 操作步骤变量
        public ControlStep controlStep = ControlStep.Select;
        public int selectedProfessionType = (int)Profession_Type.Builder;
        public int selectedSexType = 0;
        /// <summary>
        /// -1 means no role chosen; GetSelectedRole passes this index to the range check against
        /// the role count.
        /// </summary>
        public int selectedRoleIndex = -1;

        public bool isUIReady = false;


        //! Static members
        // 玩家选择的职业列表
        private static int[] PROFESSION_TYPE_LIST
        {
            get
            {
               // Each get builds a fresh array, so the NUM_OF counts below also allocate on every
               // call.
               return new int[]{(int)Profession_Type.Builder,
                    (int)Profession_Type.Fighter,
                    (int)Profession_Type.Assassin,
                    (int)Profession_Type.Dragoon};
            }
        }

        // 玩家选择的性别列表
        private static int[] SEX_TYPE_LIST
        {
            get
            {
                return new int[]{(int)Sex_Type.GameSex_Male,
								(int)Sex_Type.GameSex_Female};
            }
        }

        // 角色名称长度限制
        public static int MAX_ROLE_NAME_LENGTH
        {
            get
            {
                return 12;
            }
        }

        // 性别类型数量
        public static int NUM_OF_SEX_TYPE
        {
            get
            {
                return SEX_TYPE_LIST.Length;
            }
        }

        // 职业类型数量
        public static int NUM_OF_PROFESSION_TYPE
        {
            get
            {
                return PROFESSION_TYPE_LIST.Length;
            }
        }

        // 最大角色数量
        public static int NUM_OF_MAXSAVE
        {
            get
            {
                return 4;
            }
        }

        //! 静态公共方法
        // 根据选择获取职业ID
        public static int GetProfessionType(int id)
        {
            // An id outside the list, such as -1 or 4, falls back to the first entry instead of
            // throwing.
            if (id > -1 && id < NUM_OF_PROFESSION_TYPE)
            {
                return PROFESSION_TYPE_LIST[id];
            }

            return PROFESSION_TYPE_LIST[0];
        }

        // 根据选择获取性别类型
        public static int GetSexType(int id)
        {
            if (id > -1 && id < NUM_OF_SEX_TYPE)
            {
                return SEX_TYPE_LIST[id];
            }

            return SEX_TYPE_LIST[0];
        }

        // 根据职业和性别类型查找职业ID
        public static int TranslateProfessionID(int professionType, int sex)
        {
            // Sex picks a block of ten and the profession type an offset inside it; for example,
            // sex 2 and type 3 give (2 - 1) * 10 + 3 = 13.
            return (sex - 1) * 10 + professionType;
        }


        //! Public service methods
        //! 返回是否处在创建流程中
        public bool IsCreatingRole()
        {
            return controlStep > ControlStep.EnterGame;
        }

        // 判断角色是否处于指定的操作
        public bool IsInControlStep(ControlStep step)
        {
            return controlStep == step;
        }

        // 获取角色列表
        List<PlayerInfo> m_playerRoleList
        {
            get
            {
                // Not cached: each access reads the current list from the login data, so it
                // reflects any change made there.
                return QLoginData.Instance.RoleList;
            }
        }
        
        // 获取角色数量
        public int GetNumberOfPlayerRole()
        {
            if (m_playerRoleList != null)
            {
                return m_playerRoleList.Count;
            }

            // -1 rather than 0 marks a missing list, so callers can tell no data apart from an
            // empty list.
            return -1;
        }

        // 获取玩家选择的角色
        public PlayerInfo GetSelectedRole()
        {
            // When the list is null, the count of -1 becomes the upper bound handed to
            // CheckInRange.
            if (QRoleBasicSupportFuncs.CheckInRange(selectedRoleIndex, -1, GetNumberOfPlayerRole()))
            {
                return m_playerRoleList[selectedRoleIndex];
            }

            return null;
        }

        // 获取职业ID
        public int GetSelectedProfessionID()
        {
            if (QRoleBasicSupportFuncs.CheckInRange(selectedProfessionType, 0, NUM_OF_PROFESSION_TYPE + 1) &&
                QRoleBasicSupportFuncs.CheckInRange(selectedSexType, 0, NUM_OF_SEX_TYPE + 1))
            {
                return TranslateProfessionID(selectedProfessionType, selectedSexType);
            }

            // Selections that fail either check fall back to the builder and male combination.
            return TranslateProfessionID((int)Profession_Type.Builder, (int)Sex_Type.GameSex_Male);
        }


        //! Overrides
        public override void Cleanup()
        {
            var filter = SensitiveFilter.Instance;
            // Uninitialises the SensitiveFilter singleton as part of this data's cleanup.
            filter.Uninit();
        }

        public bool CanEnterGame
        {
            get
            {
                // Entering is allowed only once CfgManager reports that all configuration is done.
                return CfgManager.allConfigDone;
            }
        }
    }
}
