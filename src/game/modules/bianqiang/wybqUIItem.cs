/*
 * List cell that shows one unit's title, description, icon and red dot, and runs the unit's Go
 * when its button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using Assets.Scripts.utils;

namespace game.modules.bianqiang
{
    public class wybqUIItem : SuperListCell
    {
        [UIChildAttribute("Image_icon")]
        public GameObject Icon;
        [UIChildAttribute("Text_name")]
        public Text Title;
        [UIChildAttribute("Text_describe")]
        public Text Desc;
        [UIChildAttribute("btn_qw")]
        public GameObject btnGo;

        wybqUnit Data;
        void Awake()
        {
            this.InitAllChildren();
            // The handler reads Data at click time, so it follows whichever unit SetData last
            // assigned. Before that, a click does nothing.
            UIEventListener.Get(btnGo).onClick = go =>
            {
                if (Data != null)
                {
                    Data.Go();
                }
            };
        }

        public override bool SetData(object _data)
        {
            // The cast throws if the list passes in anything other than a unit.
            this.Data = (wybqUnit)_data;
            Refresh();
            return base.SetData(_data);
        }

        void Refresh()
        {
            if (Data != null)
            {
                Title.text = Data.Title;
                Desc.text = Data.Desc;
                // The red dot is added or removed on every refresh, so a reused cell does not keep
                // a stale dot.
                if (Data.ShowReddot)
                {
                    RedDotCreater.Instance.ShowRedDot(btnGo, RedPosition.Top_Right, RedDotType.NormalRed);
                }
                else
                {
                    RedDotCreater.Instance.HideRedDot(btnGo, RedDotType.NormalRed);
                }
                TextureUtil.SetImageWithPng(Icon, Data.Icon, GameUIPath.GoodsIcon);
            }
        }
    }
}
