/*
 * Fills the arena rules panel with the player's rank, rank-tier icon and daily reward list, the
 * battle rules and top-reward texts, and one row per rank-title and rank-reward table entry. Awake
 * caches child objects and reads both static tables. Each Open stores the ArenaAwardModel and
 * calls InitView. Row clones and rule texts are built only on the first open, while rank text,
 * icon, reward list and row data are refreshed on every open. Close scrolls back to the top before
 * closing.
 */
using System;
using System.Collections.Generic;
using game.common.info.data;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.publicTools;
using game.common;
using game.modules;
using System.Text;

namespace Assets.Scripts.game.modules.Arena.Rule
{
    public class UIArenaRuleView : ViewBase
    {
        private GameObject _playerZZIcon;
        private Text _playerRankText;

        private SuperList _canGetSuperList;
        
        private Text _battleRuleText;

        private LayoutElement _rankRuleFrame;

        /// <summary>
        /// Inactive template cloned once per PvpRankingTitleObj row under _rankTitleRoot.
        /// </summary>
        private GameObject _rankTitlePrefab;
        private GameObject _rankTitleRoot;
        private RectTransform _rankTitleTop;
        private LayoutElement _rankTitleFrame;
        private Text _maxRankAwardText;

        private GameObject Image_rule_zg_bg;

        /// <summary>
        /// Inactive template cloned once per PvpRewardRankObj row under _rankAwarkRoot.
        /// </summary>
        private GameObject _rankAwakePrefab;
        private GameObject _rankAwarkRoot;
        private RectTransform _rankAwrdTop;

        /// <summary>
        /// Clone components kept in the same order as _awardTitlelist and _awardRankList, so
        /// InitDynamicData can pair rows with table entries by index.
        /// </summary>
        private List<UIArenRuleRankTitleItem> titleItemList = new List<UIArenRuleRankTitleItem>();
        private List<UIArenaRuleAwardItem> awardList = new List<UIArenaRuleAwardItem>();
        
        private LayoutElement _rankAwardFrame;

        private Text Text_rule_dqpm;
        private Text Text_rule_zdgz_title;
        private GameObject Image_rule_zdgz_bg;
        private Text Text_rule_rydw_title;
        private Text Text_rule_zg_title;
        private LayoutElement _ruleAwardFrame;
        private Text Text_rule_pmjl_title;

        private ScrollRect _scrollRect;

        private CanvasGroup _cg;

        private ArenaAwardModel _ruleData;
        private List<PvpRewardRankObj> _awardRankList;
        private List<PvpRankingTitleObj> _awardTitlelist;

