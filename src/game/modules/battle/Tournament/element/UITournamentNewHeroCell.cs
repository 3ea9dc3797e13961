/*
 * Shows a tip card for one new hero, taking a bare hero id as its cell data. Awake builds a
 * hero-head prefab once under the icon frame. SetData then refills that head and sets the career
 * icon, name, quality icon, map description and ultimate-skill description from static config
 * tables.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.element
{
    //新英雄Tips
    public class UITournamentNewHeroCell : SuperListCell
    {
        //名称
        [UIChild("Text_hero_name")] private Text Text_hero_name;

        //英雄头像框
        [UIChild("Image_icon_hero")] private GameObject Image_icon_hero;

        //品质类型图标
        [UIChild("Image_xyd_icon")] private Image Image_xyd_icon;

        //地图说明
        [UIChild("Text_dw2")] private Text Text_dw2;

        //必杀名称
        [UIChild("Text_bs2")] private Text Text_bs2;

        //职业图片
        [UIChild("Image_zy")] private Image Image_zy;

        /// <summary>
        /// Created once in Awake and reused by every SetData call.
        /// </summary>
        private UIHeroHead _uiHeroHead;

        private void Awake()
        {
            this.InitAllChildren();
            //头像人物框
            var go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefab.prefab", null);
            go.transform.SetParent(Image_icon_hero.transform, false);
            // Shrunk to 80% so the head fits inside the frame.
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            _uiHeroHead = go.AddComponent<UIHeroHead>();
        }

        public override bool SetData(object _data)
        {
            // The cell data must be a boxed int hero id; any other type throws at this cast.
            var heroId = (int)_data;
            var heroObj = StaticData.GetData<HeroObj>(heroId);
            var heroDefaultFashionData = fashion.FashionTools.GetHeroDefaultFashionFromConfig((int)_data);

            //人物头像
            _uiHeroHead.SetIsNormalUse(false);
            // The star count comes from the RoomCommonObj row with ID 1, not from the hero. The
            // quality icon below uses aptitude_color / 10, so 35 passes 3.
            _uiHeroHead.SetData(heroDefaultFashionData, StaticData.GetData<RoomCommonObj>(1).ladder_hero_star);
            //职业
            Image_zy.gameObject.SetImageWithPng("hero_career_" + heroObj.career, GameUIPath.Common);
            //名称
            Text_hero_name.text = TextCsv.Load(heroObj.name);
            //品质图片
            Image_xyd_icon.gameObject.SetImageWithPng(equip.EquipCommonUse.GetAptitudeImgPath(heroObj.aptitude_color / 10), GameUIPath.Common);
            //地图说明
            Text_dw2.text = TextCsv.Load(heroObj.fight_boss_local);
            //必杀说明
            var skillObj = StaticData.GetData<SkillObj>(heroObj.skill_big);
            // The description comes from the SkillObj row named by the hero's skill_big.
            Text_bs2.text = TextCsv.Load(skillObj.desc_id_skill);
            return base.SetData(_data);
        }
    }
}
