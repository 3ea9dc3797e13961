/*
 * Shows the result panel after an arena fight: each side's name, level, up to six hero heads and,
 * when known, the ranks and the player's climb. Awake finds six fixed slots per side and creates
 * one hidden head prefab in each slot. Winner heads go into _heroHead1List and loser heads into
 * _heroHead2List, and both lists are reused on every opening. Open takes PvpManager's AutoBtSeq,
 * blocks closing, fills the panel through InitView and starts TestCanClose. A click on the panel,
 * once allowed, clears PvpManager's RankData, closes this alert and opens the arena main view.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.modules.battle.pvp;
using game.common;
using game.common.ui.events;
using game.modules;
using game.modules.arena;
using game.modules.fashion;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.game.modules.Arena.Result
{
    /// <summary>
    /// 竞技场打斗结果信息脚本
    /// </summary>
    public class UIArenaBattleWinnerView : ViewBase
    {
        //左边胜利者界面的每个英雄头像
        private GameObject[]                 _rootWin      = new GameObject[6];
        //右边失败者界面的每个英雄头像
        private GameObject[]                 _rootLose     = new GameObject[6];

        /// <summary>
        /// Winner and loser name and level labels, written in InitView from _winnerData and
        /// _LoserData.
        /// </summary>
        private Text                         _nameWin;
        private Text                         _gradeWin;
        private Text                         _nameLose;
        private Text                         _gradeLose;

        /// <summary>
        /// Rank numbers and their captions; InitView shows them only when PvpManager has rank data.
        /// </summary>
        private Text                         _rankWin;
        private Text                         _rankLose;
        private Text                         _rankWinText;
        private Text                         _rankLoseText;
        /// <summary>
        /// Shows the number of places the player climbed, computed as selfRank minus enemyRank.
        /// </summary>
        private Text                         _historyRankTip;

        //装英雄头像的列表1
        private List<UIArenaHeroHead>        _heroHead1List = new List<UIArenaHeroHead>();
        //装英雄头像的列表2
        private List<UIArenaHeroHead>        _heroHead2List = new List<UIArenaHeroHead>();
        /// <summary>
        /// Refreshed in Open; when it is null, InitView skips everything and the labels keep their
        /// earlier content.
        /// </summary>
        private AutoBtSeq                    _autoBtSeq;          //自动战斗的结果数据
        private GameObject                   _tipObj;             //排名上升的提示物体

        /// <summary>
        /// Chosen in InitView: mt1 is the winner when its userid equals sucess_userid, otherwise
        /// mt2 is.
        /// </summary>
        private heromation                   _winnerData;         //获得从服务器传过来的数据_winnerData
        private heromation                   _LoserData;          //获得服务器传过来的数据_LoserData
        //显示可以关闭该界面的条件
        private GameObject                   _canCloseTip;
        /// <summary>
        /// Filled by InitAllChildren in Awake. It is shown in place of the loser's rank number when
        /// selfRank is -1.
        /// </summary>
        [UIChildAttribute("Text_lose_wsb")]
        private GameObject                   _wsbImage;

        /// <summary>
        /// Gates OnCloseBtnClick. Open sets it to false until TestCanClose or CanClose sets it back
        /// to true.
        /// </summary>
        private bool                         _canClose;           //判断能否关闭

        /// <summary>
        /// InitAllChildren runs first so attribute-marked fields such as _wsbImage are set before
        /// any Open uses them.
        /// </summary>
        private void Awake()
        {
            //初始化带特性标记的子物体
            this.InitAllChildren();

            //点击界面关闭的回调
            UIEventListener.Get(gameObject).onClick = OnCloseBtnClick;
            //查找左右两边的英雄头像节点
            for (var i = 0; i < _rootWin.Length; i++)
            {
                // Child names are 1-based, so slot 0 looks up "Image_winner_hero1" and slot 5
                // looks up "Image_winner_hero6".
                var index = i + 1;
                //左边头像
                _rootWin[i] = PublicTools.FindChild(gameObject, string.Format("Image_winner_hero{0}", index));
            }
            for (var i = 0; i < _rootLose.Length; i++)
            {
                var index = i + 1;
                //右边头像
                _rootLose[i] = PublicTools.FindChild(gameObject, string.Format("Image_lose_hero{0}", index));
            }

            //获得物体名字为“Text_winner_name”的Text   赢了的一方名字
            _nameWin = PublicTools.FindChild(gameObject, "Text_winner_name").GetComponent<Text>();
            //获得物体名为“Text_winner_lv_num”的Text    赢的一方的等级
            _gradeWin = PublicTools.FindChild(gameObject, "Text_winner_lv_num").GetComponent<Text>();
            //获得物体名为“Text_lose_name”的Text        输的一方的名字
            _nameLose = PublicTools.FindChild(gameObject, "Text_lose_name").GetComponent<Text>();
            //获得物体名为“Text_lose_lv_num”的Text       输的一方的等级
            _gradeLose = PublicTools.FindChild(gameObject, "Text_lose_lv_num").GetComponent<Text>();

            //获得物体名为“Text_winner_num”的Text        赢的一方在榜上的排名数
            _rankWin = PublicTools.FindChild(gameObject, "Text_winner_num").GetComponent<Text>();
            //获得物体名为“Text_lose_num”的Text           输的一方在榜上的排名数
            _rankLose = PublicTools.FindChild(gameObject, "Text_lose_num").GetComponent<Text>();
            //获得物体名为“Text_winner_pm”的Text          赢的一方在榜上的排名
            _rankWinText = PublicTools.FindChild(gameObject, "Text_winner_pm").GetComponent<Text>();
            //获得物体名为“Text_lose_pm”的Text             输的一方在榜上的排名
            _rankLoseText = PublicTools.FindChild(gameObject, "Text_lose_pm").GetComponent<Text>();

            // Both sides' rank captions use the same localized key.
            _rankWinText.text = TextCsv.Load("UI_pvp_rank2");
            _rankLoseText.text = TextCsv.Load("UI_pvp_rank2");

            // The close hint is hidden in Open and shown once closing is allowed.
            _canCloseTip = PublicTools.FindChild(gameObject, "dianji_close");
            _historyRankTip = PublicTools.FindChild(gameObject, "Text_pmss_num").GetComponent<Text>();
            _tipObj = PublicTools.FindChild(gameObject, "Panel_pmss");

            //实例化左边列表的数据
            for (var i = 0; i < _rootWin.Length; i++)
            {
                // One head is created per slot here and only toggled later, so InitView never
                // instantiates anything.
                var idx = i;
                //实例化英雄头像预设体
                var headObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null, true);
                //添加英雄头像组件
                var heroHeadComponent = headObj.AddComponent<UIArenaHeroHead>();
                //将该物体设置为当前物体的子物体
                headObj.transform.SetParent(_rootWin[idx].transform, false);
                //让该物体相对于父物体的坐标复制为0
                headObj.transform.localPosition = Vector3.zero;
                //修改该物体相对于父物体的大小
                headObj.transform.localScale = new Vector3(0.85f, 0.85f, 0);
                // Stays hidden until InitView has a hero for this slot.
                headObj.SetActive(false);
                //有这个英雄头像就在列表中保存
                _heroHead1List.Add(heroHeadComponent);
            }
            //实例化右边列表的数据
            for (var i = 0; i < _rootLose.Length; i++)
            {
                // The loser side repeats the winner-side setup. Position and scale are set in the
                // opposite order, which gives the same result.
                var idx = i;
                var headObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", null, true);
                var heroHeadComponent = headObj.AddComponent<UIArenaHeroHead>();
                headObj.transform.SetParent(_rootLose[idx].transform, false);

                headObj.transform.localScale = new Vector3(0.85f, 0.85f, 0);
                headObj.transform.localPosition = Vector3.zero;
                headObj.SetActive(false);
                _heroHead2List.Add(heroHeadComponent);
            }
        }

        //延时后允许关闭并显示关闭提示
        public IEnumerator TestCanClose()
        {
            // The coroutine waits one frame and then 1.5 seconds. WaitForSeconds uses scaled time,
            // so Time.timeScale stretches or shortens the delay.
            yield return null;
            yield return new WaitForSeconds(1.5f);
            _canClose = true;
            _canCloseTip.SetActive(true);
        }

        /// <summary>
        /// Unlocks closing at once, with the same effect as the end of TestCanClose but without the
        /// delay.
        /// </summary>
        private void CanClose(SuperEvent se)
        {
            _canClose = true;
            _canCloseTip.SetActive(true);
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        //被其他类调用的该类型的方法
        public override void Open(PanelModelBase model)
        {
            // Takes the latest automatic battle result each time the panel opens.
            _autoBtSeq = PvpManager.Instance.AutoBtSeq;
            //不能关闭
            _canClose = false;
            //该文字不可见
            _canCloseTip.SetActive(false);
            // Fills the panel before the close timer starts. The coroutine is started by name, so
            // only a name-based StopCoroutine call could stop it.
            InitView();
            //能否隐藏该文字的协程
            StartCoroutine("TestCanClose");
        }

        //被其他类调用的类型中的关闭方法
        public override void Close()
        {
            // Only forwards to the base class; the head objects stay alive for the next Open.
            base.Close();
        }

        //该界面的初始化
        private void InitView()
        {
            // Nothing below runs when there is no battle result.
            if (_autoBtSeq != null)
            {
                //如果从服务器传回来的成功的userId的当前值
                if (_autoBtSeq.sucess_userid == _autoBtSeq.mt1.userid)
                {
                    //则为该类型的该属性赋值
                    _winnerData = _autoBtSeq.mt1;
                    //则为该类型的该属性赋值
                    _LoserData = _autoBtSeq.mt2;
                }
                else
                {
                    // Any sucess_userid other than mt1's, including one that matches neither side,
                    // makes mt2 the winner.
                    _winnerData = _autoBtSeq.mt2;
                    _LoserData = _autoBtSeq.mt1;
                }
                //循环列表的长度次
                for (var i = 0; i < _heroHead1List.Count; i++)
                {
                    //如果当前索引小于出战英雄的数量
                    if (i < _winnerData.pvp_data.Count)
                    {
                        //该游戏物体激活
                        _heroHead1List[i].gameObject.SetActive(true);
                        // Slot i is filled from pvp_data[i]. Heroes beyond the six slots are
                        // ignored, and any slot past the hero count is hidden.
                        var heroData = new ArenaHeroData();
                        //获得当前等级
                        heroData.lv = _winnerData.pvp_data[i].lv;
                        //获得当前头像的边框的颜色
                        heroData.quality = _winnerData.pvp_data[i].quality;
                        //获得当前头像的星级
                        heroData.star = _winnerData.pvp_data[i].star;
                        //如果传上来的userID为0
                        if (_winnerData.userid == 0)
                        {
                            //那么当前的HeroId是取pvp_data中的heroid得来的
                            var heroId = _winnerData.pvp_data[i].heroid;
                            //然后通过FashionTools.GetMonsterDefaultFashionFromConfig获得时装，然后给heroData赋值
                            var resultFashionData = FashionTools.GetMonsterDefaultFashionFromConfig(heroId);
                            // For userid 0, the hero id and icon both come from the monster
                            // fashion config, and the config's HeroId replaces the raw id.
                            // Otherwise the raw hero id is kept and the icon comes from a
                            // FashionData built from the entry's fashion.
                            heroData.heroID = resultFashionData.HeroId;
                            heroData.iconName = resultFashionData.HeadIcon;
                        }
                        else
                        {
                            //否则通过该属性给heroData赋值
                            heroData.heroID = _winnerData.pvp_data[i].heroid;
                            //而iconName这个属性值，则通过FashionData这个类的FashionData构造函数得来
                            heroData.iconName = (new FashionData(_winnerData.pvp_data[i].fashion)).HeadIcon;
                        }
                        //然后将赋过值的heroData传到外面
                        _heroHead1List[i].SetHeroDetialData(heroData);
                    }
                    else
                    {
                        // Hiding unused slots stops heads left over from an earlier battle from
                        // staying visible.
                        _heroHead1List[i].gameObject.SetActive(false);
                    }
                }

                // The loser side mirrors the winner side, including the userid 0 rule.
                for (var i = 0; i < _heroHead2List.Count; i++)
                {
                    if (i < _LoserData.pvp_data.Count)
                    {
                        _heroHead2List[i].gameObject.SetActive(true);
                        var heroData = new ArenaHeroData();
                        heroData.lv = _LoserData.pvp_data[i].lv;
                        heroData.quality = _LoserData.pvp_data[i].quality;
                        heroData.star = _LoserData.pvp_data[i].star;
                        if (_LoserData.userid == 0)
                        {
                            var heroId = _LoserData.pvp_data[i].heroid;
                            var resultFashionData = FashionTools.GetMonsterDefaultFashionFromConfig(heroId);
                            heroData.heroID = resultFashionData.HeroId;
                            heroData.iconName = resultFashionData.HeadIcon;
                        }
                        else
                        {
                            heroData.heroID = _LoserData.pvp_data[i].heroid;
                            heroData.iconName = (new FashionData(_LoserData.pvp_data[i].fashion)).HeadIcon;
                        }
                        _heroHead2List[i].SetHeroDetialData(heroData);
                    }
                    else
                    {
                        _heroHead2List[i].gameObject.SetActive(false);
                    }
                }

                //将从服务器中得来的结果赋给页面上相对应的显示数据
                _nameWin.text = _winnerData.name;
                _nameLose.text = _LoserData.name;

                // Levels are shown as plain numbers.
                _gradeWin.text = _winnerData.lv.ToString();
                _gradeLose.text = _LoserData.lv.ToString();

                //如果PvpManager类中的RankData已经赋值
                if (PvpManager.Instance.RankData != null)
                {
                    //显示这两个名次值
                    _rankWin.gameObject.SetActive(true);
                    _rankLose.gameObject.SetActive(true);
                    _rankWinText.gameObject.SetActive(true);
                    _rankLoseText.gameObject.SetActive(true);

                    // The climb tip defaults to hidden and is turned on only in the climb case
                    // below.
                    _tipObj.SetActive(false);

                    var rankData = PvpManager.Instance.RankData;
                    // This test uses only the two rank numbers, not who won. If selfRank is a
                    // larger number than enemyRank, or is -1, the winner label shows enemyRank and
                    // the loser label shows selfRank. For example, self 20 and enemy 5 give a
                    // winner rank of 5, a loser rank of 20 and a tip of 15.
                    if (rankData.selfRank > rankData.enemyRank || rankData.selfRank == -1)
                    {
                        _rankWin.text = rankData.enemyRank.ToString();
                        _rankLose.text = rankData.selfRank.ToString();
                        // An unranked player (-1) gets no loser number and no tip; _wsbImage is
                        // shown instead.
                        if (rankData.selfRank == -1)
                        {
                            _rankLose.gameObject.SetActive(false);
                            _wsbImage.SetActive(true);
                            _tipObj.SetActive(false);
                        }
                        else
                        {
                            _tipObj.SetActive(true);
                            // Worked example: selfRank 20 and enemyRank 5 give a climb of 15.
                            _historyRankTip.text = (rankData.selfRank - rankData.enemyRank).ToString();
                            _rankLose.gameObject.SetActive(true);
                            _wsbImage.SetActive(false);
                        }
                    }
                    else
                    {
                        // For example, self 3 and enemy 10 show 3 on the winner side and 10 on the
                        // loser side. The tip stays off because it was hidden above.
                        _rankWin.text = rankData.selfRank.ToString();
                        _rankLose.text = rankData.enemyRank.ToString();
                        _rankLose.gameObject.SetActive(true);
                        _wsbImage.SetActive(false);
                    }
                }
                //没有的话
                else
                {
                    //名次值不可见
                    _tipObj.SetActive(false);

                    // Without rank data, every rank label, the tip and _wsbImage are hidden.
                    _rankWin.gameObject.SetActive(false);
                    _rankLose.gameObject.SetActive(false);
                    _rankWinText.gameObject.SetActive(false);
                    _rankLoseText.gameObject.SetActive(false);
                    _wsbImage.SetActive(false);
                }
            }
        }

        //点击界面关闭的回调
        private void OnCloseBtnClick(GameObject go)
        {
            //如果当前时间能关闭
            if (_canClose)
            {
                // Clearing RankData means the next result panel hides its rank labels unless
                // RankData is set again.
                PvpManager.Instance.RankData = null;
                // Closes this alert first, then opens the arena main view.
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.arenaBattleWinner);
                ArenaDataManager.Instance.OpenArenaMainView(false);
            }
        }
    }
}
