/*
 * A list cell that displays one digit: the int it receives, cut to its last decimal digit and
 * written into its own Text.
 */
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateActivity
{
    public class OAFWfErnieElemCell : SuperListCell
    {
        [UIChild("this")]
        private Text m_textNumber;

        private void Awake()
        {
            this.InitAllChildren();
        }

        //Cell数据初始化
        public override bool SetData(object _data)
        {
            int value = (int)_data;
            // For example, 47 is shown as 7.
            value = value % 10;
            m_textNumber.text = value.ToString();
            return base.SetData(_data);
        }
    }
}
