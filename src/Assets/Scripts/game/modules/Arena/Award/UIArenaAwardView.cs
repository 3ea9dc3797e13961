/*
 * Shows the arena ranking-reward window: a paged list of reward tiers and a summed total of every
 * reward already claimed. Open takes the start position from ArenaAwardModel and the tiers from
 * ArenaDataManager. InitView then fills the tier list and rebuilds the totals: it reads each
 * claimed tier's static reward config, splits the entries into ItemData and merges them by item id
 * through UpdateTotalAwardDic. The arrow buttons move the tier list four entries at a time. Close
 * empties both lists and the totals, so each Open rebuilds everything from current data.
 */
using System;
using System.Collections.Generic;

using game.common.info.data;
using game.common;
using game.modules.arena;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.network;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.publicTools;
using game.common.ui.events;
using Assets.Scripts.lib.eventBus;
using MsgPb;

namespace Assets.Scripts.game.modules.Arena.Award
{
    public class UIArenaAwardView : ViewBase {
        #region Filed
        private Text   _hightestLevel;                 //历史最高排名
        private Text   _hightestLevelText;             //历史最高排名
        private GameObject _leftBtn;                   //前一页按钮
        private GameObject _rightBtn;                  //下一页按钮
        private Text   _totalGetText;                  //总计收益

        private SuperList _gradeSuperList;             //档位列表
        private CanvasGroup _cg;
        /// <summary>
        /// Tier index the grade list scrolls to on open, copied from the panel model in Open.
        /// </summary>
        private int    _showIndex;

        private int _clickIndex;
        private GameObject _root;

        private SuperList _totalAwardSuperlist;
        private ArenaAwardModel _arenaAwardModel;

        #endregion Filed
        List<ArenaAwardData> awardDataList;


        /// <summary>
        /// The totals list is a flattened copy of _totalItemDic's values, rebuilt in InitView and
        /// handed to the totals SuperList.
        /// </summary>
        private List<ItemData> _totalItemDatalList;  //总收益数据列表
        /// <summary>
        /// Keyed by item id, so the same item from several claimed tiers collapses into one entry
        /// with a summed count.
        /// </summary>
        private Dictionary<int, ItemData> _totalItemDic;//总收益字典

        private void Awake()
        {
            _hightestLevel = PublicTools.FindChild(gameObject, "Text_award_pm_num").GetComponent<Text>();
            _hightestLevelText = PublicTools.FindChild(gameObject, "Text_award_pm_title").GetComponent<Text>();
            _leftBtn = PublicTools.FindChild(gameObject, "Image_award_arrows_left");
            UIEventListener.Get(_leftBtn).onClick = OnPreBtnClick;
            _rightBtn = PublicTools.FindChild(gameObject, "Image_award_arrows_right");
            UIEventListener.Get(_rightBtn).onClick = OnNextBtnClick;

            GameObject closeBtn = PublicTools.FindChild(gameObject, "btn_close");
            UIEventListener.Get(closeBtn).onClick = OnCloseBtnClick;

            _totalGetText = PublicTools.FindChild(gameObject, "Text_award_sy_title").GetComponent<Text>();

            _gradeSuperList = PublicTools.FindChild(gameObject, "GradeAwadSuperList").GetComponent<SuperList>();

            _totalAwardSuperlist = PublicTools.FindChild(gameObject, "TotalAwardSuperList").GetComponent<SuperList>();

            //多语言
            _hightestLevelText.text = TextCsv.Load("UI_pvp_jiangli1");
            _totalGetText.text = TextCsv.Load("UI_pvp_jiangli2");
        }

        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }

        /*******************************   初始化   ***************************/
        public override void Open(PanelModelBase model)
        {
            _arenaAwardModel = model as ArenaAwardModel;
            awardDataList = ArenaDataManager.Instance.AwardDataList;
            _showIndex = _arenaAwardModel.showIndex;
            InitView();
            base.Open(model);
        }

        public override void Close()
        {
            // Clears the totals and both lists. InitView allocates new collections on the next
            // Open, so nothing carries over between openings.
            _totalItemDatalList.Clear();
            _gradeSuperList.Clear();
            _totalItemDic.Clear();
            _totalAwardSuperlist.Clear();

            base.Close();
        }

        private void InitView()
        {
            // A top rank of 0 leaves the text blank instead of showing 0.
            _hightestLevel.text = ArenaDataManager.Instance.ArenaData.top_rank != 0 ? ArenaDataManager.Instance.ArenaData.top_rank.ToString() : string.Empty;
            _gradeSuperList.SetData<ArenaAwardData>(awardDataList);
            _gradeSuperList.DisplayIndex(_showIndex);
           
            //算总收益
            //1.1先按reward_id累计
            _totalItemDatalList = new List<ItemData>();
            _totalItemDic = new Dictionary<int, ItemData>();
            PvpRewardListObj pvpPewardObj; 
            // Only tiers marked isGet count toward the totals, so unclaimed tiers add nothing even
            // if they carry rewards.
            for (int i = 0; i < awardDataList.Count; i++) {
                if (awardDataList[i].isGet) {
                    pvpPewardObj = StaticData.GetData<PvpRewardListObj>(awardDataList[i].id);
                    //1.2再拆分itemdata
                    for (int j = 0; j < pvpPewardObj.highest_list_reward.Length; j++) {
                        // Each reward entry is split on '%' into item id and count, so "101%30"
                        // becomes ItemData(101, 30). Text that is not numeric makes
                        // Convert.ToInt32 throw, and an entry without '%' makes str[1] throw.
                        string[] str=pvpPewardObj.highest_list_reward[j].Split('%');
                        ItemData itemData = new ItemData(Convert.ToInt32(str[0]),Convert.ToInt32(str[1]));
                        UpdateTotalAwardDic(itemData);
                    }
                    //1.3再按itemid累计
                }
            }
            //1.4转集合
            _totalItemDatalList = new List<ItemData>(_totalItemDic.Values);
            //1.5刷新总收益列表
            _totalAwardSuperlist.Init<ItemCell>();
            _totalAwardSuperlist.SetData<ItemData>(_totalItemDatalList);
        }
        /// <summary>
        /// Adds one reward to the running totals. A new item id is stored as given. A repeat
        /// replaces the stored entry with a fresh ItemData holding the summed count, so 30 already
        /// stored plus 20 gives 50.
        /// </summary>
        private void UpdateTotalAwardDic(ItemData itemData) {
            if (_totalItemDic.ContainsKey(itemData.itemid)) {
                int count = _totalItemDic[itemData.itemid].num;
                ItemData newItemdata = new ItemData(itemData.itemid, itemData.num + count);
                _totalItemDic[itemData.itemid] = newItemdata;
            }
            else {
                _totalItemDic[itemData.itemid] = itemData;
            }
        }
        /*******************************   点击事件   ***************************/
        private void OnPreBtnClick(GameObject go) {
            SoundPlay.Instance.PlayEffectByID(5);
            // Steps back one page of four tiers from the list's current position.
            _gradeSuperList.DisplayIndex(_gradeSuperList.showIndex - 4);
        }

        private void OnNextBtnClick(GameObject go) {
            SoundPlay.Instance.PlayEffectByID(5);
            // Steps forward one page of four tiers from the list's current position.
            _gradeSuperList.DisplayIndex(_gradeSuperList.showIndex + 4);
        }

        private void OnCloseBtnClick(GameObject go) {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }
    }
}
