/*
 * Activity list page that adds no behaviour of its own to OAListPage.
 */
using game.modules.operateActivity.OAPanleAndList;
using MsgPb;

using game.common.ui;


namespace game.modules.operateactivity.oa2048
{
    public class OA2048Page : OAListPage
    {
        public OA2048Page()
            : base()
        {
        }
    }
}
