/*
 * A list cell that binds nothing: Awake and SetSelected do nothing, and SetData ignores its
 * argument and returns false without touching _heroData.
 */
using jalvonia.game.common.manager;
using game.common.ui.events;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.card
{
    public class CardHeroChangeCell : SuperListCell
    {
        private HeroData _heroData;
        void Awake()
        {
        }
        public override bool SetData(object _data)
        {

            return false;
        }
        public override void SetSelected( bool _value)
        {
        }
    }
}
