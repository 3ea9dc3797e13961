namespace game.modules.guild.guildLottery
{
  /// <summary>
  /// Client-side shape of a leaderboard entry. The view itself binds the protocol item directly.
  /// </summary>
  public class LotteryRankData
  {
    /// <summary>
    /// 用户名
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 用户Rid
    /// </summary>
    public ulong Role_Id { get; set; }

    /// <summary>
    /// 领取奖励的时间
    /// </summary>
    public int AwardTime { get; set; }

    /// <summary>
    /// 中奖次数
    /// </summary>
    public int Hit_Count { get; set; }

    /// <summary>
    /// 排行
    /// </summary>
    public int Rank { get; set; }
  }
}
