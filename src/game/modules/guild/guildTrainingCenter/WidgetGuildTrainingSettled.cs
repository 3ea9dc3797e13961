/*
 * Lets the player pick a hero to place in a training slot. Open takes a TrainningSettledModel,
 * builds a lookup of hero ids already training across the guild, and lists every local hero not in
 * it, sorted by UIGuildTrainData order. When a hero change event arrives, the model's join
 * callback gets the event's area and hero ids and the panel closes.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui.model;
using game.data;
using MsgPb;
using Assets.Scripts.lib.eventBus;
namespace game.modules.guild.guildTrainingCenter
{
    /// <summary>
    /// 训练加入界面Widget
    /// </summary>
    public class WidgetGuildTrainingSettled : ViewBase
    {
        [UIChild("super_list")]
        private SuperList m_superList;
        [UIChild("single_model")]
        private GameObject m_singleModel;
        [UIChild("Text_empty")]
        private GameObject m_textEmpty;
        /// <summary>
        /// 目前公会所有在训练中的英雄（Id是heroId）
        /// </summary>
        private Dictionary<int, ConsortiaTrainInfo> m_dictTrainningHeros;
        private TrainningSettledModel m_model;
        /// <summary>
        /// 当前训练位Id
        /// </summary>
        private int m_currentPos;


        /// <summary>
        /// Rebuilds the lookup from scratch on every call, so ids from an earlier open do not carry
        /// over.
        /// </summary>
        public void Setup( int position,List<ConsortiaTrainInfo> listTrainningHeros)
        {
            gameObject.SetActive(true);
            m_dictTrainningHeros = new Dictionary<int, ConsortiaTrainInfo>();
            m_currentPos = position;
            for (int i = 0; i < listTrainningHeros.Count; i++)
            {

                // A hero_id of 0 is treated as an entry with no hero and left out.
                if (listTrainningHeros[i].hero_id == 0)
                    continue;
                if (m_dictTrainningHeros.ContainsKey(listTrainningHeros[i].hero_id))
                {
                    GuildDebug.LogError("训练的英雄有重复 hero_id=" + listTrainningHeros[i].hero_id);
                    continue;
                }
                // A duplicate hero_id is skipped right after the log above, so Add never sees it.
                m_dictTrainningHeros.Add(listTrainningHeros[i].hero_id, listTrainningHeros[i]);
            }
            RefreshUI();
        }
        private void Awake()
        {
            this.InitAllChildren();
            // Subscribed in Awake and removed in OnDestroy, so the handler stays live for as long
            // as this object exists.
            EventBus.Instance.Add("GUILD_TRAINNING_HERO_CHANGE", onTrainningHeroChangeCallback);
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove("GUILD_TRAINNING_HERO_CHANGE", onTrainningHeroChangeCallback);
        }

        private void Start()
        {
            m_singleModel.SetActive(false);
        }
        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            m_model = model as TrainningSettledModel;
            // Open needs a TrainningSettledModel; any other model leaves m_model null and Setup
            // then throws.
            Setup(m_model.TrainPosition, m_model.TrainningHeros);
        }
        public override void Back()
        {
            base.Back();
            if (m_model != null)
            {
                m_model = null;
            }
        }

        /// <summary>
        /// Builds the list from local hero data. Heroes whose ID is in the training lookup are
        /// excluded, and each remaining hero is tagged with the current slot before sorting.
        /// </summary>
        private void RefreshUI()
        {

            //读取本地数据，给UI赋值

            List<HeroData> listHeroData = HeroDataManager.Instance.HeroDataList;
            List<UIGuildTrainData> listData = new List<UIGuildTrainData>();


            for (int i = 0; i < listHeroData.Count; i++)
            {
                if (m_dictTrainningHeros.ContainsKey(listHeroData[i].ID))
                    continue;
                UIGuildTrainData trainData = new UIGuildTrainData();
                trainData.HeroData = listHeroData[i];
                trainData.Position = m_currentPos;
                listData.Add(trainData);
            }
            //空的时候提示
            m_textEmpty.SetActive(listData.Count == 0);
            listData.Sort();

            m_superList.SetData(listData);



        }
        /// <summary>
        /// Event data index 0 is the area id and index 1 the hero id. Because the handler lives as
        /// long as the object, an event after Back finds m_model null and skips the callback.
        /// </summary>
        private void onTrainningHeroChangeCallback(SimpleEvent obj)
        {
            if (m_model != null && m_model.OnJoinTrainSuccess != null)
            {
                m_model.OnJoinTrainSuccess((int)obj.data[0], (int)obj.data[1]);
            }
            Back();
        }
    }
}
