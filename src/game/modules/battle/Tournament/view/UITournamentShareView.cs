/*
 * Hooks the close, world and guild buttons of the tournament share panel to their click handlers
 * in Awake, once InitAllChildren has filled the UIChild fields.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using UnityEngine;

namespace game.modules.battle.tournament.view
{
    public partial class UITournamentShareView : ViewBase
    {
        #region UI组件
        [UIChild("Btn_close")]
        GameObject Btn_close;
        [UIChild("btn_world")]
        GameObject btn_world;
        [UIChild("btn_guild")]
        GameObject btn_guild;
        #endregion

        #region 生命周期函数
        void Awake()
        {
            this.InitAllChildren();
            #region 控制器处理
            // Each line assigns onClick, replacing any handler already set on that listener.
            UIEventListener.Get(this.Btn_close).onClick = this.OnCloseHandler;
            UIEventListener.Get(this.btn_world).onClick = this.OnWorldHandler;
            UIEventListener.Get(this.btn_guild).onClick = this.OnGuildHandler;
            #endregion

        }

        #endregion
    }
}
