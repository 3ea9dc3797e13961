/*
 * Shows a web page in a native UniWebView laid over the panel, with close, refresh, back and
 * forward controls. Open checks the model's url, then creates the web view once and loads the url,
 * showing a loading indicator until OnLoadComplete. The page becomes visible only on a successful
 * load. The web view is hidden and destroyed on Back, on disable, and by CloseWebView. The bottom
 * inset keeps it above the toolbar image. Back and forward are greyed and made unclickable
 * whenever the web view reports it can't navigate that way.
 */
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui;
using game.common.ui.events;
using lib.fit;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.webView
{
    public class UIWebView : ViewBase
    {

        #region UI

        [UIChild("btn_close")]
        private GameObject m_CloseBtn;
        [UIChild("btn_refresh")]
        private GameObject m_RefreshBtn;
        [UIChild("Image_ht")]
        private Image m_gobackBtnImage;
        [UIChild("Image_qj")]
        private Image m_goforwardBtnImage;

        [UIChild("Image_frame75")]
        private RectTransform toolBarRect;

        #endregion

        /// <summary>
        /// Opaque grey with 114 in each channel, used to tint the back and forward images while
        /// they are unavailable.
        /// </summary>
        private Color gray = new Color(114f / 255, 114f / 255, 114f / 255, 255f / 255);

        private UniWebView m_webView;
        private UIWebViewModel m_model;

        static UniWebView.WebViewShouldCloseDelegate cxs;
        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_CloseBtn).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_RefreshBtn).onClick = OnBtnRefreshClicked;
            UIEventListener.Get(m_gobackBtnImage.gameObject).onClick = OnBtnGoBackClicked;
            UIEventListener.Get(m_goforwardBtnImage.gameObject).onClick = OnBtnGoForwardClicked;
        }

        /// <summary>
        /// Destroys the native view when the panel is disabled by any route, so it doesn't stay on
        /// screen over other panels.
        /// </summary>
        void OnDisable()
        {
            CloseWebView();
        }

        /// <summary>
        /// The native view sits outside the Unity UI. It is hidden while the application is paused
        /// and shown again on resume, provided one exists.
        /// </summary>
        void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                if (m_webView != null)
                {
                    m_webView.Hide(false);
                }
            }
            else
            {
                if (m_webView != null)
                {
                    m_webView.Show(false);
                }
            }
        }

        #region override 函数

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as UIWebViewModel;
            // A missing model or empty url logs an error and leaves at once, before any web view
            // is created.
            if (m_model == null || string.IsNullOrEmpty(m_model.url))
            {
                SuperDebug.LogError("Argument url is null in UIWebView");
				Back();
                return;
            }
            UpdateBtnState();
            OpenURL(m_model.url);
        }

        /// <summary>
        /// The web view is destroyed before the base Back runs, so it doesn't outlive the panel.
        /// </summary>
        public override void Back()
        {
            CloseWebView();
            base.Back();
        }

        #endregion

        #region UI事件

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void OnBtnRefreshClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (m_webView != null)
            {
                // The indicator is hidden again in OnLoadComplete once the reload finishes.
                ShowLoadingFlower();
                m_webView.Reload();
            }
        }

        private void OnBtnGoBackClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (m_webView != null)
            {
                m_webView.GoBack();
            }
            // Button state is read right after the navigation request. OnLoadComplete refreshes it
            // again once the page loads.
            UpdateBtnState();
        }

        private void OnBtnGoForwardClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (m_webView != null)
            {
                m_webView.GoForward();
            }
            UpdateBtnState();
        }

        #endregion


        #region 内部方法
        private void OpenURL(string url)
        {
            ShowLoadingFlower();
            // Reuses the existing web view when there is one. CloseWebView clears the field, so
            // the next open builds a new one.
            if (m_webView == null)
            {
                m_webView = CreateWebView();
            }
            m_webView.url = url;
            m_webView.Load();
        }

        private void CloseWebView()
        {
            // Unity's object test is also false for a destroyed component, so the view is only
            // hidden and destroyed once. The indicator is always hidden, even without a view.
            if (m_webView)
            {
                m_webView.Hide(false);
                GameObject.Destroy(m_webView.gameObject);
                m_webView = null;
            }
            HideLoadingFlower();
        }

        private void ShowLoadingFlower()
        {
            CommonUITool.ShowFlower(true);
        }
        private void HideLoadingFlower()
        {
            CommonUITool.ShowFlower(false);
        }

        private void UpdateBtnState()
        {
            bool canGoBack = false;
            bool canGoForward = false;
            if (m_webView != null)
            {
                canGoBack = m_webView.CanGoBack();
                canGoForward = m_webView.CanGoForward();
            }
            m_gobackBtnImage.color = canGoBack ? Color.white : gray;
            m_goforwardBtnImage.color = canGoForward ? Color.white : gray;
            // Turning raycastTarget off stops the unavailable image from receiving the click
            // listener bound in Awake.
            m_gobackBtnImage.raycastTarget = canGoBack;
            m_goforwardBtnImage.raycastTarget = canGoForward;
        }

        private UniWebView CreateWebView()
        {
            GameObject webObject = new GameObject("WebView");
            UniWebView webView = webObject.AddComponent<UniWebView>();
            webView.OnLoadComplete += OnLoadComplete;
            webView.InsetsForScreenOreitation += InsetsForScreenOreitation;
            // Returning false declines the web view's own close requests, so closing always goes
            // through this panel's Back.
            webView.OnWebViewShouldClose += (view) =>
            {
                return false;
            };
            webView.toolBarShow = false;
            return webView;
        }

        private void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
        {
            HideLoadingFlower();
            UpdateBtnState();
            // On failure the view stays hidden and only the error is logged; the indicator is
            // already gone.
            if (success)
            {
                webView.Show();
            }
            else
            {
                SuperDebug.LogError("Something wrong in webview loading: " + errorMessage);
            }
        }

        private UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation)
        {
            if (orientation == UniWebViewOrientation.Portrait)
            {
                return GetWebViewEdgeInsets();
            }
            else
            {
                return GetWebViewEdgeInsets();
            }
        }


        /// <summary>
        /// Reserves the bottom of the screen up to the toolbar's top-left corner (index 1 of
        /// GetWorldCorners), converted to a screen point. The scale follows height when the screen
        /// is at least as wide as the design ratio, and width otherwise. Example: corner y 300,
        /// canvas scaleFactor 2 and scale 1.5 give an inset of ceil(300 / 2 * 1.5) = 225.
        /// </summary>
        UniWebViewEdgeInsets GetWebViewEdgeInsets()
        {
            Vector3[] corners = new Vector3[4];
            toolBarRect.GetWorldCorners(corners);
            corners[1] = DOALayerManager.Instance.CameraUi2.WorldToScreenPoint(corners[1]);
            SuperDebug.LogFormat("screen: ({0},{1}), canvas scale:{2},cornerY:{3},resolution scale:{4}",
                Screen.width, Screen.height, DOALayerManager.Instance.CanvasUi2.scaleFactor, corners[1].y,
                ScreenFit.Instance.CurrentScaleRate);
            float scale = 1;
            if (((float)ScreenFit.ScreenOriWidth) / ScreenFit.ScreenOriHeight >= ScreenFit.DevelopWidth / ScreenFit.DevelopHeigh)
            {
                scale = ScreenFit.ScreenOriHeight / ScreenFit.DevelopHeigh;
            }
            else
            {
                scale = ScreenFit.ScreenOriWidth / ScreenFit.DevelopWidth;
            }
            int inset_bottom = Mathf.CeilToInt(corners[1].y / DOALayerManager.Instance.CanvasUi2.scaleFactor * scale);
            SuperDebug.Log("inset_bottom = " + inset_bottom);
            return new UniWebViewEdgeInsets(0, 0, inset_bottom, 0);
        }
        #endregion

    }

    /// <summary>
    /// Passes the url to UIWebView.Open. The parameterless form leaves url unset, which Open
    /// rejects unless it is assigned first.
    /// </summary>
    public class UIWebViewModel : PanelModelBase
    {
        public string url;

        public UIWebViewModel()
        { }

        public UIWebViewModel(string URL)
        {
            url = URL;
        }
    }
}
