/*
 * Plays a splash sequence in which two logo panels each fade in, stay, and fade out in turn; after
 * the second one, the scene named "update" is loaded. ShowNext decides what comes next from the
 * panel held in _curShow. The tween callbacks in ShowLogo call ShowNext again when a fade-out
 * ends.
 */
using Assets.Scripts.lib.superTween;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace game.modules.firstStart
{
    public class ShowLogoView : MonoBehaviour
    {
        #region model and UIPath

        [UIChildAttribute("Panel_logo")]
        CanvasGroup Panel_logo;

        [UIChildAttribute("Panel_logo2")]
        CanvasGroup Panel_logo2;

        #endregion

        void Awake()
        {
            this.InitAllChildren();
            // Clears only the color buffer, to black, and leaves depth as it is.
            GL.Clear(false, true, Color.black);
        }

        void Start()
        {
            ShowNext();
        }
        /// <summary>
        /// The panel currently on screen. It is null before the first logo, which is how ShowNext
        /// knows to start with Panel_logo.
        /// </summary>
        CanvasGroup _curShow = null;
        void ShowNext()
        {
            if (_curShow != null)
            {
                _curShow.gameObject.SetActive(false);
            }
            if (_curShow == null)
                ShowLogo(Panel_logo);
            else if (_curShow == Panel_logo)
                ShowLogo(Panel_logo2);
            else if (_curShow == Panel_logo2)
                SceneManager.LoadScene("update"); 
        }
    
        void ShowLogo(CanvasGroup logocg)
        {
            _curShow = logocg;
            _curShow.alpha = 0;
            _curShow.gameObject.SetActive(true);
            // Each logo takes about three seconds: a 0.5 s fade in, a 2 s hold and a 0.5 s fade
            // out.
            SuperTween.Instance.To(0, 1, 0.5f, (float value) =>
            {
                _curShow.alpha = value;
            }, () =>
            {
                SuperTween.Instance.DelayCall(2, () =>
                {
                    SuperTween.Instance.To(1, 0, 0.5f, (float value) =>
                    {
                        _curShow.alpha = value;
                    }, () =>
                    {
                        ShowNext();
                    });
                });
            });
        }
    }
}
