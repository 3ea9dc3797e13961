/*
 * Plays a chapter-close effect. Open stores the ChapterCloseModel and fires the animator's show
 * trigger. When the effectDisable event arrives on this object, the alert is closed and the
 * model's CloseAction is called. Open must come before that event, because the handler reads the
 * stored model.
 */
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using UnityEngine;

namespace game.modules.campaign.normalchapter
{
    public class UIChapterCloseView : ViewBase
    {

        private Animator _animator;

        private ChapterCloseModel _model;



        public UIChapterCloseView()
        {
            
        }

        private void Awake()
        {

            this.InitAllChildren();


            
            _animator = GetComponent<Animator>();


            SuperFunction.Instance.AddEventListener(this.gameObject, "effectDisable", EffectDisable);
        }
        void Start()
        {

        }

        void Update()
        {

        }


        public override void Open(PanelModelBase model)
        {
            _model = model as ChapterCloseModel;
            _animator.SetTrigger("show");
            base.Open(model);
        }



        private void EffectDisable(SuperEvent se)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.newChapterClose);
            // The callback runs only after the alert has been closed.
            if (_model.CloseAction !=null)
            {
                _model.CloseAction();
            }
            
        }

    }
}
