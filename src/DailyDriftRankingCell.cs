/*
 * Shows one row of the drift ranking list. Awake binds the UI children and attaches a hero head
 * built from a prefab under the portrait node. Each SetData call stores the row's Sliderank and
 * fills the icon, rank, name, level and score from it, then passes the data on to the base cell.
 */
using jalvonia.game.common.network;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using MsgPb;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.gameObjectFactory;

public class DailyDriftRankingCell : SuperListCell
{

    private Sliderank rankData;

    [UIChildAttribute("Text_tranking_pm")]
    private Text _rank;
    [UIChildAttribute("Text_tranking_mz")]
    private Text _name;
    [UIChildAttribute("Text_tranking_dj")]
    private Text _level;
    [UIChildAttribute("Text_tranking_jf")]
    private Text _duckweekNum;
    [UIChildAttribute("Image_tranking_hero")]
    private GameObject _root;

    private UIArenaHeroHead head;
    void Awake()
    {
        this.InitAllChildren();
        // Runs after InitAllChildren so _root is already bound; SetParent with false keeps the
        // prefab's local layout instead of its world position.
        GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab");
        head = go.AddComponent<UIArenaHeroHead>();
        go.transform.SetParent(_root.transform, false);
        go.transform.localScale = Vector3.one;
        
    }

    void Start()
    {

    }

    void Update()
    {

    }
    public override bool SetData(object _data)
    {
        rankData = _data as Sliderank;
        InitView();
        return base.SetData(_data);
    }

    /// <summary>
    /// Reads rankData, so it must follow the cast in SetData; the rank text uses the row's index
    /// plus one, so index 0 reads as rank 1.
    /// </summary>
    void InitView()
    {
        head.SetUserHeadIcon(rankData.icon);   //头像


        //排名
        _rank.text = TextCsv.Load("UI_pvp_rule6", index+1);

        //名字
        _name.text = rankData.name;

        //段位
        _level.text = rankData.level.ToString();
        //跑了几米
        _duckweekNum.text =  rankData.data.ToString();
    }
    
}
