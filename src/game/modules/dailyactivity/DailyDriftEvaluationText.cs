/*
 * Displays one evaluation number: SetNum writes the integer's ToString into the Text_num child,
 * which Awake prepares with InitAllChildren first.
 */
using UnityEngine;
using jalvonia.game.common.ui.model;
using jalvonia.game.common;
using UnityEngine.UI;
using DG.Tweening;

namespace game.modules.DailyActivity
{
    public class DailyDriftEvaluationText : MonoBehaviour
    {
        [UIChildAttribute("Text_num")]
        Text m_textNum;

        public void SetNum(int num)
        {
            m_textNum.text = num.ToString();
        }
        void Awake()
        {
            this.InitAllChildren();
        }

        
    }
}
