/*
 * Shows a frame rate averaged over roughly half-second windows and three profiler memory figures
 * in UI labels, and wires three buttons that toggle parts of the current map on and off. Start
 * resolves every label and button under Panel/Container; Update then accumulates per-frame rates
 * and writes the labels each time the window runs out.
 */
using UnityEngine;
#region usifdef
#endregion

namespace MELVERIX {
	public class HUDFPS : MonoBehaviour {
		const float updateInterval = 0.50f;
		private float timeleft;
		private float accum;
		private int frames;
		UILabel FPS;
		UILabel AllocatedMem;
		UILabel ReservedMem;
		UILabel UnusedReservedMem;

		Transform btnHud;
		Transform btnOtherPlayer;
		Transform btnMainUI;
		protected void Start() {
			UnityEngine.Transform root = transform.Find("Panel/Container");
			FPS = root.Find("Fps").GetComponent<UILabel>();
			AllocatedMem = root.Find("AllocatedMem").GetComponent<UILabel>();
			ReservedMem = root.Find("ReservedMem").GetComponent<UILabel>();
			UnusedReservedMem = root.Find("UnusedReservedMem").GetComponent<UILabel>();

			btnHud = root.Find("BtnHideHud");
			btnOtherPlayer = root.Find("BtnHideOtherPlayer");
			btnMainUI = root.Find("BtnHideMainUI");
			UIEventListener.Get(btnHud.gameObject).onClick = OnClick_BtnHideHud;
			UIEventListener.Get(btnOtherPlayer.gameObject).onClick = OnClick_BtnHideOtherPlayer;
			UIEventListener.Get(btnMainUI.gameObject).onClick = OnClikc_BtnHideMainUI;
		}
		void Update()
		{
			timeleft -= Time.deltaTime;
			// Each frame adds its instantaneous rate scaled by timeScale, so the shown value is a
			// mean of per-frame rates: 30 frames of 1/60 s at timeScale 1 give accum 1800, frames
			// 30, fps 60.
			accum += Time.timeScale/Time.deltaTime;
			++frames;
			// timeleft starts at 0, so the very first frame already publishes a reading.
			if( timeleft < 0f ) {
				float fps = accum/frames;
				timeleft = updateInterval;
				accum = 0.0f;
				frames = 0;
				FPS.text = string.Format("{0:F2}", fps);
				// Profiler byte counts are integer-divided by 1000 before display.
				AllocatedMem.text = (Profiler.GetTotalAllocatedMemory()/1000).ToString();
				ReservedMem.text = (Profiler.GetTotalReservedMemory()/1000).ToString();
				UnusedReservedMem.text = (Profiler.GetTotalUnusedReservedMemory()/1000).ToString();
				if( fps < 18) {
					FPS.material.color = Color.red;
				} else if (fps < 24) {
					FPS.material.color = Color.yellow;
				} else {
					FPS.material.color = Color.green;
				}
				
			}
		}
		
		/// <summary>
		/// Each handler flips activeSelf of its target object, so repeated clicks alternate hiding
		/// and showing.
		/// </summary>
		void OnClick_BtnHideHud(GameObject obj)
		{
			GameObject parent = QYGlobalData.Instance.CurrentMap.uiController.HeadInfo.gameObject;
			parent.SetActive(!parent.activeSelf);
		}
		void OnClick_BtnHideOtherPlayer(GameObject obj)
		{
			GameObject parent = QYGlobalData.Instance.CurrentMap.transOtherPlayerRoot.gameObject;
			parent.SetActive(!parent.activeSelf);
		}
		void OnClikc_BtnHideMainUI(GameObject obj)
		{
			GameObject parent = QYGlobalData.Instance.CurrentMap.uiController.gameObject;
			parent.SetActive(!parent.activeSelf);
		}
	}
}
