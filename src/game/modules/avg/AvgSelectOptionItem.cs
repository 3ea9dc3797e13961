/*
 * One clickable choice button: Awake binds its description text and routes clicks to ClickHandle,
 * which passes the item's option index to the callback stored by SetData.
 */
using game.modules.share;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.avg
{
    public class AvgSelectOptionItem : MonoBehaviour
    {
        private AvgSelectOptionItemData m_data;
        [UIChild("Text_desc")]
        private Text m_desc;
        void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(this.gameObject).OnClick = ClickHandle;
        }

        private void ClickHandle(GameObject obj)
        {
            // With a null callback, the click is ignored.
            if(m_data.clickHandle!=null)
                m_data.clickHandle.Invoke(m_data.index);
        }

        public void SetData(AvgSelectOptionItemData data)
        {
            this.m_data = data;
            this.m_desc.text = m_data.text;
        }

        public void SetUILR(AvgPositionLR positionLR)
        {
        }
    }
}
