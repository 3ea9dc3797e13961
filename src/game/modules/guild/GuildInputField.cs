/*
 * Input field that, after the base late update, mirrors the placeholder component's enabled state
 * onto its GameObject, but only when the placeholder has children.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild
{
    public class GuildInputField : InputField
    {
        protected override void LateUpdate()
        {
            base .LateUpdate();

            if (m_Placeholder.transform.childCount == 0)
                return;

            m_Placeholder.gameObject.SetActive(m_Placeholder.enabled);
        }
    }
}
