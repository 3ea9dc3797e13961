/*
 * Shows the 2048 game's rule text and its gold and gem award tables from the model passed to Open.
 * Awake binds children, hides each container's template row and sets localized titles. Open alerts
 * and closes when award info is missing; otherwise InitView fills the rule text and builds each
 * table from a shared row pool that persists across opens. Close scrolls back to the top for the
 * next open.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.littlegame2048
{
    /// <summary>规则界面</summary>
    public class UI2048RuleView : ViewBase
    {

        // 关闭按钮
        [UIChild("btn_close")]
        private Button closeBtn;

        [UIChild("ScrollView")]
        private ScrollRect scrollRect;

        [UIChild("Panel_rule_yxgz")]
        private GameObject rulePanel;

        [UIChild("Text_rule_yxgz_title")]
        private Text ruleTitleTxt;

        [UIChild("Text_rule_yxgz")]
        private Text ruleContentTxt;

        [UIChild("Panel_rule_gold")]
        private GameObject goldAwardPanel;

        [UIChild("Text_rule_gold_title")]
        private Text goldAwardTitleTxt;

        [UIChild("Image_rule_gold_bg")]
        private Transform goldAwardContainer;

        /// <summary>
        /// Template row taken from the gold container in Awake; it stays inactive and is cloned for
        /// each gold award row.
        /// </summary>
        private GameObject goldItemPrefab;

        [UIChild("Panel_rule_gem")]
        private GameObject gemAwardPanel;

        [UIChild("Text_rule_gem_title")]
        private Text gemAwardTitleTxt;

        [UIChild("Image_rule_gem_bg")]
        private Transform gemAwardContainer;

        private GameObject gemItemPrefab;

        // data
        private UI2048RuleModel m_model;
        /// <summary>
        /// Row pools kept across opens; rows are hidden, never destroyed, when fewer awards arrive.
        /// </summary>
        private List<UI2048RuleAwardItem> goldItemList = new List<UI2048RuleAwardItem>();
        private List<UI2048RuleAwardItem> gemItemList = new List<UI2048RuleAwardItem>();

        private void Awake()
        {
            this.InitAllChildren();
            closeBtn.onClick.AddListener(OnBtnCloseClick);

            // A child named Panel_rule_item must exist under each container. It serves only as the
            // clone source and is hidden so it never shows as a row itself.
            goldItemPrefab = goldAwardContainer.FindChild("Panel_rule_item").gameObject;
            goldItemPrefab.SetActive(false);

            gemItemPrefab = gemAwardContainer.FindChild("Panel_rule_item").gameObject;
            gemItemPrefab.SetActive(false);

            ruleTitleTxt.text = TextCsv.Load("Localize_Text_Manual_Replace_2");
            goldAwardTitleTxt.text = TextCsv.Load("Localize_Text_Manual_Replace_3");
            gemAwardTitleTxt.text = TextCsv.Load("Localize_Text_Manual_Replace_4");
        }

        private void Start()
        {

        }

        private void Update()
        {

        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            // A null model leaves m_model as set by an earlier Open, so the last data is shown
            // again; a model of another type becomes null through the cast and fails the check
            // below.
            if (model != null)
            {
                this.m_model = model as UI2048RuleModel;
            }

            // Without award info there is nothing to show, so the player gets an alert and the
            // panel closes without initializing.
            if (m_model == null || m_model.infoMsg == null)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_8"));
                OnBtnCloseClick();
                return;
            }

            InitView();
        }

        public override void Close()
        {
            // A normalized position of 1 is the top, so the next open starts scrolled up instead
            // of where the player left off.
            scrollRect.verticalNormalizedPosition = 1f;
            base.Close();
        }

        // 关闭
        private void OnBtnCloseClick()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);

            jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.LittleGame2048RuleView);
        }

        private void InitView()
        {
            // 规则
            ruleContentTxt.text = TextCsv.Load(StaticData.GetData<Activity2048CommonObj>(1).principal_text) + "\n";

            // 金币奖励
            SetGoldAwards();

            // 宝石奖励
            SetGemAwards();
        }

        /// <summary>
        /// Makes the first units.Count rows visible, cloning the template for any missing ones,
        /// hides the rest and binds each row to its unit; a null or empty list hides the whole
        /// panel. Example: 3 rows and 5 units clone rows 3 and 4, while 5 rows and 2 units hide
        /// rows 2 to 4. An awardType of 0 picks the gold text and any other value picks the gem
        /// text.
        /// </summary>
        private void CreateItems(GameObject panel, Transform container, GameObject prefab, List<AwardUnit> units, List<UI2048RuleAwardItem> items, int awardType)
        {
            if (units == null || units.Count == 0)
            {
                panel.SetActive(false);
                return;
            }

            panel.SetActive(true);

            if (items.Count <= units.Count) // 条目不足 增加
            {
                for (int i = 0; i < units.Count; i++)
                {
                    if (i >= items.Count)
                    {
                        var item = GameObject.Instantiate<GameObject>(prefab);
                        item.transform.SetParent(container, false);
                        item.transform.localScale = Vector3.one;
                        item.name = i.ToString();
                        UI2048RuleAwardItem uiItem = item.GetComponent<UI2048RuleAwardItem>();
                        items.Add(uiItem);
                        uiItem.Init();
                    }
                    items[i].gameObject.SetActive(true);
                }
            }
            else // 条目超过 隐藏
            {
                for (int i = 0; i < (items.Count - units.Count); i++)
                {
                    items[units.Count + i].gameObject.SetActive(false);
                }
            }

            for (int i = 0; i < units.Count; i++)
            {
                // Writes the formatted text into the unit itself, so the model's award data is
                // changed, then hands the unit to the row.
                units[i].award_desc = (awardType == 0) ? TextCsv.Load("Localize_Text_Manual_Replace_9", units[i].right) : TextCsv.Load("Localize_Text_Manual_Replace_10", units[i].right);
                items[i].SetData(units[i]);
            }
        }

        private void SetGoldAwards()
        {
            var units = m_model.infoMsg.gold_units;
            CreateItems(goldAwardPanel, goldAwardContainer, goldItemPrefab, units, goldItemList, 0);
        }

        private void SetGemAwards()
        {
            var units = m_model.infoMsg.item_units;
            CreateItems(gemAwardPanel, gemAwardContainer, gemItemPrefab, units, gemItemList, 1);
        }
    }
}
