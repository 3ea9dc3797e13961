/*
 * A single log row: ShowText prefixes the content with its formatted time in green, followed by an
 * ideographic space, and writes the result to the Text on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using game.common;

namespace game.modules.guild.guildTreasure.treasureInfo
{
    public class WGTreasureHuntLogText : MonoBehaviour
    {
        [UIChild("this")]
        Text m_textContent;

        [UIChild("this")]
        LayoutElement m_layoutSelf;

        public void ShowText(long time, string content)
        {
            // Does nothing if child binding left the Text unset.
            if (m_textContent == null) return;
            content = string.Format("<color='#32FF00'>{0}</color>\u3000", TimeUtils.GetTimeWithCommonUse_1(time)) + content;
            m_textContent.text = content;
        }

        void Awake()
        {
            this.InitAllChildren();
        }
    }
}
