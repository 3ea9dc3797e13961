/*
 * Manages the choice panels bound by the UIList attribute. Awake collects the Button_choice_1 item
 * in each panel and remembers the first item's tag. SetData fills the first N panels, hides the
 * rest, and sets each item's tag. Because the items are reused between calls, non-guide options
 * get the remembered default tag back.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using UnityEngine;


namespace game.modules.avg
{
    public class AvgSelectOptionList : MonoBehaviour
    {
        private List<AvgSelectOptionItem> m_selectItems = new List<AvgSelectOptionItem>();
        [UIList("Panel_option_", 1, 3, false)]
        private List<GameObject> m_ButtonPanel;
        private string m_DefaultTagName;

        void Awake()
        {
            this.InitAllChildren();
            for (var index = 0; index < m_ButtonPanel.Count; index++)
                m_selectItems.Add(m_ButtonPanel[index].FindChild("Button_choice_1").GetComponent<AvgSelectOptionItem>());
            // Set only when a panel exists; with none, SetData loops zero times and never applies
            // it.
            if(m_ButtonPanel.Count>0)
                m_DefaultTagName = m_selectItems[0].gameObject.tag;
        }

        public void SetData(List<AvgSelectOptionItemData> datas)
        {
            for (var index = 0; index < m_selectItems.Count; index++)
            {
                // With 2 options and 3 panels, panels 0 and 1 are filled and shown and panel 2 is
                // hidden; options beyond the panel count are dropped.
                if (datas.Count > index)
                {
                    m_selectItems[index].SetData(datas[index]);
                    // The item's parent panel is toggled, not the button.
                    m_selectItems[index].transform.parent.gameObject.SetActive(true);
                    if (datas[index].IsGuide)
                    {
                        m_selectItems[index].gameObject.SetTag("GuideClick");
                    }
                    else
                    {
                        m_selectItems[index].gameObject.SetTag(m_DefaultTagName);
                    }
                }
                else
                {
                    m_selectItems[index].transform.parent.gameObject.SetActive(false);
                }
            }

        }

        public void SetUILR(AvgPositionLR positionLR)
        {
            for (var index = 0; index < m_selectItems.Count; index++)
                m_selectItems[index].SetUILR(positionLR);
        }
    }
}