        /// <summary>
        /// True until the first InitView runs; it guards InitStaticData so the row clones are
        /// created only once.
        /// </summary>
        private bool _isFirst;
        void Awake()
        {
            _playerZZIcon = PublicTools.FindChild(gameObject, "Image_rule_icon_zz");
            _playerRankText = PublicTools.FindChild(gameObject,"Text_rule_pm").GetComponent<Text>();

            _canGetSuperList = PublicTools.FindChild(gameObject, "PlayerCanGet").GetComponent<SuperList>();

            _battleRuleText = PublicTools.FindChild(gameObject, "Text_rule_zdgz").GetComponent<Text>();

            _rankTitlePrefab = PublicTools.FindChild(gameObject, "Panel_rule");
            // The template is hidden so only its clones appear in the layout; each clone is
            // activated again when it is created.
            _rankTitlePrefab.SetActive(false);

            _rankTitleRoot = PublicTools.FindChild(gameObject, "Image_rule_rydw_bg");
            _rankTitleFrame = PublicTools.FindChild(gameObject, "Panel_rule_rydw").GetComponent<LayoutElement>();

            _rankRuleFrame = PublicTools.FindChild(gameObject, "Panel_rule_zdgz").GetComponent<LayoutElement>();

            _maxRankAwardText = PublicTools.FindChild(gameObject, "Text_rule_zg").GetComponent<Text>();
            Image_rule_zg_bg = PublicTools.FindChild(gameObject, "Image_rule_zg_bg");
            _ruleAwardFrame = PublicTools.FindChild(gameObject, "Panel_rule_zg").GetComponent<LayoutElement>();

            _rankAwakePrefab = PublicTools.FindChild(gameObject, "Panel_rule_pmjl_item");
            _rankAwakePrefab.SetActive(false);

            _rankAwarkRoot = PublicTools.FindChild(gameObject, "Image_rule_pmjl_bg");
            _rankAwardFrame = PublicTools.FindChild(gameObject, "Panel_rule_pmjl").GetComponent<LayoutElement>();



            Text_rule_dqpm = PublicTools.FindChild(gameObject, "Text_rule_dqpm").GetComponent<Text>();
            Text_rule_dqpm.text = TextCsv.Load("UI_pvp_rule1");
            Text_rule_zdgz_title = PublicTools.FindChild(gameObject, "Text_rule_zdgz_title").GetComponent<Text>();
            Text_rule_zdgz_title.text = TextCsv.Load("UI_pvp_rule2");
            Image_rule_zdgz_bg = PublicTools.FindChild(gameObject, "Image_rule_zdgz_bg");
            Text_rule_rydw_title = PublicTools.FindChild(gameObject, "Text_rule_rydw_title").GetComponent<Text>();
            Text_rule_rydw_title.text = TextCsv.Load("UI_pvp_rule3");
            Text_rule_zg_title = PublicTools.FindChild(gameObject, "Text_rule_zg_title").GetComponent<Text>();
            Text_rule_zg_title.text = TextCsv.Load("UI_pvp_rule4");
            Text_rule_pmjl_title = PublicTools.FindChild(gameObject, "Text_rule_pmjl_title").GetComponent<Text>();
            Text_rule_pmjl_title.text = TextCsv.Load("UI_pvp_rule5");

            GameObject closeBtn = PublicTools.FindChild(gameObject, "btn_close");
            UIEventListener.Get(closeBtn).onClick = OnCloseBtnClick;

           

            _cg = PublicTools.FindChild(gameObject, "Content").GetComponent<CanvasGroup>();

            // Both tables are read once here, and their counts fix how many row clones
            // InitStaticData creates.
            _awardTitlelist = StaticData.GetList<PvpRankingTitleObj>();
            _awardRankList = StaticData.GetList<PvpRewardRankObj>();

            _isFirst = true;

            _scrollRect = PublicTools.FindChild(gameObject, "ScrollView").GetComponent<ScrollRect>();
        }

        void Start()
        {
           
        }

        void Update()
        {
        
        }

        void OnCloseBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        public override void Open(PanelModelBase model)
        {
            // The view is filled before base.Open so the content is ready when the panel shows.
            _ruleData = model as ArenaAwardModel;
            InitView();

            base.Open(model);
        }

        public override void Close()
        {
            // On a vertical ScrollRect, 1 is the top, so the next open starts scrolled up.
            _scrollRect.verticalNormalizedPosition = 1;
            base.Close();
        }

        private void InitView()
        {
            // InitStaticData instantiates rows, so running it on every open would append a second
            // set of clones.
            if (_isFirst)
            {
                InitStaticData();
            }
            InitDynamicData();

            //设置第一次开启
            _isFirst = false;
        }

        private void InitStaticData()
        {
            for (int i = 0; i < _awardTitlelist.Count; i++)
            {
                GameObject o = GameObject.Instantiate(_rankTitlePrefab);
                o.SetActive(true);
                titleItemList.Add(o.GetComponent<UIArenRuleRankTitleItem>());

                o.transform.SetParent(_rankTitleRoot.transform, false);
            }

            for (int i = 0; i < _awardRankList.Count; i++)
            {
                GameObject o = GameObject.Instantiate(_rankAwakePrefab);
                o.SetActive(true);
                awardList.Add(o.GetComponent<UIArenaRuleAwardItem>());

                o.transform.SetParent(_rankAwarkRoot.transform, false);
            }

            //PVP战斗规则
            StringBuilder builder = new StringBuilder();

            // Rule lines come from the CommonObj entry with id 1. Each key in pvp_explan is loaded
            // and ended with a newline, so three keys give three lines.
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);
            for (int i = 0; i < commonObj.pvp_explan.Length; i++)
            {
                builder.Append(TextCsv.Load(commonObj.pvp_explan[i])+"\n");
            }

            _battleRuleText.text = builder.ToString();

            //最高奖励条件
            StringBuilder maxBuidler = new StringBuilder();

            for (int i = 0; i < commonObj.pvp_rewardexplain.Length; i++)
            {
                maxBuidler.Append(TextCsv.Load(commonObj.pvp_rewardexplain[i]) + "\n");
            }

