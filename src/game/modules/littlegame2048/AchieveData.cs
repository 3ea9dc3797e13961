using MsgPb;

namespace game.modules.littlegame2048
{
    /// <summary>
    /// 成就对象
    /// </summary>
    public class AchieveData
    {
        /// <summary>
        /// Plain data holder for one achievement entry; fields are public and set directly or
        /// through SetData.
        /// </summary>
        public int index;
        public bool achieved;
        /// <summary>
        /// don't use it
        /// </summary>
        public int achiveCondition;
        public bool needPlayAnim;

        #region api

        /// <summary>
        /// Parameterless constructor so an entry can be pooled and filled later through SetData.
        /// </summary>
        public AchieveData()
		{
        }
        /// <summary>
        /// 成就条目
        /// </summary>
        /// <param name="index">成就索引 自动分配</param>
        /// <param name="achieved">是否已达成</param>
        /// <param name="condition">成就条件</param>
        /// <param name="needAnim">是否播放特效 (针对刚达成的成就)</param>
        public AchieveData(int index, bool achieved, int condition, bool needAnim = true)
        {
            this.index = index;
            this.achieved = achieved;
            this.achiveCondition = condition;
            needPlayAnim = needAnim;
        }

        /// <summary>
        /// 设置成就
        /// </summary>
        public void SetData(int index, bool achieved, int condition, bool needAnim = true)
        {
            this.index = index;
            this.achieved = achieved;
            this.achiveCondition = condition;
            needPlayAnim = needAnim;
        }
        #endregion
    }
}
