/*
 * A hero list cell that shows the hero's head icon through the UIItem on the same object and
 * mirrors the list's selection onto it.
 */
namespace game.modules.guild.guildTreasure.treasureInfo
{
    using Assets.Scripts.lib.superList;
    using jalvonia.game.common.ui.tabButton;
    using game.data;
    using UnityEngine;
    using UnityEngine.UI;
    using game.modules.guild.common;

    [RequireComponent(typeof(UIItem))]
    public class TreasureHeroCell : SuperListCell
    {
        [UIChild("this")]
        private UIItem m_item;

        private HeroData m_heroData;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override bool SetData(object _data)
        {
            // The data must be a HeroData, because its fashion head icon is read right away.
            m_heroData = _data as HeroData;
            m_item.SetIcon(m_heroData.fashionData.HeadIcon);

            return base.SetData(_data);
        }

        public override void SetSelected(bool _value)
        {
            base.SetSelected(_value);

            // A cell without hero data never shows as selected, even when the list marks it.
            if (m_heroData != null)
            {
                m_item.SetSelect(_value);
            }
            else
            {
                m_item.SetSelect(false);
            }
        }
    }
}
