/*
 * Holds one damage result from a buff: its source, the per-hit HP losses, the anger damage and any
 * dot buff ids added afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using game.data;

namespace game.common.data
{
	public class BuffDamageData
	{
        // 造成这份伤害的来源，就是释放者，或者敌人是英雄
        public int source;
		public List<int> damageList;// 伤害血量
        public int anger;// 伤害怒气

        /*策划需求为：角色遭受致命一击，将不再添加新的dot。但是可以继续刷新之前施加的dot
         * 这个cache本身，是在英雄都结束行为之后，把随后判定的dot伤害显示出来
         * */
        public List<int> buffIdList;// 造成伤害以后，添加的buffId，就是dot，也有可能为空
		public BuffDamageData (){
		}
	}
}
