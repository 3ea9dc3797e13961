/*
 * A hero picker panel that lists the heroes not already on a treasure hunt, preselects the
 * requested hero, and on confirm passes the last clicked hero to the model's callback before
 * closing.
 */
namespace game.modules.guild.guildTreasure.treasureInfo
{
    using Assets.Scripts.lib.superList;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using jalvonia.game.common.manager;
    using game.common.ui.events;
    using game.data;
    using UnityEngine;
    using game.modules.guild.common;
    using game.modules.phpcount;

    public class WGTreasureHuntChoseHero : ViewBase
    {
        [UIChild("btn_xzgdj_close")]
        private GameObject m_btnClose;
        [UIChild("btn_qd")]
        private GameObject m_btnConfirm;
        [UIChild("SuperList")]
        private SuperList m_superList;
        [UIChild("single_model")]
        private GameObject m_singleModel;

        /// <summary>
        /// Set only by clicking a cell, and not cleared when the panel opens again.
        /// </summary>
        private HeroData m_currentHeroData;
        private GuildTreasureChooseHeroModel m_model;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnConfirm).onClick = OnBtnConfirmClicked;
            m_superList.CellClickHandle = OnHeroIconClicked;
        }

        // Use this for initialization
        private void Start()
        {
            m_singleModel.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as GuildTreasureChooseHeroModel;

            // If the requested hero is absent or was filtered out, the selection stays on the
            // first entry.
            int chooseIndex = 0;
            m_superList.ResetSelectIndex();

            //隐藏已经选择的英雄
            System.Collections.Generic.List<HeroData> temp = new System.Collections.Generic.List<HeroData>();
            for (int i = 0; i < HeroDataManager.Instance.HeroDataList.Count; i++)
            {
                // Heroes already hunting in any area are skipped, so the same hero cannot be sent
                // twice.
                if (GuildManager.Instance.IsTreasureHeros.Contains(HeroDataManager.Instance.HeroDataList[i].ID))
                {
                    continue;
                }
                temp.Add(HeroDataManager.Instance.HeroDataList[i]);
                if (HeroDataManager.Instance.HeroDataList[i].ID == m_model.selectHeroId)
                {
                    // The index is taken in the filtered list, because that is what the SuperList
                    // receives.
                    chooseIndex = temp.Count - 1;
                }
            }

            m_superList.SetData(temp);
            m_superList.SetSelectedIndex(chooseIndex);
        }

        public override void Back()
        {
            base.Back();
            // Dropping the model means a late confirm cannot invoke the previous caller's
            // callback.
            if (m_model != null)
            {
                m_model = null;
            }
        }

        private void OnHeroIconClicked(object obj)
        {
            SoundPlay.Instance.PlayEffectByID(35);
            HeroData data = obj as HeroData;
            m_currentHeroData = data;
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void OnBtnConfirmClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (m_model != null && m_model.OnChooseHeroComplete != null)
            {
                // Whatever hero was clicked last is passed on, even if it was clicked during an
                // earlier opening.
                m_model.OnChooseHeroComplete(m_currentHeroData);
            }
            Back();
        }
    }
}
