/*
 * Shows a hero head cell whose battle marker is lit only while its hero is among the heroes
 * selected in an enclosing UIDWAApplyPrefab. On Start the cell finds that window above it in the
 * hierarchy, registers itself with it, and then refreshes. A cell with no such parent never shows
 * the marker. Red dots are always off.
 */
using game.data;
using UnityEngine;

namespace game.modules.ladder.ui
{
    public class UIDWAHeadCell : game.modules.hero.HeroCultivateListCell
    {
        UIDWAApplyPrefab mSignUpWnd;

        public UIDWAHeadCell()
        {
        }

        public HeroData Data
        {
            get
            {
                return _heroData;
            }
        }

        protected override void ShowEmbattle()
        {
            Image_hero_icon_battle.SetActive(CheckSignup());
        }

        bool CheckSignup()
        {
            // The marker stays off for an empty cell, for an inactive object, and when no sign-up
            // window was found.
            if (Data != null && gameObject.activeInHierarchy && mSignUpWnd != null)
            {
                var list = mSignUpWnd.SelectedHeroData;
                if (list != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Casting both sides to object forces a reference match: the same HeroData
                        // instance must be in the selection, and an equal but separate copy does
                        // not count.
                        if ((object)Data == (object)list[i])
                            return true;
                    }
                    return false;
                }
            }
            return false;
        }

        public virtual void UpdateState()
        {
            Refresh();
        }

        /// <summary>
        /// 初始化管理
        /// </summary>
        protected virtual void Start()
        {
            // GetComponentInParent also checks this object itself, and it runs before UpdateState
            // so that the first ShowEmbattle call can already see the window.
            mSignUpWnd = GetComponentInParent<UIDWAApplyPrefab>();
            if (mSignUpWnd != null)
            {
                mSignUpWnd.AddLadderHeroHead(this);
            }
            UpdateState();
        }

        protected override bool CheckRedDot()
        {
            return false;
        }
    }
}
