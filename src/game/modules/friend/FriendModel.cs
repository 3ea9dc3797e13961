/*
 * Carries which relationship type the friend panel should open on.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.friend
{
    public class FriendModel : PanelModelBase
    {
        //打开时默认激活的类型
        public RelationshipType defaultRelationshipType;
    }
}
