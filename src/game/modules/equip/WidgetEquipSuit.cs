/*
 * Equipment set-bonus panel for one hero. Awake copies the dot template once per set row, hides
 * the template, wires the close and arrow buttons, and subscribes to two equipment event-bus
 * notifications. Open shows the panel and refreshes it. SetData stores the hero id and refreshes
 * only while the panel is open, and events for the same hero go back through SetData. Refresh
 * works out the hero's set counts and picks the set to show. SetCurrentSuit then fills the name
 * and the three bonus lines, and the arrows step the index within the set list.
 */
using UnityEngine;
using System.Collections.Generic;
using game.common.ui.events;
using UnityEngine.UI;
using game.common;
using game.common.ui;
using jalvonia.game.common.ui.tabButton;
using Assets.Scripts.lib.eventBus;

namespace game.modules.equip
{
    public class WidgetEquipSuit : MonoBehaviour
    {
        /// <summary>
        /// Set id mapped to a count from GetSuitList; SetCurrentSuit compares it against 3, 4 and
        /// 5.
        /// </summary>
        System.Collections.Generic.Dictionary<int, int> m_allSuit;

        bool isActive;

        List<EquipmentSuitValueObj> m_suitObjs;

        //Child
        [UIChild("Image_back")]
        GameObject m_imgBack;

        [UIChild("Text_tzds_name")]
        Text m_textSuitName;

        [UIChild("btn_tzds_close")]
        GameObject m_btnClose;

        [UIList("Text_tzds_trigger_", 1, 3)]
        List<Text> m_listTriggerPropertys;

        [UIList("Text_tzds_attribute", 1, 3)]
        List<Text> m_listTotalPropertys;

        [UIChild("Image_arrow1")]
        GameObject m_btnTurnLeft;

        [UIChild("Image_arrow2")]
        GameObject m_btnTurnRight;

        [UIChild("dot_model")]
        TabButton m_btnModel;

        [UIChild("Panel_dots")]
        Transform m_tranDot;

        List<TabButton> m_listTabBtns = new List<TabButton>();
        int m_currentIndex;
        /// <summary>
        /// The setter passes the new index to every dot's Open, so each dot handles its own
        /// selected state. With no dots it only stores the value.
        /// </summary>
        int CurrentIndex
        {
            get
            {
                return m_currentIndex;
            }
            set
            {
                m_currentIndex = value;
                if (m_listTabBtns.Count <= 0)
                    return;
                for (int i = 0; i < m_listTabBtns.Count; i++)
                {
                    m_listTabBtns[i].Open(value);
                }
            }
        }

        int m_heroId;

        public event System.Action CloseCallback;

        #region  cycle
        void Awake()
        {
            this.InitAllChildren();
            m_suitObjs = StaticData.GetList<EquipmentSuitValueObj>();
            // One dot per set row, with Index equal to its position in m_suitObjs, so dot order
            // matches set order.
            for (int i = 0; i < m_suitObjs.Count; i++)
            {
                var item = GameObject.Instantiate(m_btnModel);
                item.transform.SetParent(m_tranDot, false);
                item.transform.localPosition = m_btnModel.transform.localPosition;
                item.transform.localScale = m_btnModel.transform.localScale;
                item.Index = i;
                m_listTabBtns.Add(item);
            }


            m_btnModel.gameObject.SetActive(false);

            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_imgBack).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnTurnLeft).onClick = OnBtnTurnLeftClicked;
            UIEventListener.Get(m_btnTurnRight).onClick = OnBtnTurnRightClicked;

