/*
 * Shows the soul award popup. Open casts the model to UIDrawCardSoulAwardViewModel and hands its
 * AwardList to the SuperList Panel_card3_list. The close button dismisses the alert registered
 * under ModuleVoAssemble.drawCardSoulAward.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using game.common.ui.events;
using UnityEngine.UI;
using UnityEngine;
using Assets.Scripts.lib.gameObjectFactory;

namespace game.modules.drawcard
{

    public class UIDrawCardSoulAwardView : ViewBase
    {
        [UIChildAttribute("btn_card3_jlyl_close")]
        private GameObject btn_card3_jlyl_close;
        [UIChildAttribute("Panel_card3_list")]
        private SuperList Panel_card3_list;


        private UIDrawCardSoulAwardViewModel _sam;
      

        void Awake()
        {
            // Child fields must be bound before the click listener is attached, because the
            // listener is looked up on btn_card3_jlyl_close.
            this.InitAllChildren();
            UIEventListener.Get(btn_card3_jlyl_close).onClick = OnClick;
        }

        private void OnClick(GameObject gameObject)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.drawCardSoulAward);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            _sam = model as UIDrawCardSoulAwardViewModel;
         
            // A model of any other type makes the cast yield null, so reading AwardList here
            // fails.
            Panel_card3_list.SetData<int>(_sam.AwardList);
        }
    }
}
