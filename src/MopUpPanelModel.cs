/*
 * Holds the data the sweep panel opens with. The daily activity variant turns each resource run
 * result into a retMissAward and records its activity type at the same index in LevelType. It then
 * exposes the first award through the inherited Award field.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using MsgPb;
using System;
using System.Collections.Generic;
public class MopUpPanelModel : PanelModelBase
{
    public retMissAward Award;
    public int Flag;
    public int LevelId;
    public Action CloseAction;
    public LevelMopUpType LevelMopUpType;
    public int HardLevelFightNum;
    public bool curAwardIsShow;

    /// <summary>
    /// 是否从资源副本进入
    /// </summary>
    public bool IsFromResourceJump;

    /// <summary>
    /// 物品，资源本转化为背包内物品
    /// </summary>
    public ItemData ResourceItemData;

    public MopUpPanelModel(retMissAward award, int flag, int id)
    {
        Award = award;
        Flag = flag;
        LevelId = id;
        curAwardIsShow = false;
    }

}

public class DailyActivityMopUpPanelModel : MopUpPanelModel
{
  public   List<retMissAward> AllAwards = new List<retMissAward>();

  /// <summary>
  /// 资源副本类型和物品对应
  /// </summary>
  public List<Assets.Scripts.game.modules.DailyActivity.DailyActivityType> LevelType=new List<Assets.Scripts.game.modules.DailyActivity.DailyActivityType>();

  public DailyActivityMopUpPanelModel(List<ActivitySaoDangAllItem> Mops)
      : base(null, 1, 0)
  {

      foreach (var current in Mops)
      {
          retMissAward award = new retMissAward();
          saodang_award sa = new saodang_award();
          award.award.Add(sa);
          award.complete_num = 1;

          int teamExp = 0;
          int coin = 0;
          

          //初始化数据
          for (int i = 0; i < current.itemid.Count; i++)
          {
              // Counts under id 4040001 are summed into gold and those under 4060001 into exp,
              // while any other id becomes a passAward. For example, 4040001 twice with 100 and 50
              // gives gold 150 and no item entry.
              if (current.itemid[i] == 4040001)
              {
                  coin += current.count[i];
              }
              else if (current.itemid[i] == 4060001)
              {
                  teamExp += current.count[i];
              }
              else
              {
                  sa.award.Add(new passAward()
                  {
                      itemid = current.itemid[i],
                      itemnum = current.count[i]
                  });
              }
          }

          award.gold = coin;
          award.exp = teamExp;

          AllAwards.Add(award);
          // Adding here keeps LevelType aligned index by index with AllAwards.
          this.LevelType.Add((Assets.Scripts.game.modules.DailyActivity.DailyActivityType)current.type);
      }

      // With no entries, Award keeps the null passed to the base constructor.
      if (AllAwards.Count > 0)
      {
          Award = AllAwards[0];
      }
  }
}