            EventBus.Instance.Add(EquipTypeConst.EQUIP_DATA_CHANGE_NOTIFY, onEquipDataChangeNotify);
            EventBus.Instance.Add(EquipTypeConst.EQUIP_DATA_REFRESH, onEquipDataRefreshNotify);

        }


        void Refresh()
        {
            // The hero id must already have an entry in HeroEquips.
            System.Collections.Generic.List<EquipData> allHeroEquipData = EquipManager.Instance.HeroEquips[m_heroId];

            m_allSuit = EquipTools.GetSuitList(allHeroEquipData);

            var currentSuit = EquipTools.GetShowSuit(allHeroEquipData);

            // A shown-set key of 0 falls back to row id 1. If no row matches, CurrentIndex keeps
            // its previous value.
            EquipmentSuitValueObj currentSuitObj = StaticData.GetData<EquipmentSuitValueObj>(currentSuit.Key == 0 ? 1 : currentSuit.Key);

            for (int i = 0; i < m_suitObjs.Count; i++)
            {
                if (m_suitObjs[i].ID == currentSuitObj.ID)
                {
                    CurrentIndex = i;
                    break;
                }
            }

            SetCurrentSuit();


            var propertys = EquipTools.GetAllSuitProperty(allHeroEquipData);

            // Totals are read by keys 1, 2 and 3. A missing key shows 0.
            m_listTotalPropertys[0].text = string.Format(TextCsv.Load("UI_equipment_property_1"), (propertys.ContainsKey(1) ? propertys[1] : 0));
            m_listTotalPropertys[1].text = string.Format(TextCsv.Load("UI_equipment_property_2"), (propertys.ContainsKey(2) ? propertys[2] : 0));
            m_listTotalPropertys[2].text = string.Format(TextCsv.Load("UI_equipment_property_3"), (propertys.ContainsKey(3) ? propertys[3] : 0));
        }

        void SetCurrentSuit()
        {

            var id = m_suitObjs[CurrentIndex].ID;
            // A set the hero has none of counts as 0, so all three bonus lines use the dimmed
            // colour.
            var value = m_allSuit.ContainsKey(id) ? m_allSuit[id] : 0;

            EquipmentSuitValueObj currentSuitObj = StaticData.GetData<EquipmentSuitValueObj>(id == 0 ? 1 : id);

            // The cast binds before the addition, so the quality used is suit_colour plus one. A
            // suit_colour of 2 gives quality value 3.
            m_textSuitName.text = UICommonString.GetTextWithQualityColor((ItemQualityType)currentSuitObj.suit_colour + 1,
                 TextCsv.Load(currentSuitObj.suit_lv));

            // The colour depends on the piece count. With value 4, the three- and four-piece lines
            // are "yellow" and the five-piece line gets the other colour code. Each line reads
            // element [1] of its bonus array.
            m_listTriggerPropertys[0].text = string.Format(TextCsv.Load("UI_equipment_sult_1"),
                value >= 3 ? "yellow" : "#787878ff", currentSuitObj.three_suit[1]);

            m_listTriggerPropertys[1].text = string.Format(TextCsv.Load("UI_equipment_sult_2"),
                value >= 4 ? "yellow" : "#787878ff", currentSuitObj.four_suit[1]);

            m_listTriggerPropertys[2].text = string.Format(TextCsv.Load("UI_equipment_sult_3"),
                 value >= 5 ? "yellow" : "#787878ff", currentSuitObj.five_suit[1]);



        }
        #endregion

        public void Open()
        {
            gameObject.SetActive(true);
            isActive = true;
            Refresh();
        }

        /// <summary>
        /// While the panel is closed, only the id is stored. The next Open refreshes with it.
        /// </summary>
        public void SetData(int heroId)
        {
            m_heroId = heroId;
            if (isActive)
            {
                Refresh();
            }
        }


        #region  Event Callback
        /// <summary>
        /// data[0] carries a hero id. Only notifications for the hero currently shown trigger a
        /// refresh.
        /// </summary>
        void onEquipDataChangeNotify(Assets.Scripts.lib.eventBus.SimpleEvent obj)
        {
            if ((int)obj.data[0] == m_heroId)
            {
                SetData((int)obj.data[0]);
            }
        }
        void onEquipDataRefreshNotify(Assets.Scripts.lib.eventBus.SimpleEvent obj)
        {
            if ((int)obj.data[0] == m_heroId)
            {
                SetData((int)obj.data[0]);
            }
        }
        /// <summary>
        /// Clears isActive before hiding, so SetData stops refreshing until the next Open. Then
        /// CloseCallback is raised.
        /// </summary>
        void OnBtnCloseClicked(GameObject obj)
        {
            isActive = false;
            gameObject.SetActive(false);
            if (CloseCallback != null)
                CloseCallback();
        }

        /// <summary>
        /// The index stays inside 0 to dot count minus one; the arrows do nothing at either end.
        /// </summary>
        void OnBtnTurnLeftClicked(GameObject obj)
        {
            if (CurrentIndex <= 0)
            {
                return;
            }
            CurrentIndex -= 1;
            SetCurrentSuit();
        }

        void OnBtnTurnRightClicked(GameObject obj)
        {
            if (CurrentIndex >= m_listTabBtns.Count - 1)
            {
                return;
            }
            CurrentIndex += 1;
            SetCurrentSuit();
        }
        #endregion
    }
}
