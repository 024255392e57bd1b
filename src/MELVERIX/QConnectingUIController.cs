/*
 * Shows a reconnect waiting overlay whose panel starts hidden and appears after 5 seconds. The
 * panel then animates one to three dots, changing every 0.4s. Each time totalTime reaches waitTime
 * (15 by default) it asks for a server reconnect and restarts the count. The mask is hidden during
 * QFirstCombat.
 */
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
	public class QConnectingUIController : QBaseController
	{
		UILabel Waiting;
		float waitTime = 15;
		float time = 0;
		float totalTime = 0;
		Transform Panel;
		Transform MaskBg;
		int pointCount = 0;
	
		
		protected override void PreInit()
		{
			InitUI();
		}

		protected override void PostInit ()
		{

		}

		public void ShowWaiting(){
			if (QFirstCombat.CombatInstance == null)
				Panel.gameObject.SetActive (true);		
		}

		/// <summary>
		/// A value under 5 makes the reconnect fire before the panel appears on its own.
		/// </summary>
		public void SetWaitTime(float _time){
			this.waitTime = _time;
		}

		private void InitUI()
		{
			MaskBg = transform.Find("Root/MaskBg");
			Panel = transform.Find("Root/Panel");
			Waiting = Panel.Find ("Wait").GetComponent<UILabel> ();
			Panel.gameObject.SetActive (false);
			if (QFirstCombat.CombatInstance != null)
				MaskBg.gameObject.SetActive (false);


			UILabel Wait = Panel.Find ("Label").GetComponent<UILabel> ();
			Wait.text = QLanguage.GetLangCustom ("Common_Connecting");
		}

		void Update(){
			float t = Time.deltaTime;
			time += t;
			totalTime += t;
			if (totalTime >= 5){
				if (!Panel.gameObject.activeSelf)
					Panel.gameObject.SetActive (true);
				if (time >= 0.4f) {
					time = 0;
					// Cycles 1, 2, 3, 0: ".", "..", "...", then empty.
					pointCount = (pointCount + 1) % 4;
					switch (pointCount) {
					case 0:
						Waiting.text = string.Empty;
						break;
					case 1:
						Waiting.text = ".";
						break;
					case 2:
						Waiting.text = "..";
						break;
					case 3:
						Waiting.text = "...";
						break;
					default:
						break;
					}
				}

			}

			// After this reset the panel stays visible, but the dots pause until totalTime reaches
			// 5 again.
			if (totalTime >= waitTime){
				totalTime = 0;
				QMessageService.Instance.DoReconnectGameServer();
			}

		}

	}
}
