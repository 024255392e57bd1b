/*
 * Shows the loading UI as soon as this object wakes and resets the game time scale.
 */
#region using
using UnityEngine;
#endregion

namespace MELVERIX
{
    public class QLoadingController : MonoBehaviour
    {

        void Awake()
        {
            GameObject obj = QUIManager.Instance.LoadUI("UI_Loading");
            obj.SetActive(true);

            QGameManager.Instance.ResetGameTimeScale();
        }

        

    }
}
