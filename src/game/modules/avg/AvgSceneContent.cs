/*
 * Shows the scene aside panel: Awake binds the marked children and hides the panel, SetContent
 * fills the text through TextCsv.Load from the conversation key, and ShowOrHide toggles the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.avg
{
    public class AvgSceneContent : MonoBehaviour
    {
        [UIChild("Panel_avg_aside")]
        private GameObject m_ContentObj;
        [UIChild("Text_describe")]
        private Text m_ContentText;
        void Awake()
        {
            this.InitAllChildren();
            ShowOrHide(false);
        }

        public void SetContent(AvgObj avgObj)
        {
            m_ContentText.text = TextCsv.Load(avgObj.avg_ui_conversation);
        }

        public void ShowOrHide(bool active)
        {
            m_ContentObj.SetActive(active);
        }
    }
}
