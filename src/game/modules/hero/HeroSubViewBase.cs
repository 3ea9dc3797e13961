/*
 * Base for hero sub-views: Init stores the owning HeroView and SetData stores the hero. Most other
 * virtuals are empty hooks, and ShowFrameBJ returns true unless overridden.
 */
using UnityEngine;
using game.common.ui;
using Assets.Scripts.utils;
using game.common;
using game.data;

namespace game.modules.hero
{
    public class HeroSubViewBase : MonoBehaviour
    {
        public HeroData heroData;

        protected HeroView View;

        public virtual bool ShowFrameBJ
        {
            get{ return true; }
        }

        public virtual void SetData(HeroData data)
        {
            heroData = data;
        }

        public virtual void Init(HeroView view)
        {
            View = view;
        }

        public virtual void OnHide()
        {

        }

        public virtual void OnShow()
        {

        }

        public virtual void ReTop()
        {}

        public virtual void CloseSubPanel()
        {}

        /// <summary>
        /// Uses View, so Init must run before this is called.
        /// </summary>
        public virtual void RefreshView()
        {
            View.RefreshAttView();
        }

        public virtual void RefreshSubView()
        {

        }
    }
}
