/*
 * Hero list strip for the equipment screen. SetData builds the list with equip cells, scrolls to
 * the current hero and selects it. The arrow buttons scroll the view six places from the current
 * show index. A cell click stops the playing role voice and raises OnHeroBeClicked with the
 * clicked hero.
 */
using UnityEngine;
using System.Collections.Generic;
using game.common.ui.events;
using Assets.Scripts.lib.superList;
using game.modules.hero;

namespace game.modules.equip
{
    public class WidgetEquipHeroList : MonoBehaviour
    {
        //Child
        [UIChild("Image_grade_frame6")]
        SuperList m_superList;

        [UIChild("Image_grade_left")]
        GameObject m_btnTurnLeft;

        [UIChild("Image_grade_right")]
        GameObject m_btnTurnRight;

        List<game.data.HeroData> m_listHeros=new List<game.data.HeroData>();
        public delegate void DOnHeroBeClicked(game.data.HeroData heroData);
        public event DOnHeroBeClicked OnHeroBeClicked;

        /// <summary>
        /// The same list object is handed to the super list and kept here, so click indexes map
        /// back to it.
        /// </summary>
        public void SetData(List<game.data.HeroData> listHeroData,int currentSelect)
        {
            m_listHeros = listHeroData;
            m_superList.Init<HeroCultivateListEquipCell>();
            m_superList.SetData<game.data.HeroData>(m_listHeros);
            m_superList.DisplayIndex(currentSelect);
            m_superList.SetSelectedIndex(currentSelect);
            
        }

        #region cycle

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnTurnLeft).onClick = OnBtnTurnLeftClicked;
            UIEventListener.Get(m_btnTurnRight).onClick = OnBtnTurnRightClicked;
            m_superList.CellClickIndexHandle = HeroBeClickedCallback;
        }

        #endregion
        #region event callback
        /// <summary>
        /// Nothing happens, not even stopping the voice, unless a handler is subscribed.
        /// </summary>
        void HeroBeClickedCallback(int index)
        {
            if (OnHeroBeClicked != null)
            {
                SoundPlay.Instance.StopAvgVoice(AvgVoiceType.RoleVoice,false);
                OnHeroBeClicked(m_listHeros[index]);
            }
        }

        void OnBtnTurnLeftClicked(GameObject obj)
        {
            // Steps the view by six from the list's current showIndex. For example, 12 becomes 6.
            m_superList.DisplayIndex(m_superList.showIndex - 6);
        }

        void OnBtnTurnRightClicked(GameObject obj)
        {
            m_superList.DisplayIndex(m_superList.showIndex + 6);
        }
        #endregion
    }
}
