/*
 * Popup that previews a gift's items. Up to three items go into fixed slots holding goods icons
 * built in Awake. More items go to a SuperList in a scroll panel, and the arrow buttons page it by
 * three. Back hides both panels, clears the list if it was filled and hides every slot, so each
 * Open starts from the same state. A VipTLGEnd event closes and destroys the popup.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;

using UnityEngine;
using UnityEngine.UI;
using UIEventListener = game.common.ui.events.UIEventListener;

namespace game.modules.operateactivity.oaviptimelimitgift
{
    public class OAVipTimeLimitGiftPreview : ViewBase
    {
        [UIChildAttribute("Btn_close")]
        private Button     m_CloseBtn;
        [UIChildAttribute("Item_list")]
        private SuperList  m_ItemList;
        [UIChildAttribute("Arrow_left")]
        private GameObject m_LeftArrow;
        [UIChildAttribute("Arrow_right")]
        private GameObject m_RightArrow;
        [UIChildAttribute("Item_cell")]
        private GameObject m_ItemCell;
        [UIChildAttribute("Panel_scroll")]
        private GameObject m_ScrollPanel;
        [UIChildAttribute("Panel_no_scroll")]
        private GameObject m_NoScrollPanel;
        [UIListAttribute("Item_pos", 1, 3, false)]
        private List<Transform> m_ItemPosList;

        /// <summary>
        /// One goods icon per fixed slot, sized by m_NoScrollItemNum.
        /// </summary>
        private GameObject[] m_ItemPrefabList;

        /// <summary>
        /// Threshold between fixed slots and the scrolling list, and also the page step of the
        /// arrows.
        /// </summary>
        private readonly int m_NoScrollItemNum = 3;

        /// <summary>
        /// Set only when the scrolling list was filled, so Back clears the list only in that case.
        /// </summary>
        private bool       m_IsItemListInit;

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);

            m_CloseBtn.onClick.AddListener(OnCloseBtnClicked);
            UIEventListener.Get(m_LeftArrow).onClick = OnLeftArrowClicked;
            UIEventListener.Get(m_RightArrow).onClick = OnRightArrowClicked;
            // Stays subscribed for the object's lifetime. EndFunc removes it.
            EventBus.Instance.Add(OAVipTimeLimitGiftManager.VipTLGEnd, EndFunc);

            // Each icon loses its UIItem component so Open can attach a UIItemHead. Icons and
            // their slots start hidden.
            m_ItemPrefabList = new GameObject[m_NoScrollItemNum];
            for (int i = 0; i < m_ItemPosList.Count; i++)
            {
                m_ItemPrefabList[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                m_ItemPrefabList[i].transform.SetParent(m_ItemPosList[i]);
                m_ItemPrefabList[i].transform.localPosition = Vector3.zero;
                m_ItemPrefabList[i].transform.localScale = Vector3.one;

                UIItem item = m_ItemPrefabList[i].GetComponent<UIItem>();
                if (item != null)
                {
                    GameObject.Destroy(item);
                }

                m_ItemPrefabList[i].SetActive(false);
                m_ItemPosList[i].gameObject.SetActive(false);
            }

            m_ScrollPanel.SetActive(false);
            m_NoScrollPanel.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            OAVipTimeLimitGiftPreviewModel vipTLGModel = model as OAVipTimeLimitGiftPreviewModel;
            if (vipTLGModel != null)
            {
                // Example: five gifts exceed three and go to the scroll list. Two gifts fill slots
                // 0 and 1 and hide slot 2.
                if (vipTLGModel.GiftList.Count > m_NoScrollItemNum)
                {
                    m_ScrollPanel.SetActive(true);
                    m_NoScrollPanel.SetActive(false);
                    m_ItemList.SetData(vipTLGModel.GiftList);
                    m_IsItemListInit = true;
                    m_ItemCell.SetActive(false);
                }
                else
                {
                    m_ScrollPanel.SetActive(false);
                    m_NoScrollPanel.SetActive(true);
                    var count = vipTLGModel.GiftList.Count;
                    // Every slot is visited, so slots left over from a larger earlier list are
                    // hidden again.
                    for (int i = 0; i < m_NoScrollItemNum; i++)
                    {
                        if (i < count)
                        {
                            m_ItemPosList[i].gameObject.SetActive(true);
                            m_ItemPrefabList[i].SetActive(true);

                            UIItemHead item = m_ItemPrefabList[i].GetComponent<UIItemHead>();
                            if (item == null)
                            {
                                item = m_ItemPrefabList[i].AddComponent<UIItemHead>();
                            }
                            item.SetItemInfo(vipTLGModel.GiftList[i], true, true);
                        }
                        else
                        {
                            m_ItemPrefabList[i].SetActive(false);
                            m_ItemPosList[i].gameObject.SetActive(false);
                        }
                    }
                }
            }

            // A model of another type leaves both panels hidden but still opens the view.
            base.Open(model);
        }

        public override void Back()
        {
            m_ScrollPanel.SetActive(false);
            m_NoScrollPanel.SetActive(false);
            if (m_IsItemListInit)
            {
                m_ItemList.Clear();
                m_IsItemListInit = false;
            }
            for (int i = 0; i < m_NoScrollItemNum; i++)
            {
                m_ItemPrefabList[i].SetActive(false);
                m_ItemPosList[i].gameObject.SetActive(false);
            }
            base.Back();
        }

        private void OnCloseBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void OnLeftArrowClicked(GameObject obj)
        {
            // Steps one page of three back, e.g. a showIndex of 6 requests index 3.
            m_ItemList.DisplayIndex(m_ItemList.showIndex - m_NoScrollItemNum);
        }

        private void OnRightArrowClicked(GameObject obj)
        {
            m_ItemList.DisplayIndex(m_ItemList.showIndex + m_NoScrollItemNum);
        }

        /// <summary>
        /// Closes the popup through Back only when it is active, then destroys it and removes the
        /// listener added in Awake.
        /// </summary>
        public void EndFunc(SimpleEvent se)
        {
            if (gameObject.activeSelf)
            {
                Back();
            }
            Destroy(gameObject);
            EventBus.Instance.Remove(OAVipTimeLimitGiftManager.VipTLGEnd, EndFunc);
        }
    }
}
