using UnityEngine;
using ProtoBuf;

/// <summary>
/// 用户界面初始化加载控制器
/// </summary>
namespace MELVERIX
{
    /// <summary>
    /// This class relevant with prefab: Prefabs/UI/UI_InitalizeLoad
    /// </summary>
    public class QInitalizedLoadController : QBaseController
    {
        #region Unity defined methods
        public QInitalizedLoadController() : base()
        {

        }

        protected override void PreInit()
        {
            GameObject go = null;

            {
                // Instantiates the prefab under Resources/NGUI; if it is missing, Load returns
                // null and go stays null, so nothing is created.
                go = GameObject.Instantiate(Resources.Load("NGUI/UI_Initialize_HKMacau")) as GameObject;

            }

            if (go != null)
            {
                // Renamed so the instance is found under this fixed name rather than the prefab's
                // own name plus "(Clone)".
                go.name = "UI_InitializeLoad";
            }
        }
        #endregion

        //End of class
    }


}
