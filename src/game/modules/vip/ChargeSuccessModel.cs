/*
 * Purchase success popup. ChargeSuccessModel carries the diamond amount, and UIChargeSuccessView
 * shows it as "+N" when opened. Open also plays a sound and listens for an effectOver event on the
 * popup's own object. When that event fires, EffectStop closes the popup and removes the listener.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.superFunction;


namespace game.modules.vip
{
    public class ChargeSuccessModel : PanelModelBase
    {
        public int diamondNum;
    }
    public class UIChargeSuccessView : ViewBase
    {
        [UIChildAttribute("Text_vit_num")]
        private Text _diamondText;

        void Awake()
        {
            this.InitAllChildren();
        }
        void Start()
        {

        }
        void Update()
        {

        }
        public override void Open(PanelModelBase model)
        {
            SoundPlay.Instance.PlayEffectByID(71);
            SuperFunction.Instance.AddEventListener(gameObject, "effectOver", EffectStop);
            ChargeSuccessModel csm = model as ChargeSuccessModel;
            // The model must be a ChargeSuccessModel; a diamondNum of 240 shows +240.
            _diamondText.text = "+" + csm.diamondNum;

            base.Open(model);
        }
        public override void Close()
        {

            base.Close();
        }
        void EffectStop(Assets.Scripts.lib.superFunction.SuperEvent se)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.paySuccess);
            SuperFunction.Instance.RemoveEventListener(gameObject, "effectOver", EffectStop);
        }
    }
}
