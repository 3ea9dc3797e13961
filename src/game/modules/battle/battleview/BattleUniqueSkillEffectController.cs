/*
 * Shows the unique-skill close-up. The singleton resolves a hero table row from a hero or monster
 * id, then reuses one effect object per career or, on first use, loads that career's prefab under
 * the panel layer and adds a BattleUniqueSkillEffectScript to it. Every call plays effect 32, and
 * Dispose destroys all cached effect objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using game.common;
using Assets.Scripts.lib.gameObjectFactory;
using game.modules.fashion;

namespace game.modules.battle.battleview
{
    public class BattleUniqueSkillEffectController
    {
        private static BattleUniqueSkillEffectController _instance;

        private Dictionary<CareerType, BattleUniqueSkillEffectScript> _effectDic = new Dictionary<CareerType, BattleUniqueSkillEffectScript>();

        public static BattleUniqueSkillEffectController Instance
        {
            // Created on first access and kept for the rest of the run; Dispose clears the cache
            // but not the instance.
            get { return _instance ?? (_instance = new BattleUniqueSkillEffectController()); }
        }

        public BattleUniqueSkillEffectController()
		{
			
		}

        /// <summary>
        /// Shows the hero unique skill effect by hero identifier.  这个方法是显示 开大  特写
        /// </summary>
        /// <param name="Id">hero主表Id  和   Monster表 Id</param>
        /// <param name="endAction">End action.</param>
        public void ShowHeroUniqueSkillEffectByHeroId(int Id, FashionData fashionData, Action endAction = null)
        {
			HeroObj heroObj = null;
			// A hero table id is used directly; any other id is treated as a monster id and
			// resolved through its default fashion's HeroId.
			if(StaticData.IsIDExists<HeroObj>(Id)) {//判断hero主表是不是有此Id,有则从hero主表去取数据
				heroObj = StaticData.GetData<HeroObj>(Id);
			}else {
                //从monster表 Id里面取出皮肤 然后再取出英雄Id 最后在Hero主表去相应的数据
                int heroId = FashionTools.GetMonsterDefaultFashionFromConfig(Id).HeroId;

				heroObj = StaticData.GetData<HeroObj>(heroId);
			}


            BattleUniqueSkillEffectScript battleUniqueSkillEffectScript = null;
            // The cache key is the career, so heroes of the same career share one effect object
            // and SetData retargets it to the current hero.
            if (_effectDic.TryGetValue((CareerType)heroObj.career, out battleUniqueSkillEffectScript))
            {
                battleUniqueSkillEffectScript.SetData(heroObj, fashionData, endAction);
            }
            else
            {
                // The prefab name comes from the career number; career 3, for example, loads
                // "Assets/Prefabs/GUI/eff_ui_uniqueskills_3.prefab".
                string heroUniqueSkillEffect = "eff_ui_uniqueskills_" + heroObj.career;
                GameObject item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/" + heroUniqueSkillEffect + ".prefab", null, true);
                // worldPositionStays false keeps the prefab's local layout under the panel layer.
                item.transform.SetParent(jalvonia.game.common.manager.DOALayerManager.Instance.PanelLayer.transform, false);
                battleUniqueSkillEffectScript = item.AddComponent<BattleUniqueSkillEffectScript>();
                battleUniqueSkillEffectScript.SetData(heroObj, fashionData, endAction);
                _effectDic.Add((CareerType)heroObj.career, battleUniqueSkillEffectScript);
            }
            SoundPlay.Instance.PlayEffectByID(32);
        }

        /// <summary>
        /// Destroys every cached effect object and empties the map, so the next call loads the
        /// prefabs again.
        /// </summary>
        public void Dispose()
        {
            var iterator = _effectDic.GetEnumerator();
            while (iterator.MoveNext())
            {
                GameObject.Destroy(iterator.Current.Value.gameObject);
            }
            _effectDic.Clear();
        }
    }
}
