/*
 * Shows the popup that compares the player's earlier rank (lastLevel, lastSmallLevel) with the
 * current rank, along with the current score. It clears needopen when opened, and closing is
 * blocked until the animator's "animstop" event. Old rank goes in the left slot and current rank
 * in the right; stars start at the old small level, and a "showstart" event switches them to the
 * current one. When the panel closes and the model reports HasNew, it opens the new-hero panel
 * with the same model.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.view
{
    public class UITournamentPopUp4View : ViewBase
    {
        #region UI组件配置

        [UIChild("Text_continue")]
        private GameObject Text_continue;

        [UIChild("Image_shadow")]
        private GameObject Image_shadow;

        [UIChild("Image_duan_icon")]
        private GameObject Image_duan_icon;

        [UIChild("Image_duan_icon2")]
        private GameObject Image_duan_icon2;

        [UIChild("Text_duan")]
        private Text Text_duan;

        [UIChild("Text_duan2")]
        private Text Text_duan2;

        [UIChild("Text_duan")]
        private Assets.Scripts.lib.effect.Gradient Text_duan_g;

        [UIChild("Text_duan2")]
        private Assets.Scripts.lib.effect.Gradient Text_duan2_g;

        [UIChild("Text_duan")]
        private Outline Text_duan_o;

        [UIChild("Text_duan2")]
        private Outline Text_duan2_o;

        [UIChild("Text_up")]
        private Text Text_up;

        [UIList("Image_star_touch", 1, 3, false)]
        private List<GameObject> Image_star_touch;

        #endregion UI组件配置

        private UIEventListener _listener;
        private UITournamentMainModel _mainModel;
        /// <summary>
        /// Rank icon instances for the left (earlier) and right (current) slots, replaced each time
        /// Open loads the prefabs.
        /// </summary>
        private UnityEngine.GameObject _dwOld;
        private UnityEngine.GameObject _dwNew;

        private void Awake()
        {
            this.InitAllChildren();
            this._listener = UIEventListener.Get(Image_shadow);
            this._listener.onClick = this.CloseHandler;
            SuperFunction.Instance.AddEventListener(gameObject, "showstart", ShowStar);
            SuperFunction.Instance.AddEventListener(gameObject, "animstop", AnimStop);
        }

        private void AnimStop(SuperEvent obj)
        {
            // Allows tapping the shadow to close and shows the continue hint.
            _listener.enabled = true;
            Text_continue.SetActive(true);
        }

        private void ShowStar(SuperEvent obj)
        {
            // Lights the first N stars, where N is the current small level.
            for (int i = 0; i < 3; i++)
            {
                Image_star_touch[i].SetActive(i < TournamentManager.Instance.TournamentInfo.smallLevel);
            }
        }

        private void CloseHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentNew);
        }

        /// <summary>
        /// The base close runs first, then the new-hero panel opens with the same model when HasNew
        /// is set.
        /// </summary>
        public override void Close()
        {
            base.Close();
            if(this._mainModel.HasNew)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentNewHero, _mainModel);
            }
        }

        /// <summary>
        /// Clears needopen, locks closing, shows the score, then fills the earlier rank on the left
        /// and the current rank on the right.
        /// </summary>
        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            this._mainModel = model as UITournamentMainModel;
            TournamentManager.Instance.TournamentInfo.needopen = 0;
            this._listener.enabled = false;
            Text_continue.SetActive(false);
            // Current score is formatted into the localized UI_room_8 text.
            Text_up.text = TextCsv.Load("UI_room_8", TournamentManager.Instance.TournamentInfo.score);

            // First settlement row matching the earlier level and small level; its fields feed the
            // left slot and the initial stars.
            RoomSettlementObj room = null;
            List<RoomSettlementObj> list = StaticData.GetList<RoomSettlementObj>();
            foreach (RoomSettlementObj rse in list)
            {
                if (rse.level == TournamentManager.Instance.TournamentInfo.lastLevel && rse.small_level == TournamentManager.Instance.TournamentInfo.lastSmallLevel)
                {
                    room = rse;
                    break;
                }
            }
            Text_duan.text = TextCsv.Load(room.name);
            Text_duan_g.bottomColor = StringUtil.HexToColor(room.bottom_color);
            Text_duan_o.effectColor = StringUtil.HexToColor(room.outline_color);
            Text_duan2.text = TextCsv.Load(TournamentManager.Instance.GetRoomSettlement().name);
            Text_duan2_g.bottomColor = StringUtil.HexToColor(TournamentManager.Instance.GetRoomSettlement().bottom_color);
            Text_duan2_o.effectColor = StringUtil.HexToColor(TournamentManager.Instance.GetRoomSettlement().outline_color);

            // Level is clamped to at least 1 for the prefab name; each callback destroys any icon
            // from a previous Open before parenting the new one.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_Image_dw_" + (room.level >= 1 ? room.level : 1) + ".prefab", delegate (GameObject go)
            {
                if (_dwOld != null)
                {
                    Destroy(_dwOld);
                }
                _dwOld = go;
                DisplayUtil.addChild(Image_duan_icon, _dwOld);
            }, true);

            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_Image_dw_" + (TournamentManager.Instance.TournamentInfo.level >= 1 ? TournamentManager.Instance.TournamentInfo.level : 1) + ".prefab", delegate (GameObject go)
            {
                if (_dwNew != null)
                {
                    Destroy(_dwNew);
                }
                _dwNew = go;
                DisplayUtil.addChild(Image_duan_icon2, _dwNew);
            }, true);

            for (int i = 0; i < 3; i++)
            {
                // Stars start at the earlier small level, e.g. 1 lights only star 0.
                Image_star_touch[i].SetActive(i < room.small_level);
            }
        }
    }
}