            _maxRankAwardText.text = maxBuidler.ToString();

            // Layout is normally recalculated later in the frame. Forcing it now makes the
            // sizeDelta reads below match the new rows and texts.
            LayoutRebuilder.ForceRebuildLayoutImmediate(_rankTitleRoot.transform as RectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(_rankAwarkRoot.transform as RectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(Image_rule_zdgz_bg.transform as RectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(Image_rule_zg_bg.transform as RectTransform);

            // Each section frame is 50 taller than its content; for example, content 320 high
            // gives a preferredHeight of 370.
            _rankTitleFrame.preferredHeight = 50 + _rankTitleRoot.GetComponent<RectTransform>().sizeDelta.y;

            _rankAwardFrame.preferredHeight = 50 + _rankAwarkRoot.GetComponent<RectTransform>().sizeDelta.y;

            _rankRuleFrame.preferredHeight = 50 + Image_rule_zdgz_bg.GetComponent<RectTransform>().sizeDelta.y;

            _ruleAwardFrame.preferredHeight = 50+ Image_rule_zg_bg.GetComponent<RectTransform>().sizeDelta.y;
        }

        private void InitDynamicData()
        {
            SetRankImage(_ruleData.playerRank);
            // A rank of zero or less is shown as not ranked, and a positive rank is formatted into
            // the UI_pvp_rule7 text.
            if (_ruleData.playerRank <= 0)
            {
                _playerRankText.text = TextCsv.Load("UI_pvp_rule8") + TextCsv.Load("UI_pvp_weishangbang");
            }
            else
            {
                _playerRankText.text = TextCsv.Load("UI_pvp_rule7", _ruleData.playerRank);
            }

            _canGetSuperList.Init<ItemCell>();
            _canGetSuperList.SetData(GetRankAwardByRank(_ruleData.playerRank));

            // The reward list is shown as a fixed strip with its scrolling switched off.
            _canGetSuperList.GetComponent<SuperScrollRect>().enabled = false;

            // These indexes line up with the clones made in InitStaticData, because the tables are
            // read only in Awake.
            for (int i = 0; i < _awardTitlelist.Count; i++)
            {
                titleItemList[i].SetData(_awardTitlelist[i]);
            }

            for (int i = 0; i < _awardRankList.Count; i++)
            {
                awardList[i].SetData(_awardRankList[i]);
            }
        }

        private void SetRankImage(int rank)
        {
            List<PvpRankingTitleObj> titleList = StaticData.GetList<PvpRankingTitleObj>();
            // Unranked players get the picture of the last table entry.
            if (rank <= 0)  //未上榜显示最低
            {
                TextureUtil.SetImageWithPng(_playerZZIcon, titleList[titleList.Count - 1].ranking_title_picture, GameUIPath.DuanIcon, () =>
                {
                });
            }
            else
            {
                // Picks the first entry whose ranking_title is at least the rank. With thresholds
                // 10, 50 and 100, rank 37 gets the second entry. If no threshold reaches the rank,
                // the icon keeps its previous image.
                for (int i = 0; i < titleList.Count; i++)
                {
                    if (titleList[i].ranking_title >= rank)
                    {
                        TextureUtil.SetImageWithPng(_playerZZIcon, titleList[i].ranking_title_picture, GameUIPath.DuanIcon, () =>
                        {
                        });
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the daily rewards of the first PvpRewardRankObj row whose rank_pvp is at least
        /// rank; for example, rank 3 against rows 1, 5 and 20 uses the row with 5. A rank of zero
        /// or less, or one beyond every row, gives an empty list.
        /// </summary>
        private List<ItemData> GetRankAwardByRank(int rank)
        {
            List<ItemData> awardList = new List<ItemData>();
            for (int i = 0; i < _awardRankList.Count; i++)
            {
                if (rank > 0 && rank <= _awardRankList[i].rank_pvp)
                {
                    foreach (string awardStr in _awardRankList[i].rank_reward_everyday)
                    {
                        // Each reward string holds two integers separated by '%', so "1001%5"
                        // becomes ItemData(1001, 5).
                        string[] tmp = awardStr.Split('%');
                        ItemData itemData = new ItemData(System.Convert.ToInt32(tmp[0]), System.Convert.ToInt32(tmp[1]));
                        awardList.Add(itemData);
                    }
                    // Only the first matching row counts.
                    break;
                }
            }

            return awardList;
        }
    }
}
