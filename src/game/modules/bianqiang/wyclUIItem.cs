using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using game.common.ui.events;
using game.common;
using game.data;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.bianqiang
{
	/// <summary>
	/// List cell that shows one wyclDataContext: title, description, icon, and either a go button,
	/// a finished marker, or the locked tip.
	/// </summary>
	public class wyclUIItem : SuperListCell
	{
        [UIChildAttribute("Image_icon")]
        public GameObject Icon;
        [UIChildAttribute("Text_name")]
        public Text Title;
        [UIChildAttribute("Text_describe")]
        public Text Desc;
        [UIChildAttribute("btn_qw")]
        public GameObject btnGo;
        [UIChildAttribute("Image_ywc")]
        public GameObject imgYWC;
        [UIChildAttribute("Text_wjs")]
        public Text txtWjs;

        private wyclDataContext DataContext;

        void Awake()
        {
            this.InitAllChildren();
            // The handler is attached once but reads DataContext when clicked, so a reused cell
            // acts on whatever data it currently holds.
            UIEventListener.Get(btnGo).onClick = (go) =>
            {
                if (DataContext != null)
                {
                    DataContext.Go();
                }
            };
        }

        public override bool SetData(object _data)
        {
            DataContext = (wyclDataContext)_data;
            Refresh();
            return base.SetData(_data);
        }

        void Refresh()
        {
            if (DataContext != null)
            {
				Title.text = DataContext.Title;
                Desc.text = DataContext.Desc;
                // When unlocked, the finished marker and the go button are shown exclusively of
                // each other. When locked, only the tip text with UnlockDesc shows. The icon is
                // loaded in both cases.
                if (DataContext.Unlocked)
                {
                    txtWjs.gameObject.SetActive(false);
                    imgYWC.SetActive(DataContext.Finished);
                    btnGo.SetActive(!DataContext.Finished);
                }
                else
                {
                    btnGo.SetActive(false);
                    imgYWC.SetActive(false);
                    txtWjs.gameObject.SetActive(true);
                    txtWjs.text = DataContext.UnlockDesc;
                }
                TextureUtil.SetImageWithPng(Icon, DataContext.Icon, GameUIPath.GoodsIcon);
            }
        }
    }
}
