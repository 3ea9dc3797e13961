using game.data;
using MsgPb;

namespace game.modules.noobtask{
    /// <summary>
    /// 新手任务状态（与服务器对应）
    /// </summary>
    public enum ENoobTaskState
    {
        /// <summary>
        /// Values start at 1 and must match the server, so do not renumber them.
        /// </summary>
        EState_Go = 1,     //进行中
        EState_CanAward = 2,    //可以领取
        EState_Finished = 3, //已完成
    }

    /// <summary>
    /// 新手任务类型（与服务器对应）
    /// </summary>
    public enum ENoobTaskType {
        /// <summary>
        /// Numbers come from the server and must not be changed or reused.
        /// </summary>
        ShengXin = 1,//升星
        ZhenRong = 2,//阵容
        QianNengDian = 3,//潜能点
        DuanWeiTiShen = 4, //段位提升
        ZhanLiTiShen = 5,//战力提升
        RongYaoJingJi = 6,//荣耀竞技
    }

}
