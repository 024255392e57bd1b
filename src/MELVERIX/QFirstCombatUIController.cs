/*
 * Shows the first combat's elapsed time as whole seconds by polling QFirstCombat.CombatInstance
 * each frame; the label keeps its last value once the instance is gone.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QFirstCombatUIController : QBaseController
    {
        private UILabel TotalTime;

        protected override void PreInit()
        {
            this.InitUI();
        }

        private void InitUI()
        {
            Transform panel = this.transform.Find("Root/Panel");
            Transform top = panel.Find("Anchor_Top");
            this.TotalTime = top.Find("TotalTime/Time").GetComponent<UILabel>();
            this.TotalTime.text = "0";
        }

        void Update()
        {
            if (QFirstCombat.CombatInstance != null)
                this.TotalTime.text = ((int) QFirstCombat.CombatInstance.TotalTime).ToString();
        }
    }
}
