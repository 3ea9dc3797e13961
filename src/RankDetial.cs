/*
 * Holds one ranked entry's user ID, icon, rank text, name, level, power, guild, sign, integral,
 * VIP level and arena heroes.
 */
using System.Collections.Generic;
using game.common;

public class RankDetial : jalvonia.game.common.ui.model.PanelModelBase
{
    public ulong userID;
    public int id;
    public string iconName;
    public string rank;

    public string name;
    public int lv;
    public int power;
    public string guild;

    public string sign;
    public int integral;

    public int vipLevel;

    /// <summary>
    /// Starts empty rather than null, so heroes can be added without a check.
    /// </summary>
    public List<ArenaHeroData> heroDataList=new List<ArenaHeroData>();
}
