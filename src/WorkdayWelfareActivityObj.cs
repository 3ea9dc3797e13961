/// <summary>
/// Holds a row's ID and its list of task ID strings; Build does nothing.
/// </summary>
public class WorkdayWelfareActivityObj : CsvBase
{
		public string[]     task_id;                                 //任务ID
                        public WorkdayWelfareActivityObj() {}
        public override void Build()
                {
                }
}
