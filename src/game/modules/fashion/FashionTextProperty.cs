/*
 * Fills one attribute row from an AttributeType and a value string: the type's display name, the
 * value text, and an icon picked by the type's integer id. Each of the three parts is updated only
 * if its serialized reference is assigned.
 */
using game.common;
using game.modules.equip;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.fashion
{
    public class FashionTextProperty : MonoBehaviour
    {
        [SerializeField] private Text m_textProperty;

        [SerializeField] private Text m_textValue;

        [SerializeField] private GameObject m_Icon;
        
        public void SetProperty(AttributeType type, string value)
        {
            if (m_textProperty != null)
                m_textProperty.text = GameTextConst.GetRoleAttributeTypeName(type);
            
            if (m_textValue != null)
                m_textValue.text = value;
            
            if (m_Icon != null)
            {
                TextureUtil.SetImageWithPng(m_Icon, EquipCommonUse.GetAttributeIconName((int) type), GameUIPath.Common);
            }
        }
    }
}
