/*
 * One row of the look-up list: a localized star caption and a property string. Awake binds and
 * blanks both texts before SetData fills them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.equip
{
    public class WidgetSingleProperty : MonoBehaviour
    {
        [UIChild("Text_title1")]
        private Text m_textStar;
        [UIChild("Text_miaoshu2")]
        private Text m_textProperty;

        public void SetData(int star, string property)
        {
            m_textStar.text = TextCsv.Load("Localize_Text_Manual_Replace_93", star);
            m_textProperty.text = property;
        }
        private void Awake()
        {
            this.InitAllChildren();
            m_textStar.text = string.Empty;
            m_textProperty.text = string.Empty;
        }

    }
}
