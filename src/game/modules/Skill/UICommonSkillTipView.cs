/*
 * Shows a confirmation dialog for spending skill points. Open stores the SkillCommonPointModel,
 * prints the required amount and colors it by comparing against the user's skill coins. Close and
 * cancel just close the alert, while confirm runs the model's action first.
 */
using AssemblyCSharp;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.Skill
{
    public class UICommonSkillTipView:jalvonia.game.common.ui.ViewBase
    {
        #region UI属性

        [UIChild("btn_qx")] private GameObject _cancelBtn;
        [UIChild("btn_qd")] private GameObject _confirmBtn;
        [UIChild("btn_close")] private GameObject _closeBtn;
        [UIChild("Text_describe3")] private Text _skillPoint;
        #endregion

        private SkillCommonPointModel _model;
        private void Awake()
        {
             this.InitAllChildren();
            // Close and cancel share one handler, so both dismiss the dialog without running the
            // model's action.
            UIEventListener.Get(_closeBtn).onClick = OnCloseBtnClick;
            UIEventListener.Get(_cancelBtn).onClick = OnCloseBtnClick;
            UIEventListener.Get(_confirmBtn).onClick = OnConfirmClick;
        }

        private void Start()
        {
        }

        void Update()
        {
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            _model = model as SkillCommonPointModel;
            // The comparison only picks the text color; confirming still works when coins fall
            // short.
            if (_model.needPoint > jalvonia.game.common.manager.UserManager.Instance.UserInfo.skillcoin)
            {
                _skillPoint.color = ColorConst.LackRed;
            }
            else
            {
                _skillPoint.color = ColorConst.TextQualityWhite;
            }
            _skillPoint.text = _model.needPoint.ToString();
            base.Open(model);
        }

        void OnCloseBtnClick(GameObject go)
        {
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAlert(jalvonia.game.common.ui.ModuleVoAssemble
                .TrianSkillCommonSkillTip);
        }

        void OnConfirmClick(GameObject go)
        {
            // With no action set, confirm does nothing and the dialog stays open; otherwise the
            // action runs before the alert closes.
            if (_model.action!=null)
            {
                _model.action.Invoke();
         
                jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAlert(jalvonia.game.common.ui.ModuleVoAssemble
                    .TrianSkillCommonSkillTip);
            }
           
        }
      
    }
}
