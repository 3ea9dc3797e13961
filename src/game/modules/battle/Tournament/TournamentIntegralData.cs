/*
 * Plain data holder: an id, an IsGet flag defaulting to false, an integer total, two single
 * ItemData awards and an item list.
 */
using System.Collections.Generic;
using game.common.info.data;
using UnityEngine;

namespace game.modules.battle.Tournament
{
  public class TournamentIntegralData
  {
    public int id;
    public bool IsGet = false;
    public int totalIntragel;
    public ItemData GoldAward;
    public ItemData CurrencyAward;
    public List<ItemData> itemdataList = new List<ItemData>();
  }
}
