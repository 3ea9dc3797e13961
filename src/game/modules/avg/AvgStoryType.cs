namespace game.modules.avg
{
    //剧情类型
    public enum AvgStoryType
    {
        None = 0,//无
        AvgSceneStory = 1,//场景剧情
        AvgDialogStory = 2,//对话剧情
        AvgSelectStory = 3,//选择剧情
        AvgBattleBegin = 4,//战斗前剧情
        /// <summary>
        /// Value 5 is not used, so VideoStory is 6.
        /// </summary>
        AvgVideoStory = 6//视频剧情
    }
}
