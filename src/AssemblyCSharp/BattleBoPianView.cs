/*
 * Runs a battle panel that shuts itself. Awake looks up two child images by name. Open stores the
 * model, turns forced HP bars off, and waits for a stop event on the panel's own object.
 */
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.battle;

namespace AssemblyCSharp
{
    public class BattleBoPianView:ViewBase
    {
        private UnityEngine.GameObject Image_hero_sl;
        private UnityEngine.GameObject Image_unname_ryuhayabusa;

        private BattleBoPianModel _model ;
         
        void Awake()
        {
            Image_hero_sl = PublicTools.FindChild(gameObject, "Image_hero_sl");
            Image_unname_ryuhayabusa = PublicTools.FindChild(gameObject, "Image_unname_ryuhayabusa");
        }

        
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            _model = model as BattleBoPianModel;

            BattleHpBarTool.Instance.ShowForce =
                false;

            // When stop fires, the HP bars are forced back on, RemoveEventListener is called for
            // this object, and the BoPian alert is closed through the panel manager.
            System.Action<SuperEvent> BoPianEnd = (SuperEvent a) => { BattleHpBarTool.Instance.ShowForce =
                true;
                SuperFunction.Instance.RemoveEventListener(gameObject);
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.BoPian);
            };
            SuperFunction.Instance.AddEventListener(gameObject, "stop", BoPianEnd);
        }

    }
}
