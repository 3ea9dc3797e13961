using game.modules.operateActivity.OAPanleAndList;
using MsgPb;
using Assets.Scripts.Game.Core.UI;
using Assets.Scripts.lib.ui;

using game.common.ui;
using lib.ui;


namespace game.modules.operateactivity.oa2048
{
    /// <summary>
    /// An activity list page that adds nothing to OAListPage.
    /// </summary>
    public class OA2048Page : OAListPage
    {
        public OA2048Page()
            : base()
        {
        }
    }
}
