/*
 * Shows one reward row for a level: a caption built from the level, and one UIDrawDiaHeroItem per
 * hero id, each instantiated from a prefab under the goods panel. InteView creates the heads and
 * keeps them; UpdataItem reuses them.
 */
using UnityEngine;
using UnityEngine.UI;

using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.modules;
using Assets.Scripts.lib.gameObjectFactory;

public class UIDrawDiaItem : MonoBehaviour
{
    [UIChild("Text_lock")]
    Text LevelInfo;
    [UIChild("Panel_goods")]
    GameObject _headRoot;

    /// <summary>
    /// InteView appends to this list in list order, and UpdataItem reads it back by the same index.
    /// </summary>
    System.Collections.Generic.List<UIDrawDiaHeroItem> heroHeadList = new System.Collections.Generic.List<UIDrawDiaHeroItem>();

	void Awake()
    {
        this.InitAllChildren();
    }

	void Start ()
    { 

	}
	
	void Update ()
    {
	
	}

    public void InteView(int level, System.Collections.Generic.List<int> list)
    {
        this.LevelInfo.text = TextCsv.Load("UI_Reward_Display", level);

        for (int i = 0; i < list.Count; i++)
        {
            GameObject obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIDrawHeroHeadNew.prefab", null, true);
            obj.transform.SetParent(this._headRoot.transform,false);
            UIDrawDiaHeroItem item = obj.GetComponent<UIDrawDiaHeroItem>();
            item.InitView(level, list[i]);
            heroHeadList.Add(item);
        }
    }

    /// <summary>
    /// Creates no heads, so the new list must not be longer than the heads already built, or
    /// heroHeadList[i] goes out of range; heads past the new list keep their old data.
    /// </summary>
    public void UpdataItem(int level,  System.Collections.Generic.List<int> list)
    {
        LevelInfo.text = TextCsv.Load("UI_Reward_Display", level);
        for (int i = 0; i < list.Count; i++)
        {
            heroHeadList[i].InitView(level, list[i]);
        }
    }
}
