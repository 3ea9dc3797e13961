/*
 * Shows the enemy lineup of one trial difficulty group as up to six head icons. Awake creates a
 * portrait under each child named Image_icon1 to Image_icon6 and hides them. SetData fills the
 * slots covered by the group's config and hides the rest. For special stages, level, star and
 * quality come from TowerRebotGroupObj rows addressed by the same index in the id list; for normal
 * stages they come from the group's formation strings.
 */
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using game.common;
using game.modules.fashion;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 爬塔-难度等级选择 -- 敌人展示tip
/// </summary>
public class UITrialEnemyShowTip : MonoBehaviour {

    /// <summary>
    /// One head per icon slot; index i is shown under the child numbered i + 1.
    /// </summary>
    private UIArenaHeroHead[] _itemArr = new UIArenaHeroHead[6];

    void Awake()
    {
        for (int i = 0; i < _itemArr.Length; i++)
        {
            GameObject go = PublicTools.FindChild(this.gameObject, "Image_icon" + (i + 1));
            GameObject heroHead = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null, true);
            _itemArr[i] = heroHead.AddComponent<UIArenaHeroHead>();
            heroHead.transform.SetParent(go.transform, false);
            // Heads start hidden, so slots without an enemy stay empty until SetData fills them.
            heroHead.SetActive(false);
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetData(List<int> idList,int groupId,bool isSpecial)
    {
        // Special stages read the special monster table when GetIsJumpToDynamic is true and the
        // normal table otherwise; both need idList to hold an entry for every slot they fill.
        if(isSpecial)
        {
            if (TrialManager.Instance.GetIsJumpToDynamic())
            {
                TowerSpecialMonsterObj specialMonsterObj = StaticData.GetData<TowerSpecialMonsterObj>(groupId);
                for(int i=0;i<_itemArr.Length;i++)
                {
                    if(i<specialMonsterObj.monster_hp_and_atk.Length)
                    {
                        // The monster id is the part before the first '%'.
                        string[] datas = specialMonsterObj.monster_hp_and_atk[i].Split('%');
                        TowerRebotGroupObj rebotGroupObj= StaticData.GetData<TowerRebotGroupObj>(idList[i]);
                        MonsterObj monsterObj = StaticData.GetData<MonsterObj>(Convert.ToInt32(datas[0]));
                        FashionData data = new FashionData(monsterObj.fashion_id);
                        ArenaHeroData ahd = new ArenaHeroData();
                        ahd.iconName = data.HeadIcon;
                        // The icon comes from the monster's own fashion, but the hero id comes
                        // from the monster's default fashion in config.
                        ahd.heroID = FashionTools.GetMonsterDefaultFashionFromConfig(monsterObj.ID).HeroId;
                        // rebot_quality is read in the order level, star, quality.
                        ahd.lv = rebotGroupObj.rebot_quality[0];
                        ahd.star = rebotGroupObj.rebot_quality[1];
                        ahd.quality = rebotGroupObj.rebot_quality[2];
                        _itemArr[i].SetHeroDetialData(ahd);
                        _itemArr[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        // Slots past the group's configured length are hidden, so a group of four
                        // shows icons 1 to 4.
                        _itemArr[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                TowerNormalMonsterObj obj = StaticData.GetData<TowerNormalMonsterObj>(groupId);
                for(int i=0;i<_itemArr.Length;i++)
                {
                    if(i<obj.tower_postion.Length)
                    {
                        TowerRebotGroupObj rebotGroupObj = StaticData.GetData<TowerRebotGroupObj>(idList[i]);
                        MonsterObj monsterObj = StaticData.GetData<MonsterObj>(obj.tower_postion[i]);
                        FashionData data = new FashionData(monsterObj.fashion_id);
                        ArenaHeroData ahd = new ArenaHeroData();
                        ahd.iconName = data.HeadIcon;
                        ahd.heroID = FashionTools.GetMonsterDefaultFashionFromConfig(monsterObj.ID).HeroId;
                        ahd.lv = rebotGroupObj.rebot_quality[0];
                        ahd.star = rebotGroupObj.rebot_quality[1];
                        ahd.quality = rebotGroupObj.rebot_quality[2];
                        _itemArr[i].SetHeroDetialData(ahd);
                        _itemArr[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        _itemArr[i].gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            TowerNormalMonsterObj obj = StaticData.GetData<TowerNormalMonsterObj>(groupId);
            for (int i = 0; i < _itemArr.Length; i ++)
            {
                if (i< obj.tower_postion.Length)
                {
                    MonsterObj monsterObj = StaticData.GetData<MonsterObj>(obj.tower_postion[i]);
                    FashionData data = new FashionData(monsterObj.fashion_id);
                    // Formation strings are '%'-separated as level, quality, star, so "30%4%5"
                    // gives level 30, quality 4 and star 5.
                    string[] str = obj.tower_formt[i].Split('%');
                    ArenaHeroData ahd = new ArenaHeroData();
                    ahd.iconName = data.HeadIcon;
                    ahd.heroID= FashionTools.GetMonsterDefaultFashionFromConfig(monsterObj.ID).HeroId;
                    ahd.lv = Convert.ToInt32(str[0]);
                    ahd.star = Convert.ToInt32(str[2]);
                    ahd.quality= Convert.ToInt32(str[1]);
                    _itemArr[i].SetHeroDetialData(ahd);
                    _itemArr[i].gameObject.SetActive(true);
                }
                else
                {
                    _itemArr[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
