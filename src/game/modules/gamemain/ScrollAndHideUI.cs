/*
 * Hides the main UI when two fingers spread apart roughly horizontally, and brings it back on a
 * later key or touch, or after 15 s. Start enables it only on devices with multi-touch, OnOpen
 * arms it and resets its state, and OnClose disarms it. Update runs a small state machine with
 * three stages: visible and watching for a spread, hidden and waiting for input to be released,
 * then hidden and waiting for new input or the timeout. The two callbacks tell the owner when to
 * hide or show.
 */
using System;
using UnityEngine;

namespace game.modules.gamemain
{
	/// <summary>
	/// 支持两指分开的手势（限制角度），隐藏UI。获得输入事件或超时后，恢复UI
	/// </summary>
	public class ScrollAndHideUI : MonoBehaviour
	{
		private int touchCount = 0;

		private float startDistance = 0;
		private float currentDistance = 0;

		//倒计时用以在隐藏后恢复UI
		private float countdownTimer = 0;

		/// <summary>
		/// Minimum growth of the finger distance, in screen pixels, before the UI hides.
		/// </summary>
		private float deltaDistanceLimit = 200;

		//隐藏超过15秒后自动恢复UI
		private float hideTimeout = 15;

		//如果两指是垂直于游戏屏幕上方划不起作用，那样会对治疗英雄有干扰
		//受MainRole大小的影响，逻辑上忽略初始点位置，只以双指方向向量决定
		private float angleLimit = Mathf.Cos(30 * Mathf.Deg2Rad);
		private float currentAngle = 0;

		private bool isEnabled = false;
		//与主界面对应，避免没有关上时，单纯的两指操作UI就隐藏了
		private bool isInitiated = false;

		//两指操作进行中
		private bool isTwoFingerScrolling = false;
		//UI已经隐藏
		private bool isUIHiding = false;
		//触摸恢复的合法性
		private bool isCanRecover = false;

		public Action OnShowUICallBack;
		public Action OnHideUICallBack;

		public void OnOpen()
		{
			if (!this.isEnabled)
				return;

			this.isInitiated = true;
			this.isTwoFingerScrolling = false;
			this.isUIHiding = false;
			this.isCanRecover = false;
			this.countdownTimer = 0;
			// float.MaxValue makes any spread worked out before a fresh start distance negative.
			this.startDistance = float.MaxValue;
		}

		public void OnClose()
		{
			this.isInitiated = false;
		}

		void Start()
		{
			isEnabled = Input.touchSupported && Input.multiTouchEnabled;
		}

		void Update()
		{
			if (!this.isEnabled)
				return;
			
			if (!this.isInitiated)
				return;

			if (!isUIHiding) {
				if (Input.touchCount == 2) {
					Touch firstTouch = Input.GetTouch (0);
					Touch secondTouch = Input.GetTouch (1);

					if (!isTwoFingerScrolling) {
						isTwoFingerScrolling = true;

						//记下初始距离
						startDistance = Vector2.Distance (firstTouch.position, secondTouch.position);
						currentDistance = startDistance;
					} else {
						currentDistance = Vector2.Distance (firstTouch.position, secondTouch.position);
						float deltaDistance = currentDistance - startDistance;
						if (deltaDistance >= deltaDistanceLimit) {
							//求出水平方向与指向量夹角，是小于90度的
							float cosAngle = Mathf.Abs(firstTouch.position.x - secondTouch.position.x) / currentDistance;
							currentAngle = Mathf.Acos(cosAngle) * Mathf.Rad2Deg;
							if (cosAngle > angleLimit) {
								HideUI();
							}
							
						}
					}
				}else
				{
					// Lifting a finger ends the gesture; the next two-finger frame records a new
					// start distance.
					isTwoFingerScrolling = false;
				}
			} else {
				if (isCanRecover) {
					if (Input.anyKeyDown) {
						ShowUI();
					}

					// Unscaled time keeps the 15 s timeout running even when Time.timeScale is 0
					// or slowed.
					countdownTimer += Time.unscaledDeltaTime;
					if (countdownTimer >= hideTimeout) {
						ShowUI();
					}
				} else {
					// Recovery is armed only after Input.anyKey reports nothing held, so the input
					// that hid the UI cannot restore it at once.
					isCanRecover = !Input.anyKey;
				}
			}
		}

		private void Test()
		{
			if (Input.GetKeyDown (KeyCode.V)) {
				if (isUIHiding) {
					ShowUI();
				} else {
					HideUI();
				}
			}
		}

		private void ShowUI()
		{
			isUIHiding = false;

			isTwoFingerScrolling = false;
			startDistance = float.MaxValue;

			if (OnShowUICallBack != null)
				OnShowUICallBack();
		}

		private void HideUI()
		{
			isUIHiding = true;
			isCanRecover = false;
			countdownTimer = 0;

			if (OnHideUICallBack != null)
				OnHideUICallBack();
		}
	}
}
