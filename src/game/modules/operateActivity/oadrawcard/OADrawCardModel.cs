/*
 * Panel model that carries a draw result, the draw type and a refresh flag that defaults to true.
 */
using UnityEngine;
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.operateactivity.oadrawcard
{
    public class OADrawCardModel : PanelModelBase
    {
        public RetBuyPt Result;
        public int DrawType;
        public bool isRefresh = true;
    }
}
