/// <summary>
/// Description:每日活动成功界面的各种事件;
/// </summary>

using UnityEngine;

namespace Assets.Scripts.game.modules.DailyActivity
{
    public class CardChangeEvent
    {
        public CardChangeEvent() { }

        /// <summary>
        /// Event name string used as a key. It is a static field rather than a const, so it is read
        /// from this class at run time.
        /// </summary>
        public static string FinishSyncEmbattleInfo = "FINISH_SYNC_EMBATTLE_INFO";
    }
}
