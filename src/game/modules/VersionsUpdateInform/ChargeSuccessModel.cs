/*
 * Shows an update notice popup whose title and content come from an HTTP request. Open stores the
 * model and calls StartReq, which serializes the request data to JSON and runs the Request
 * coroutine. That coroutine posts the JSON as form field data and shows a loading indicator with
 * the OK button locked while waiting. RetCallback shows the received title and content when flag
 * is 0, and the localized default text on a transport error, parse error, empty reply or non-zero
 * flag. OK runs the model's CallBack and closes the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.common.ui.events;
using AssemblyCSharp;

namespace game.modules.VersionsUpdateInform
{
    public class VersionsUpdateInformView : ViewBase
    {
        [UIChildAttribute("Button_IKonw")]
        private GameObject _iKnow;
        [UIChildAttribute("Image_empty")]
        private GameObject _empty;
        [UIChildAttribute("Text_title")]
        private Text m_textTitle;
        [UIChildAttribute("Text_content")]
        private Text m_textContent;

        private VersionsUpdateInformViewModel vum;
        /// <summary>
        /// Target of the POST sent by Request.
        /// </summary>
        private string phpNotificationUrl = "http://203.0.113.10:5033/logger/notice.php";
        void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(_iKnow).onClick = OnOkClick;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            // The model may be another type, so vum can be null; OnOkClick checks for that.
            vum = model as VersionsUpdateInformViewModel;

            game.modules.phpcount.data.PhpReqNotificationData reqChargeAdd = new game.modules.phpcount.data.PhpReqNotificationData();
            StartReq(reqChargeAdd, RetCallback);
        }

        private void RetCallback(string json)
        {
            // A reply that cannot be parsed falls back to the default text.
            game.modules.phpcount.data.PhpRetNotificationData phpData;
            try
            {
                phpData = LitJson.JsonMapper.ToObject<game.modules.phpcount.data.PhpRetNotificationData>(json);
            }
            catch (Exception e)
            {
                SetDefaultValue();
                SuperDebug.LogError("Error phpMessage: " + e.Message);
                return;
            }
            if (phpData == null)
            {
                SetDefaultValue();
                SuperDebug.LogErrorFormat("ret为空");
                return;
            }
            if (phpData.flag == 0)
            {
                SetValue(phpData.title, phpData.content);
            }
            else
            {
                SetDefaultValue();
                // The flag is logged both as a number and cast to RetNotificationCode.
                SuperDebug.LogErrorFormat("请求公告错误：errorCode{0},{1}", phpData.flag, (game.modules.phpcount.data.RetNotificationCode)phpData.flag);
            }
        }

        private void SetValue(string title ,string content)
        {
            m_textTitle.text = title;
            m_textContent.text = content;
        }

        private void SetDefaultValue()
        {
            m_textTitle.text = TextCsv.Load("update_default_title");
            m_textContent.text = TextCsv.Load("update_default_content");
        }
        private void SetLoading(bool state)
        {
            CommonUITool.ShowFlower(state);
            // The OK button's listener is disabled while loading, so the popup cannot be closed
            // mid-request.
            UIEventListener.Get(_iKnow).enabled = !state; 
        }

        void OnOkClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (vum != null && vum.CallBack != null)
            {
                vum.CallBack();
            }
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.VersionsUpdateInform);
        }

        /// <summary>
        /// Generic, so any request object can be sent; LitJson serializes its public fields, such
        /// as zone.
        /// </summary>
        public void StartReq<T>(T reqData, Action<string> retCallback)
        {
            var json = LitJson.JsonMapper.ToJson(reqData);
            Assets.Scripts.game.common.ui.StartCoroutineManager.Start(Request(json, retCallback));
        }

        IEnumerator Request(string phpDataJsonStr, Action<string> retCallback)
        {
            WWWForm form = new WWWForm();
            form.AddField("data", phpDataJsonStr);
            //显示菊花

            SetLoading(true);
            // yield return on the WWW object resumes the coroutine once the request finishes, with
            // error or text set.
            WWW www = new WWW(phpNotificationUrl, form);

            yield return www;

            //关闭菊花
            SetLoading(false);
            // On a transport error retCallback is never called; the defaults are shown here
            // instead.
            if (!string.IsNullOrEmpty(www.error))
            {
                //发送失败，返回默认内容
                SetDefaultValue();
                SuperDebug.LogError("Error phpMessage: " + www.error);
                yield break;
            }
            //获取json
            retCallback(www.text);
        }

    }

    public class VersionsUpdateInformViewModel : PanelModelBase
    {
        public Action CallBack;
    }


}
