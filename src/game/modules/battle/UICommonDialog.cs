/*
 * Generic confirm and cancel dialog driven by a CommonDialogModel. Awake finds the title, the
 * content and the three buttons, and records the confirm button's position. Open fills in the
 * texts, starts optional countdowns, can pause the game by setting the time scale to 0, and hides
 * the cancel button when no cancel text ID is given. Update runs each countdown in real time, so
 * it keeps going while paused. Until a countdown reaches zero, its button only shows the delay
 * tip. Closing goes through the panel manager under the pause-view key or the dialog key, and then
 * the model's callback runs.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using game.common.ui;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;

namespace game.modules.battle
{
	public class UICommonDialog : ViewBase
	{
		private GameObject btn_close;
		
		private Text Text_title;
		private Text Text_content;
		
		private GameObject btn_confirm;
		private Text btn_confirm_text;
		
		private GameObject btn_cancel;
		private Text btn_cancel_text;

		//记录父界面传过来的额外内容
		private CommonDialogModel commonDialogModel;

		/// <summary>
		/// Open restores this position when the cancel button is shown, and keeps only its y when
		/// the cancel button is hidden.
		/// </summary>
		private Vector3 m_DefaultConfirmBtnLocalPos;

        float _waitTime;
        float _preCancelRealTime;
        float _preConfirmRealTime;

        CommonObj _commonObj;
        
        bool _isShowCancelTime;
        bool _isShowConfirmTime;

        private void Awake()
		{
			btn_close = PublicTools.FindChild(gameObject, "Btn_close");
			UIEventListener.Get(btn_close).onClick = closePanel;
			
			Text_title = PublicTools.FindChild(gameObject, "Text_title").GetComponent<Text>();
			Text_content = PublicTools.FindChild(gameObject, "Text_content").GetComponent<Text>();

			btn_confirm = PublicTools.FindChild(gameObject, "btn_confirm");
			UIEventListener.Get(btn_confirm).onClick = clickConfirmBtn;
			btn_confirm_text = PublicTools.FindChild(btn_confirm, "Text_confirm").GetComponent<Text>();

			btn_cancel = PublicTools.FindChild(gameObject, "btn_cancel");
			UIEventListener.Get(btn_cancel).onClick = clickCancelBtn;
			btn_cancel_text = PublicTools.FindChild(btn_cancel, "Text_cancel").GetComponent<Text>();

			//记录初始位置，有时候是居中显示的
			m_DefaultConfirmBtnLocalPos = btn_confirm.transform.localPosition;
		}

        public override void Close()
        {

        }

		private void LateUpdate()
		{

        }

        private void Update()
        {
            if (_isShowCancelTime)
            {
                if (commonDialogModel.cancelDelayTime > 0)
                {
                    // Real time is used because Open may set Time.timeScale to 0. The label rounds
                    // up, so 2.3 s left shows 3s. The model's delay itself is reduced, and the
                    // click handlers check that value.
                    btn_cancel_text.text = Mathf.Ceil(commonDialogModel.cancelDelayTime) + "s";
                    commonDialogModel.cancelDelayTime -= Time.realtimeSinceStartup - _preCancelRealTime;
                    _preCancelRealTime = Time.realtimeSinceStartup;
                }
                else
                {
                    // When the countdown ends, the label goes back to the configured cancel text.
                    _isShowCancelTime = false;
                    btn_cancel_text.text = TextCsv.Load(commonDialogModel.cancelBtnTextId);
                }
            }
            if (_isShowConfirmTime)
            {
                if (commonDialogModel.confirmDelayTime > 0)
                {
                    btn_confirm_text.text = Mathf.Ceil(commonDialogModel.confirmDelayTime) + "s";
                    commonDialogModel.confirmDelayTime -= Time.realtimeSinceStartup - _preConfirmRealTime;
                    _preConfirmRealTime = Time.realtimeSinceStartup;
                }
                else
                {
                    // When the confirm countdown ends, the label goes back to the configured
                    // confirm text.
                    _isShowConfirmTime = false;
                    btn_confirm_text.text = TextCsv.Load(commonDialogModel.confirmBtnTextId);
                }
            }
        }

		public override void Open(PanelModelBase model)
		{
			base.Open(model);

			commonDialogModel = model as CommonDialogModel;

            if (commonDialogModel.cancelDelayTime > 0)
            {
                _isShowCancelTime = true;
                // The first label truncates, so 2.7 s shows 2s, while Update rounds up and shows
                // 3s on the next frame.
                btn_cancel_text.text = (int)commonDialogModel.cancelDelayTime + "s";
                _preCancelRealTime = Time.realtimeSinceStartup;
            }
            if (commonDialogModel.confirmDelayTime > 0)
            {
                _isShowConfirmTime = true;
                btn_confirm_text.text = (int)commonDialogModel.confirmDelayTime + "s";
                _preConfirmRealTime = Time.realtimeSinceStartup;
            }

            if (commonDialogModel.IsBattlePause)
			{
				Time.timeScale = 0;
			}

			// This runs after the countdown label is set, so a confirm text ID replaces the
			// starting countdown until the next Update. The cancel text set below does the same.
			if (!string.IsNullOrEmpty(commonDialogModel.confirmBtnTextId))
			{
				btn_confirm_text.text = TextCsv.Load(commonDialogModel.confirmBtnTextId);
			}

			if (string.IsNullOrEmpty(commonDialogModel.titleTextId))
			{
				Text_title.text = string.Empty;
			}
			else
			{
				Text_title.text = TextCsv.Load(commonDialogModel.titleTextId);
			}

			int bigSize = 45;

			// Each bracketed alphanumeric token is wrapped in a size-45 tag with its brackets
			// kept, so [x5] becomes <size=45>[x5]</size>.
			Text_content.text = Regex.Replace(commonDialogModel.content, @"\[[a-z0-9A-Z]+\]", m =>{
				
				string temp = "<size=" + bigSize + ">" + "{0}" + "</size>";
				return string.Format(temp, m.Value);
			});
			
			// A null ID hides the cancel button and centres confirm horizontally at its recorded
			// height. An empty string shows the cancel button but keeps its prefab text.
			if (commonDialogModel.cancelBtnTextId == null)
			{
				btn_cancel.SetActive(false);
				btn_confirm.transform.localPosition = new Vector3(0, m_DefaultConfirmBtnLocalPos.y, 0);
			}
			else
			{
				btn_cancel.SetActive(true);
				btn_confirm.transform.localPosition = m_DefaultConfirmBtnLocalPos;
				if (commonDialogModel.cancelBtnTextId != string.Empty)
				{
					btn_cancel_text.text = TextCsv.Load(commonDialogModel.cancelBtnTextId);
				}
			}

		}

		private void clickConfirmBtn(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // While the confirm delay is running, a click only shows confirmDelayTip. If the tip
            // contains {0}, it is filled with the rounded-up seconds, so 1.2 s left gives 2.
            if (commonDialogModel.confirmDelayTime > 0)
            {
                if (commonDialogModel.confirmDelayTip.Contains("{0}"))
                    AlertPup.Instance().Alert(string.Format(commonDialogModel.confirmDelayTip, Mathf.Ceil(commonDialogModel.confirmDelayTime)));
                else
                    AlertPup.Instance().Alert(commonDialogModel.confirmDelayTip);
            }
            else
            {
                // Confirm closes the panel only when clickConfirmClosePanel is set. The callback
                // runs either way, after any close.
                if (commonDialogModel.clickConfirmClosePanel)
                {
                    if (commonDialogModel.IsBattlePause)
                        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.battlePauseView);
                    else
                        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.commonDialog);
                }
                if (commonDialogModel.confirmCallBack != null)
                {
                    commonDialogModel.confirmCallBack();
                }
            }
		}

		
		private void clickCancelBtn(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);

            if (commonDialogModel.cancelDelayTime > 0)
            {
                if (commonDialogModel.cancelDelayTip.Contains("{0}"))
                    AlertPup.Instance().Alert(string.Format(commonDialogModel.cancelDelayTip, Mathf.Ceil(commonDialogModel.cancelDelayTime)));
                else
                    AlertPup.Instance().Alert(commonDialogModel.cancelDelayTip);
            }
            else
            {
                // Once its delay is over, cancel closes the panel with no further condition, then
                // runs cancelCallBack.
                if (commonDialogModel.IsBattlePause)
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.battlePauseView);
                else
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.commonDialog);
                if (commonDialogModel.cancelCallBack != null)
                {
                    commonDialogModel.cancelCallBack();
                }
            }

		}

		private void closePanel(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			// The close button ignores both countdowns. It uses the same key choice, then runs
			// closeCallBack.
			if (commonDialogModel.IsBattlePause)
				DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.battlePauseView);
			else
				DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.commonDialog);
			if (commonDialogModel.closeCallBack != null)
			{
				commonDialogModel.closeCallBack();
			}
		}

		private void SetImgNativeSize(GameObject obj)
		{
			// The Image is resized to its native size only when the object has one.
			Image img = obj.GetComponent<Image>();
			if (img != null)
			{
				img.SetNativeSize();
			}
		}


	}
}
