/*
 * A plain holder for one SignNormalAward entry, used as cell data.
 */
using MsgPb;

namespace game.common.manager
{
	public class SignCellData
	{
		public SignNormalAward awardItem;
		public SignCellData ()
		{
		}
	}
}
