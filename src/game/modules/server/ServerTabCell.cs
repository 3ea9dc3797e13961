/*
 * A tab cell for the server list. Index -1 gets a localized label for the previous-server tab; any
 * other index gets its page's server number range. SetSelected switches between the normal and
 * touched panels.
 */
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.server
{
    /// <summary>
    /// 我的曾经、分页服务器列表
    /// </summary>
    public class ServerTabCell : SuperListCell
    {
        [UIChild("Panel_fwq_personal_normal")]
        private GameObject Panel_fwq_personal_normal;
        [UIChild("Panel_fwq_personal_touch")]
        private GameObject Panel_fwq_personal_touch;
        [UIChild("Textfwq_personal_normal")]
        private Text Textfwq_personal_normal;
        [UIChild("Text_fwq_personal_touch")]
        private Text Text_fwq_personal_touch;

        private void Awake()
        {
            this.InitAllChildren();

        }


        override public bool SetData(object _data)
        {
            var pageData = _data as PageData;
            string tabText;
            // index must be set before SetData, as ServerListView does for the -1 tab. The range
            // is 1-based and capped at the list size, e.g. index 2 with 25 servers gives "21~25"
            // followed by a localized suffix.
            if (index == -1)
                tabText = TextCsv.Load("Localize_Text_Manual_Replace_188");
            else
                tabText = (index * 10 + 1) + "~" + ((index + 1) * 10 <= pageData.ServerList.Count ? (index + 1) * 10 : pageData.ServerList.Count) + TextCsv.Load("Localize_Text_Manual_Replace_189");
            Text_fwq_personal_touch.text = Textfwq_personal_normal.text =tabText;
            return base.SetData(_data);
        }

        override public void SetSelected(bool _value)
        {
            base.SetSelected(_value);
            Panel_fwq_personal_normal.SetActive(!_value);
            Panel_fwq_personal_touch.SetActive(_value);
        }
    }
}
