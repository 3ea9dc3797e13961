/*
 * Plain data holder, not a panel model, that groups award items with an integral value, a got
 * flag, a background name and an id.
 */
using System.Collections.Generic;
using game.common.info.data;
using UnityEngine;

public class TrialAwardData
{
    public List<ItemData> awardDataList = new List<ItemData>();
    public int awardIntegral;
    public bool isGet;
    public string bgName;
    public int id;
}
