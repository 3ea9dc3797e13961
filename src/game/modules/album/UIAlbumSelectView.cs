/*
 * Lists the heroes that can be placed into the current album grid, with arrow buttons that page
 * the list five entries at a time. Open fills the list and shows the empty tip when there are
 * none. Close clears the current grid that the item view stored before opening this panel, so the
 * selection does not outlive the panel.
 */
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using game.data;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.album
{
    public class UIAlbumSelectView : jalvonia.game.common.ui.ViewBase
    {
        [UIChild("Imagel_hero_select")]
        SuperList _superList;
        [UIChild("Image_arrow_left")]
        GameObject _leftBtn;
        [UIChild("Image_arrow_right")]
        GameObject _rightBtn;

        [UIChild("Btn_close")]
        GameObject _closeBtn;
        [UIChild("Text_nobody")]
        GameObject _noBodyTip;

      

        void Awake()
        {
            this.InitAllChildren();
            _superList.CellClickIndexHandle = CellClickIndexHandle;
            UIEventListener.Get(_closeBtn).onClick = OnCloseClick;
            UIEventListener.Get(_leftBtn).onClick = OnLeftBtnClick;
            UIEventListener.Get(_rightBtn).onClick = OnRightBtnClick;
        }

        void Start()
        {

        }

        void Update()
        {
            
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            List<HeroData> list = AlbumManager.Instance.GetSelectShowHeroData();
            _superList.SetData(list);

            
            // The tip is shown only for an empty list and hidden otherwise, so it resets on each
            // Open.
            _noBodyTip.SetActive(list.Count == 0);
            base.Open(model);
        }
        public override void Close()
        {
            AlbumManager.Instance.ClearCurGridData();
            base.Close();
        }

       
        void CellClickIndexHandle(int i)
        {
          
        }
        void OnCloseClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAlert(jalvonia.game.common.ui.ModuleVoAssemble.albumSelectHeroView);
        }
        void OnLeftBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Each arrow moves the display index by five: from index 10 the left arrow jumps to 15
            // and the right arrow to 5.
            _superList.DisplayIndex(_superList.showIndex+5);
        }
        void OnRightBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            _superList.DisplayIndex(_superList.showIndex-5);
        }
    }
}
