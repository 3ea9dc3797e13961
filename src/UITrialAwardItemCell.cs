/*
 * Renders one row of the trial award list: the points threshold, a tier colour on two images, up
 * to four reward item heads, and whether the reward is already claimed or claimable. Awake looks
 * up the child references and requests one goods prefab per slot, parenting each under its slot
 * and hiding it. SetData stores the TrialAwardData and redraws the whole row, so it runs again
 * each time the list reuses the cell.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using AssemblyCSharp;
using DG.Tweening;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.info.data;
using game.common.ui;
using jalvonia.game.common;

public class UITrialAwardItemCell : SuperListCell
{

    /// <summary>
    /// Fixed to four slots, matched to the children Image_award_goods0 to Image_award_goods3; a row
    /// with more than four rewards shows only the first four.
    /// </summary>
    private UIItemHead[] _itemArr = new UIItemHead[4];
    private Text _RankText;
    private GameObject _shade;
    private GameObject _click;
    private GameObject _bg;
    [UIChildAttribute("Image_award2")]
    private Image _img1;
    [UIChildAttribute("Image_award3")]
    private Image _img2;
    


    void Awake()
    {
        this.InitAllChildren();
        for (int i = 0; i < _itemArr.Length; i++)
        {
            // Copied per iteration so the asynchronous prefab callback writes into its own slot
            // rather than using the final loop value.
            int index = i;
            GameObject item = PublicTools.FindChild(gameObject, "Image_award_goods" + index);
            
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (go) =>
            {
                go.transform.SetParent(item.transform, false);
                _itemArr[index] = go.AddComponent<UIItemHead>();
                go.SetActive(false);
            }, true);
        }

        _RankText = PublicTools.FindChild(gameObject, "Text_award_jf").GetComponent<Text>();
        _shade = PublicTools.FindChild(gameObject, "Image_award_shade");
        _click = PublicTools.FindChild(gameObject, "Click");
    }

    void Start()
    {

    }
    
    void Update()
    {
    }

    private TrialAwardData awardData;
    public override bool SetData(object _data)
    {
        awardData = _data as TrialAwardData;
        InitView();

        return base.SetData(_data);
    }
    

    /// <summary>
    /// Maps the row's background name to a tier colour; any name not listed falls back to white.
    /// </summary>
    private Color BgNameToColor(string name)
    {
        switch (name)
        {
            case "ArenaAward_red":
                return ColorConst.RedColor;           
            case "ArenaAward_yellow":
                return ColorConst.OrangeColor;              
            case "ArenaAward_porple":
                return ColorConst.PurpleColor;              
            case "ArenaAward_blue":
                return ColorConst.BlueColor;             
            case "ArenaAward_green":
                return ColorConst.GreenColor;              
            case "ArenaAward_gray":
                return ColorConst.GrayColor;              
        }
        return ColorConst.WhiteColor;
    }

    void InitView()
    {
        Color color = BgNameToColor(awardData.bgName);
        _img1.color = color;
        _img2.color = color;
        _RankText.text = TextCsv.Load("UI_Trial_reachIntegral", awardData.awardIntegral);

        if (awardData.isGet)
        {
            _shade.SetActive(true);
            _click.SetActive(false);
        }
        else
        {
            _shade.SetActive(false);
            // Claimable only when the player has some points and meets the threshold: 150 points
            // against a threshold of 100 shows the click marker, while 0 points hides it even for
            // a threshold of 0.
            if (TrialManager.Instance.PlayerIntegral > 0 && TrialManager.Instance.PlayerIntegral >= awardData.awardIntegral)
            {
                _click.SetActive(true);
            }
            else
            {
                _click.SetActive(false);
            }
            
        }

        for (int i = 0; i < _itemArr.Length; i++)
        {
            // Slot i is shown only if the list holds at least i+1 rewards; with two rewards, slots
            // 0 and 1 are filled and slots 2 and 3 are hidden.
            if (awardData.awardDataList.Count >= i + 1)
            {
                _itemArr[i].gameObject.SetActive(true);
                _itemArr[i].SetItemInfo(awardData.awardDataList[i], true, true);
            }
            else
            {
                _itemArr[i].gameObject.SetActive(false);
            }
        }
    }
}
