/*
 * One reward box on the kill-progress bar, shown open once the progress reaches its threshold.
 */
using jalvonia.game.common;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class SingleAward : MonoBehaviour
    {
        [UIChild("Text_arrow1")]
        private Text m_textProgress;

        [UIChild("Image_box_close")]
        private GameObject m_imgAwardClose;

        [UIChild("Image_box_open")]
        private GameObject m_imgAwardOpen;

        /// <summary>
        /// Both values are 0–1 fractions; at exactly the threshold the box is open, and the label
        /// shows the threshold scaled to a percentage.
        /// </summary>
        public void SetData(float currentHp, float nodeHp)
        {
            m_imgAwardClose.SetActive(currentHp < nodeHp);
            m_imgAwardOpen.SetActive(currentHp >= nodeHp);
            m_textProgress.text = nodeHp*100 + "%";
        }

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            m_imgAwardOpen.SetActive(false);
        }

    }
}
