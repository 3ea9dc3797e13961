/*
 * List cell that draws one card's digit as an image: SetData reads the FCatSingleCardData, loads
 * the matching number picture and keeps the card's controller reference.
 */
namespace game.modules.operateActivity
{
    using Assets.Scripts.lib.superList;
    using UnityEngine;
    using UnityEngine.UI;

    public class WidgetSingleNumber : SuperListCell
    {
        [UIChild("Image_icon")]
        private Image m_imgIcon;
        private WidgetOneListNumbers m_fsm;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override bool SetData(object _data)
        {
            FCatSingleCardData data = _data as FCatSingleCardData;
            this.SetValue(data.number);
            this.m_fsm = data.FSM;
            return base.SetData(_data);
        }

        public void SetValue(char value)
        {
            // A non-digit hides the icon, and nothing in this class shows it again for a later
            // digit.
            if (char.IsNumber(value))
            {
                TextureUtil.SetImageWithPng(this.m_imgIcon.gameObject, "num0" + value, GameUIPath.Activity, delegate {
                    this.m_imgIcon.SetNativeSize();
                });
            }
            else
            {
                this.m_imgIcon.gameObject.SetActive(false);
                SuperDebug.LogErrorFormat("不是数字{0}", new object[] { value });
            }
        }
    }
}
