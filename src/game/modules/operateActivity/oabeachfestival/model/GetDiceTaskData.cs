/*
 * Pairs a way of getting dice with an AwardUnit and a TaskType, and sorts instances by TaskType
 * alone.
 */
using MsgPb;

namespace game.modules.operateactivity.oabeachfestival.model
{
    public class GetDiceTaskData : System.IComparable
    {
        public GetDiceWay GetDiceWay { get; set; }

        public int TaskType = 1;

        public AwardUnit Award;

        /// <summary>
        /// Compares TaskType only, so 1 against 2 gives -1 and lower types sort first; equal types
        /// compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            
            GetDiceTaskData data=obj as GetDiceTaskData;

            if (TaskType < data.TaskType)
                return -1;
            if (TaskType > data.TaskType)
                return 1;

            return 0;
        }
    }
}
