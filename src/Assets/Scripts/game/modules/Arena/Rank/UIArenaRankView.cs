/*
 * Builds the arena leaderboard from ArenaDataManager.Instance.RankData each time the view opens,
 * and empties the list when it closes. Open calls RetRankData before base.Open. RetRankData turns
 * each server entry into a RankData row and then calls InitView. InitView hands those rows to the
 * SuperList, scrolls to the top and shows the player's own rank, or the localized "not ranked"
 * text. rankData and rankItemList are shared between RetRankData and InitView, so InitView only
 * works after RetRankData has filled them.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.modules.battle.pvp;
using game.common;
using game.common.info.data;
using game.common.ui;
using game.modules;
using game.modules.arena;
using game.modules.fashion;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.game.modules.Arena.Rank
{
    /// <summary>
    /// 竞技场排行榜界面
    /// </summary>
    public class UIArenaRankView : ViewBase
    {
        /// <summary>
        /// Filled in InitView and cleared in Close, so rows from one opening never carry over to
        /// the next.
        /// </summary>
        private SuperList _superList;                               //设置排行榜列表滚动条

        /// <summary>
        /// A new list is created on every RetRankData call rather than cleared, so it is never
        /// appended to across openings.
        /// </summary>
        private List<RankData> rankItemList;                        //创建一个装RankData类中的数据
        private Text               _myRankText;                     //显示“当前排名”
        private Text               _myRank;                         //显示当前排名
        private ArenaAwardModel    _model;                           //获得ArenaAwardModel类中的_model
        /// <summary>
        /// Cached by RetRankData and read again by InitView for rank_self.
        /// </summary>
        private areaQyRet          rankData;                        //获得areaQyRet类中的rankData

        /// <summary>
        /// All child lookups happen once here, so Open and Close depend on Awake having already run
        /// on this object.
        /// </summary>
        private void Awake()
        {
            //获得当前游戏物体下的ScrollView物体
            _superList = PublicTools.FindChild(gameObject, "ScrollView").GetComponent<SuperList>();
            //获得当前游戏物体下的名为“MyRankText”的Text
            _myRankText = PublicTools.FindChild(gameObject, "MyRankText").GetComponent<Text>();
            //获得当前游戏物体下名为“Rank”的text
            _myRank = PublicTools.FindChild(gameObject, "Rank").GetComponent<Text>();
        }

        private void Start()
        {
        }

        /// <summary>
        /// 每帧执行一次
        /// </summary>
        private void Update()
        {
        }

        /// <summary>
        /// 从另一个脚本中执行该脚本中的Open方法
        /// </summary>
        /// <param name="model"></param>
        public override void Open(PanelModelBase model)
        {
            //执行该脚本中的RetRankData方法
            RetRankData();
            //执行该脚本中的Open方法
            base.Open(model);
        }

        /// <summary>
        /// 关闭清空该脚本中的滚动条中的数据
        /// </summary>
        public override void Close()
        {
            //清空该脚本中的滚动条中的数据
            _superList.Clear();
            //执行该脚本中的父类中的Close方法
            base.Close();
        }

        //获得排行榜面板中每个部分的数据
        private void RetRankData()
        {
            //获得Area类中的RankData
            rankData = ArenaDataManager.Instance.RankData;
            //实例化一个RankData装N个列表的rankItemList
            rankItemList = new List<RankData>();

            // A row's rank is its position plus one, so the server's item order is the ranking
            // order; for example items[2] becomes rank 3. When icon is above 0, the hero comes
            // from the UserHeadObj config and power comes from the server. Otherwise the hero is
            // picked at random from that rank's npc_hero_id array and power comes from the NPC
            // config, so an NPC portrait can differ between openings. Random.Range with int bounds
            // excludes the upper bound, which keeps the index inside the array. An empty guild is
            // replaced by localized text.
            for (var i = 0; i < rankData.items.Count; i++)
            {
                //实例化一个新的RankData
                var rankTemp = new RankData();
                //RankData类中的Rank属性等于索引值加一的值
                rankTemp.Rank = i + 1;
                //如果联盟名不为空
                rankTemp.Guild = !rankData.items[i].guild.Equals(string.Empty)
                    //Guild等于服务器传过来的数据
                    ? rankData.items[i].guild
                    //否则等于一个名为“无联盟”的字符串
                    : TextCsv.Load("Localize_Text_Manual_Replace_116");
                //限制条件。如果头像Id大于0
                if (rankData.items[i].icon > 0)
                {
                    //根据头像配置获得英雄Id
                    rankTemp.HeroId = StaticData.GetData<UserHeadObj>(rankData.items[i].icon).head_hero_id;
                    //获得服务器传过来的战斗力
                    rankTemp.Power = (int)rankData.items[i].power;
                }
                //否则
                else
                {
                    //随机选取一个NPC英雄的索引
                    var randomIndex = UnityEngine.Random.Range(0, ArenaData.GetAreaDataByRank(i + 1).npc_hero_id.Length);
                    //根据ArenaData类中的GetAreaDataByRank给予英雄Id
                    rankTemp.HeroId = ArenaData.GetAreaDataByRank(i + 1).npc_hero_id[randomIndex];
                    //根据ArenaData类中的GetNpcPowerByRank方法中的值给予Power属性值
                    rankTemp.Power = ArenaData.GetNpcPowerByRank(i + 1);
                }

                //将用户Id赋给rankTemp
                rankTemp.userId = rankData.items[i].userid;
                //将名字赋给rankTemp
                rankTemp.Name = rankData.items[i].name;
                //将Rank类中用户的Icon赋给rankData
                rankTemp.Icon = rankData.items[i].icon;             // "Icon": 101,
                //将Rank中的VIP等级数据赋给rankData
                rankTemp.Vip = rankData.items[i].viplv;             // "Vip": 8,
                //给头像赋值
                rankTemp.heroIconName = FashionTools.GetHeroDefaultFashionFromConfig(rankTemp.HeroId).HeadIcon;
                //读取RankData中的数据并存在该脚本的rankItemList中
                rankItemList.Add(rankTemp);
            }


            //执行该脚本中的InitView方法
            InitView();
        }

        //初始化界面
        private void InitView()
        {
            //传递数据给排行榜列表
            _superList.SetData(rankItemList);
            //定位到列表中第数据第零位
            _superList.DisplayIndex(0);
            //有一个名为“当前排名”的字符串赋给_myRankText
            _myRankText.text = TextCsv.Load("UI_ranking");
            //若果排行榜当前名次大于0
            if (rankData.rank_self > 0)
            {
                //将服务器传回来的名次int类型转换为字符串类型
                _myRank.text = rankData.rank_self.ToString();
            }
            //否则
            else
            {
                //对应文字为“尚未上榜”
                _myRank.text = TextCsv.Load("UI_pvp_weishangbang");
            }
        }
    }
}
