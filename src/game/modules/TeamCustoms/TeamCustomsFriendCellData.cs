/*
 * Pairs a friend's relation info with their invite count.
 */
using MsgPb;

namespace game.modules.teamcustoms
{
	public class TeamCustomsFriendCellData
	{

		public RelationInfo info;
		public int num = 0;
		public TeamCustomsFriendCellData ()
		{
		}
	}
}
