/*
 * Holds the results of one mop-up pass: its index, the items, team experience and coin it gave, an
 * extra flag, a total count, the mop-up type and the level. Title loads the localized pass label
 * with the index as its argument.
 */
using jalvonia.game.common.ui.model;
using System.Collections.Generic;
using game.common.info.data;
using game.common;
using MsgPb;

public class MopUpData
{
    public int _index;

    public List<ItemData> _itemDataList;

    public int _teamExp;

    public int _coin;

    public bool _isExtra;

    public int _totalIndex;

    public int _flag;

    public LevelMopUpType LevelMopUpType;

    public int HardLevelFightNum;
    public int levelId;

    public MopUpData(int index, int teamExp, int coin, List<ItemData> itemDataList, bool extra, int totalindex = 0, int flag = 0)
    {
        _index = index;
        _teamExp = teamExp;
        _coin = coin;
        _itemDataList = itemDataList;
        _isExtra = extra;
        _totalIndex = totalindex;
        _flag = flag;
    }

	public virtual string Title {
        get {
            return TextCsv.Load("UI_Levelmopup_boci" , _index);
        }
    }
}
