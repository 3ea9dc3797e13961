/*
 * Data holders for the 2048 minigame: MoveInfo holds a target and move or combine flags, and
 * PosInfo holds an x, y pair.
 */
using UnityEngine;

namespace game.modules.littlegame2048
{
	public class MoveInfo
	{
		public int to;
		public bool needmove;  //需要移动
		public bool needcombine;  //需要合并
		public MoveInfo()
		{
			needmove = false;
			needcombine = false;
		}

		public void Reset()
		{
			needmove = false;
			needcombine = false;
		}
	}

	public class PosInfo
	{
		public int x;
		public int y;
		public PosInfo(int x, int y)
		{
			this.x = x;
			this.y = y;
		}
	}
}
