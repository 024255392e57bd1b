/*
 * Shows a combat-power change by counting the total from the old value to the new one, then
 * floating the difference label, then closing itself. SetParam must run first to set the start,
 * target and sign. Update steps the shown value linearly so the whole gap is covered in about
 * DURATION seconds. After that it waits ANIMATION_TIME more seconds before removing the window.
 */
using UnityEngine;

namespace MELVERIX
{
	/// <summary>
	/// 战斗力变化窗口
	/// </summary>
	public class QTotalCombatValueUIController : QBaseController 
	{
		private UILabel TotalValue;
		private UILabel AddValue;

		private int oriValue = 0;
		private int curValue = 0;
		private int differentValue = 0;
		private bool isUp = false; //增加

		private float duration = 0;
		private const float ANIMATION_TIME = 0.6f;
		/// <summary>
		/// Running display value as a float, so small per-frame steps are not lost between frames.
		/// </summary>
		private float disValue = 0;
		private const float DURATION = 0.6f;
		private bool isFinish = false;

		protected override void PreInit()
		{
			InitUI();
		}

		private void InitUI()
		{
			Transform transform = base.transform.Find("Root/Panel");

			TotalValue = transform.Find("Anchor/TotalValue").GetComponent<UILabel>();
			AddValue = transform.Find("Anchor/AddValue").GetComponent<UILabel>();

			AddValue.gameObject.SetActive(false);
		}

		public void SetParam(int ori_value, int cur_value)
		{
			disValue = oriValue = ori_value;
			curValue = cur_value;

			differentValue = cur_value - ori_value;
			// A difference of zero counts as a decrease, which makes the first Update finish at
			// once.
			isUp = differentValue > 0;

			if (differentValue > 0) 
			{
				AddValue.text = ")" + differentValue;
				AddValue.color = new Color (157f / 255f, 235f/255f, 67f/255f); //#9DEB43绿色
			} 
			else 
			{
				AddValue.text = "(" + -differentValue;
				AddValue.color = new Color (250f / 255f, 10f/255f, 10f/255f); //#FA0A0A 红色
			}
			TotalValue.text = oriValue.ToString();
		}

		private void floatAddValue()
		{
			AddValue.gameObject.SetActive (true);
			TweenPosition tweenPosition = AddValue.transform.GetComponent<TweenPosition> ();
			tweenPosition.duration = 1;
			tweenPosition.PlayForward ();

			TweenAlpha tweenAlpha = AddValue.transform.GetComponent<TweenAlpha> ();  
			tweenAlpha.duration = 1;
			tweenAlpha.PlayForward ();
		}
		private void Update()
		{
			if (duration >= ANIMATION_TIME)
			{
				return;
			}

			float dt = Time.deltaTime;
			if (!isFinish)
			{
				// The step is scaled by frame time. For example, going from 1000 to 1300 adds
				// 300·dt/0.6 each frame, about 500 per second, so 1300 is reached after roughly
				// 0.6 s.
				disValue += (differentValue * dt)/DURATION;
				if (isUp)
				{
					isFinish = disValue >= curValue;
				}
				else
				{
					isFinish = disValue <= curValue;
				}

				if (isFinish)
				{
					// Clamped to the target so any overshoot from the last step is never
					// displayed.
					disValue = curValue;
					floatAddValue();
				}

				// The cast truncates toward zero, so 1150.9 displays as 1150.
				TotalValue.text = ((int)disValue).ToString ();
			}
			else
			{
				// Time counts only after the number has finished; the check at the top then stops
				// all further work.
				duration += dt;
				if (duration >= ANIMATION_TIME)
				{
					QUIManager.Instance.RemoveUIByName("UI_TotalCombatValue");
				}
			}
		}
	}
}
