/*
 * Plays an album open or close animation and hands its end to a callback from the caller. Open and
 * Close set an animator trigger and store the callback. When the animation raises "openOver" or
 * "closeOver" on the same bound object, the stored callback runs and this GameObject is
 * deactivated.
 */
using Assets.Scripts.lib.superFunction;
using game.common.ui.events;
using System;

namespace game.modules.album
{
    public class AlbumModuleEffectUnit: UnityEngine.MonoBehaviour
    {
        [UIChild("shuye1")]
        private UnityEngine.GameObject _effectRoot;

        [UIChild("shuye1")]
        private UnityEngine.Animator _effectAnim;

        /// <summary>
        /// The stored callbacks are never cleared, so a later end event with no new Open or Close
        /// runs the previous callback again.
        /// </summary>
        private Action _openOverAction;
        private Action _closeOverAction;

        // Use this for initialization
        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            SuperFunction.Instance.AddEventListener(_effectRoot, "openOver", OpenOver);
            SuperFunction.Instance.AddEventListener(_effectRoot, "closeOver", CloseOver);
        }

        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }

        public void Open(Action openAction)
        {
            _effectAnim.SetTrigger("open");
            _openOverAction = openAction;
        }

        public void Close(Action closeAction)
        {
            _effectAnim.SetTrigger("close");
            _closeOverAction = closeAction;
        }

        private void OpenOver(SuperEvent se)
        {
            if (_openOverAction != null)
            {
                _openOverAction();
            }
            // This hides the unit once either animation ends, so the GameObject has to be active
            // again before the animator can play the next trigger.
            gameObject.SetActive(false);
        }

        private void CloseOver(SuperEvent se)
        {
            if (_closeOverAction != null)
            {
                _closeOverAction();
            }
            gameObject.SetActive(false);
        }
    }
}
