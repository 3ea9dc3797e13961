/*
 * Shows one purchase entry as a name and a count; it hides itself on Awake, and the list shows it
 * after setting data.
 */
namespace game.modules.operateActivity
{
    using UnityEngine;
    using UnityEngine.UI;

    public class OAFortuneCatNotificationItem : MonoBehaviour
    {
        [UIChild("Text_name")]
        private Text m_textName;
        [UIChild("Text_count")]
        private Text m_textCount;

        private void Awake()
        {
            this.InitAllChildren();
            base.gameObject.SetActive(false);
        }

        public void SetData(string name, int count)
        {
            this.m_textName.text = name;
            this.m_textCount.text = count.ToString();
        }
    }
}
