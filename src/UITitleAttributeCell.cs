/*
 * Displays one label and value pair for a title attribute row; InitAttribute sets both texts once
 * Awake has bound the child Text fields.
 */
using game.common.manager;
using game.common.timer;
using game.modules;
using game.modules.guild;
using UnityEngine.UI;
using utils;
using UnityEngine;

public class UITitleAttributeCell : MonoBehaviour 
{
    [UIChildAttribute("Text_sx_label")]
    Text m_AttrLabel;
    [UIChildAttribute("Text_sx_num")]
    Text m_AttrNum;

    private void Awake()
    {
        this.InitAllChildren();
    }

    public void InitAttribute(string label, string numStr)
    {
        m_AttrLabel.text = label;
        m_AttrNum.text = numStr;
    }

}
