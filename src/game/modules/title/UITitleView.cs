/*
 * Shows the player's titles in three areas: the icon of the equipped title, the summed attribute
 * bonuses of owned titles, and a tabbed, scrollable list of titles. Open asks TitleDataManager for
 * rank info, rebuilds all three areas and subscribes three event-bus handlers, which Close
 * removes. TitleDataManager holds the shared state. This view reads title lists, ownership and the
 * equipped id from it, and writes back the chosen tab and the equipped id. It also consumes the
 * list index that UITitlecell stores before jumping elsewhere. Each event then redraws only what
 * it touches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AssemblyCSharp;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.modules.guild;
using game.modules.battle.tournament.view;
using UnityEngine;
using game.common.manager;
using game.common.timer;
using jalvonia.game.common.ui.tabButton;
using game.common.ui.events;

namespace game.modules.title
{
    public class UITitleView : jalvonia.game.common.ui.ViewBase
    {
        [UIChildAttribute("Button_question")]
        private GameObject _questionBtn;
        [UIChildAttribute("Text_no_reputation")]
        private GameObject _swhdText;
        [UIChildAttribute("Image_reputation_icon")]
        private GameObject _curDressIamge;
        [UIChildAttribute("Text_no_reputation2")]
        private GameObject _wchsxText;
        [UIChildAttribute("Content")]
        private GameObject _totleContent;
        /// <summary>
        /// Template row: hidden in Awake and cloned once per attribute type by
        /// RefreshTotalAttribute.
        /// </summary>
        [UIChildAttribute("single_model")]
        private UITitleAttributeCell _singleTitlePro;
        [UIChildAttribute("Text_jqqd")]
        private GameObject _jqqdText;
        [UIChildAttribute("PageSubLabelCtrl")]
        private TabController _tabController;
        [UIChildAttribute("SuperList_right")]
        private Assets.Scripts.lib.superList.SuperList _superListRight;
        [UIChildAttribute("Panel_cell")]
        private GameObject _singleTitleObj;
        /// <summary>
        /// Tab whose titles the right list shows; every change is mirrored into
        /// TitleDataManager.TabIndex so the choice survives reopening.
        /// </summary>
        private int m_CurrentTabBtnIndex;
        //-----------------------------------------------------
        private void Awake()
        {
            // Must come first, because the attributed fields are used on the very next lines.
            this.InitAllChildren();
            _singleTitlePro.gameObject.SetActive(false);
            UIEventListener.Get(_questionBtn).onClick = onRuleBtnClick;
            // The tab controller reports clicks by index; onTabBtnClick ignores clicks on the tab
            // already shown.
            _tabController.OnButtonClicked += onTabBtnClick;
        }

        public void Start()
        {
            _singleTitleObj.SetActive(false);
        }

        /// <summary>
        /// Rebuilds only the right list; on tab 1 this also honours a list index stored by a cell's
        /// go-to button.
        /// </summary>
        public override void ReTop()
        {
            SetRightSuperList();
        }

        public override void Open(PanelModelBase model)
        {
            // The UI is filled from the data already held; the subscriptions below let later
            // broadcasts redraw parts of it.
            TitleDataManager.Instance.ReqRankInfo();
            refreshUI();
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add(TitleEventManager.TitleEventUpdateList, onUpdateList);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add(TitleEventManager.TitleEventChangeInfo, onTitleChange);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Add(TitleEventManager.TitleEventRefreshRight, onRefreshRight);
            base.Open(model);
        }

        public override void Close()
        {
            // Removes exactly the three handlers added in Open; each Add needs its matching Remove
            // or a closed view keeps reacting to title events.
            Assets.Scripts.lib.eventBus.EventBus.Instance.Remove(TitleEventManager.TitleEventUpdateList, onUpdateList);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Remove(TitleEventManager.TitleEventChangeInfo, onTitleChange);
            Assets.Scripts.lib.eventBus.EventBus.Instance.Remove(TitleEventManager.TitleEventRefreshRight, onRefreshRight);
        }

        private void refreshUI()
        {
            // A TabIndex of 0 is treated as "no saved tab", so tab 0 also goes through the scan
            // below, which starts at 0 anyway.
            if (TitleDataManager.Instance.TabIndex != 0)
            {
                m_CurrentTabBtnIndex = TitleDataManager.Instance.TabIndex;
            }
            else
            {
                // Picks the first of tabs 0 to 2 that has a list. Example: lists null, A, B give
                // tab 1. If all three are null, the previous index is kept.
                for (int i = 0; i < 3; i++)
                {
                    if (TitleDataManager.Instance.GetTilteList(i) != null)
                    {
                        m_CurrentTabBtnIndex = i;
                        break;
                    }
                }
            }
            TitleDataManager.Instance.TabIndex = m_CurrentTabBtnIndex;
            //init right tabbutton data
            _tabController.DefaultIndex = m_CurrentTabBtnIndex;
            // DefaultIndex is set before Reset so the highlighted tab matches the list that
            // SetRightSuperList loads.
            _tabController.Reset();
            //init wearing title
            refreshCurDress(TitleDataManager.Instance.EquipmentTitleId, TitleDataManager.Instance.EquipmentTitleId != 0);
            //init total attribute
            RefreshTotalAttribute();
            //init right super list
            SetRightSuperList();
        }

        /// <summary>
        /// Also writes the id back to TitleDataManager (0 when not dressed), so onTitleChange and
        /// the list cells see the new equipped title.
        /// </summary>
        private void refreshCurDress(int titleId, bool isDress)
        {
            if (isDress)
            {
                TitleDataManager.Instance.EquipmentTitleId = titleId;
                _swhdText.SetActive(false);
                TitleObj data = StaticData.GetData<TitleObj>(titleId);
                // The icon name comes from the static title record for this id.
                TextureUtil.SetImageWithPng(_curDressIamge, data.icon, GameUIPath.GoodsIcon);
                _curDressIamge.SetActive(true);
            }
            else
            {
                TitleDataManager.Instance.EquipmentTitleId = 0;
                _curDressIamge.SetActive(false);
                _swhdText.SetActive(true);
            }
        }

        private void RefreshTotalAttribute()
        {
            Dictionary<int, TitleAttrData> dataDict = TitleDataManager.Instance.GetTotalAttrbuteAttr();
            // Old rows are removed before new clones are added; Destroy takes effect at the end of
            // the frame. Without arguments, GetComponentsInChildren skips inactive objects.
            UITitleAttributeCell[] objs = _totleContent.GetComponentsInChildren<UITitleAttributeCell>();
            foreach (UITitleAttributeCell item in objs)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
            // With no owned attributes, the placeholder text replaces the row container.
            if (dataDict.Count > 0)
            {
                _totleContent.SetActive(true);
                _wchsxText.SetActive(false);
                List<int> _attList = dataDict.Keys.ToList();
                // Ascending attribute type keeps the rows in a stable order between refreshes.
                _attList.Sort((int x, int y) => { return x.CompareTo(y); });
                for (int i = 0; i < _attList.Count; i++)
                {
                    GameObject obj = UnityEngine.Object.Instantiate(_singleTitlePro.gameObject);
                    obj.SetActive(true);
                    obj.transform.SetParent(_totleContent.transform, false);
                    UITitleAttributeCell cell = obj.GetComponent<UITitleAttributeCell>();
                    int attrType = _attList[i];
                    // Keeps only the text before the first '(', so a name such as "X(Y)" shows as
                    // "X".
                    string attrName = GameTextConst.GetRoleAttributeTypeName((AttributeType)attrType).Split('(')[0];
                    AttributeTypeConfigObj attrConfig = StaticData.GetData<AttributeTypeConfigObj>(attrType);
                    StringBuilder Attr = new StringBuilder();
                    StringBuilder upAttr = new StringBuilder();
                    // For non-value types, index 1 is shown as a percent: PermanentArr {0, 5}
                    // shows "5%". For value types, a 0 in index 0 shows index 1 as a flat number
                    // ({0, 120} shows "120"), otherwise index 0 is shown as a percent ({8, 0}
                    // shows "8%").
                    if (!attrConfig.is_value)
                    {
                        Attr.AppendFormat("{0}{1}", dataDict[attrType].PermanentArr[1], "%");
                        upAttr.AppendFormat("{0}{1}", dataDict[attrType].LimitArr[1], "%");
                    }
                    else
                    {
                        if (dataDict[attrType].PermanentArr[0] == 0)
                        {
                            Attr.Append(dataDict[attrType].PermanentArr[1]);
                        }
                        else
                        {
                            Attr.AppendFormat("{0}{1}", dataDict[attrType].PermanentArr[0], "%");
                        }
                        // The limit text follows the same rule, but whether it is flat or percent
                        // is decided by PermanentArr[0], not LimitArr[0].
                        if (dataDict[attrType].PermanentArr[0] == 0)
                        {
                            upAttr.Append(dataDict[attrType].LimitArr[1]);
                        }
                        else
                        {
                            upAttr.AppendFormat("{0}{1}", dataDict[attrType].LimitArr[0], "%");
                        }
                    }
                    // The green limit suffix is left out when the limit text is exactly "0" or
                    // "0%". Example: current "120" and limit "300" give "name +120" with a green
                    // "+300".
                    cell.InitAttribute(string.Format("{0} <color=#ffffff>+{1}</color>", attrName, Attr),
                        !string.Equals(upAttr.ToString(), "0%") && !string.Equals(upAttr.ToString(), "0") ?
                        string.Format("<color=#00FF00FF>+{0}</color>", upAttr) : string.Empty);
                }
            }
            else
            {
                _wchsxText.SetActive(true);
                _totleContent.SetActive(false);
            }
        }

        private void SetRightSuperList()
        {
            // Init runs on every rebuild, before the emptiness check.
            _superListRight.Init<UITitlecell>();
            List<int> titleList = TitleDataManager.Instance.GetTilteList(m_CurrentTabBtnIndex);
            // A null list means the tab has no titles, so placeholder text replaces the list.
            if (titleList == null)
            {
                _jqqdText.SetActive(true);
                _superListRight.gameObject.SetActive(false);
                return;
            }
            _jqqdText.SetActive(false);
            _superListRight.gameObject.SetActive(true);
            // Owned titles come first, and each group is sorted by ascending id. Example: ids 5,
            // 2, 9 with only 9 owned give 9, 2, 5. The list is sorted in place, so the manager's
            // own list is reordered too.
            titleList.Sort((int x, int y) =>
            {
                if (TitleDataManager.Instance.IsHaveTitle(x) && !TitleDataManager.Instance.IsHaveTitle(y))
                {
                    return -1;
                }
                else if (!TitleDataManager.Instance.IsHaveTitle(x) && TitleDataManager.Instance.IsHaveTitle(y))
                {
                    return 1;
                }
                else
                {
                    return x - y;
                }
            });
            _superListRight.SetData(titleList);
            // The index is stored by a cell's go-to button. It is restored only on tab 1 and then
            // zeroed so the jump happens once. A stored 0 counts as "none", which matches the top
            // of the list anyway.
            if (TitleDataManager.Instance.TabIndex == 1 && TitleDataManager.Instance.SuperListCellIndex != 0)
            {
                _superListRight.DisplayIndex(TitleDataManager.Instance.SuperListCellIndex);
                TitleDataManager.Instance.SuperListCellIndex = 0;
            }
        }
        //------------------------------------------------------------------------------------
        private void onRuleBtnClick(GameObject GO)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIRuleModel model = new UIRuleModel();
            // The rule popup shows the text loaded for this key through the shared RuleView panel.
            model.ruleStr = TextCsv.Load("rule_title");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
        }

        private void onTabBtnClick(int index)
        {
            if (index == m_CurrentTabBtnIndex) { return; }
            m_CurrentTabBtnIndex = index;
            // Mirrored into the manager so refreshUI restores this tab next time the view opens.
            TitleDataManager.Instance.TabIndex = m_CurrentTabBtnIndex;
            SetRightSuperList();
        }

        private void onUpdateList(Assets.Scripts.lib.eventBus.SimpleEvent e)
        {
            // The first event datum is the tab whose list changed. Only that tab's list is rebuilt
            // if it is on screen, but the totals always are, since ownership may have changed.
            int btnTypeIndex = (int)e.data[0];
            if (btnTypeIndex == m_CurrentTabBtnIndex)
            {
                SetRightSuperList();
            }
            RefreshTotalAttribute();
        }

        private void onTitleChange(Assets.Scripts.lib.eventBus.SimpleEvent e)
        {
            MsgPb.ResponseChangeTitle response = (MsgPb.ResponseChangeTitle)e.data[0];
            // Read before refreshCurDress, which overwrites the equipped id in the manager.
            int oldTitleID = TitleDataManager.Instance.EquipmentTitleId;
            int newTitleID = (int)response.id;
            // A new, different title is announced, dressed, and the list is rebuilt so the cells
            // swap their wear and take-off buttons.
            if (newTitleID != 0 && oldTitleID != newTitleID)
            {
                AlertPup.Instance().AlertOfTextID("title_currency_11", TextCsv.Load(StaticData.GetData<TitleObj>(newTitleID).name));
                refreshCurDress((int)response.id, newTitleID != 0);
                SetRightSuperList();
            }
            else
            {
                // Id 0 means the title was taken off, so the alert names the old title. The
                // remaining case, the same non-zero id again, repeats the equip alert. Neither
                // case rebuilds the list.
                if (newTitleID == 0)
                {
                    AlertPup.Instance().AlertOfTextID("title_currency_12", TextCsv.Load(StaticData.GetData<TitleObj>(oldTitleID).name));
                }
                else
                {
                    AlertPup.Instance().AlertOfTextID("title_currency_11", TextCsv.Load(StaticData.GetData<TitleObj>(newTitleID).name));
                }
                refreshCurDress((int)response.id, newTitleID != 0);
            }
        }

        private void onRefreshRight(Assets.Scripts.lib.eventBus.SimpleEvent e)
        {
            // Same rebuild as SetRightSuperList, but it clears the list first and returns to the
            // saved scroll position instead of the stored go-to index.
            int showIndex = _superListRight.showIndex;
            _superListRight.Clear();
            _superListRight.Init<UITitlecell>();
            List<int> titleList = TitleDataManager.Instance.GetTilteList(m_CurrentTabBtnIndex);
            if (titleList == null)
            {
                _jqqdText.SetActive(true);
                _superListRight.gameObject.SetActive(false);
                return;
            }
            _jqqdText.SetActive(false);
            _superListRight.gameObject.SetActive(true);
            // Must stay identical to the ordering in SetRightSuperList, or a refresh would
            // reshuffle rows under the restored scroll position.
            titleList.Sort((int x, int y) =>
            {
                if (TitleDataManager.Instance.IsHaveTitle(x) && !TitleDataManager.Instance.IsHaveTitle(y))
                {
                    return -1;
                }
                else if (!TitleDataManager.Instance.IsHaveTitle(x) && TitleDataManager.Instance.IsHaveTitle(y))
                {
                    return 1;
                }
                else
                {
                    return x - y;
                }
            });
            _superListRight.SetData(titleList);
            _superListRight.DisplayIndex(showIndex);
        }
    }
}
