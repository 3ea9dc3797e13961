/*
 * Draws one grid slot of an album and handles clicks on it. Setdata stores the server grid and its
 * static config, then redraws. The unlock flag and hero id choose the look: a locked slot shows
 * its unlock condition, a filled slot shows the hero's card, stars, name and grade, and an empty
 * slot shows an add marker. A click unlocks a locked slot; on an unlocked one it records the slot
 * as the manager's current grid and opens the hero selection panel. GradeValue exposes the grade
 * from the last redraw, zero for locked or empty slots.
 */
using DG.Tweening;
using game.common.ui.events;
using game.data;
using System.Collections.Generic;
using UnityEngine;
namespace game.modules.album
{
    public class UIAlnumModuleItem:MonoBehaviour
    {
        [UIChild("Image_nomal")]
        GameObject _normalRoot;
        [UIChild("Text_hero_name")]
        UnityEngine.UI.Text _heroNameText;
        [UIChild("Image_hero_card")]
        CanvasGroup _heroHeadImage;
        [UIList("Image_star", 1, 7, false)]
        List<GameObject> _starList;

        [UIChild("Text_pf")]
        UnityEngine.UI.Text _gradeText;
        [UIChild("Text_pf_num")]
        UnityEngine.UI.Text _gradeNumText;
        [UIChild("Image_dj")]
        GameObject _gradeImage;

        [UIChild("Image_add")]
        GameObject _addRoot;
        [UIChild("Image_lock")]
        GameObject _lockRoot;
        [UIChild("Text_js")]
        UnityEngine.UI.Text _lockText;
        [UIChild("Text_js_num")]
        UnityEngine.UI.Text _lockNumText;

        [UIChild("click")]
        GameObject _clickObj;
        int _gradeVlaue = 0;
        public int GradeValue
        {
            get
            {
                return _gradeVlaue;
            }
        }
        MsgPb.Grid _gridData;
        AlbumListObj _gridObj;
        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(_clickObj).onClick = OnClick;
            // Keeps the card hidden until a picture has loaded.
            _heroHeadImage.alpha = 0;
        }

        void Start()
        {

        }

        void Update()
        {

        }
        public void Setdata(MsgPb.Grid gridData)
        {
            _gridData = gridData;
            _gridObj = StaticData.GetData<AlbumListObj>(_gridData.grid_id);
            InitView();
        }

        void InitView()
        {
            // Only unlock values 0 and 1 are handled; any other value leaves the visible state and
            // the grade from the previous redraw.
            if (_gridData.unlock==0)
            {
                _normalRoot.SetActive(false);
                _addRoot.SetActive(false);
                _lockRoot.SetActive(true);

                _lockText.text = TextCsv.Load("Auto_UIWuStudynew_24");
                // Reads the second entry of the unlock condition, so that array needs at least two
                // elements.
                _lockNumText.text = _gridObj.album_list_condition[1] + "";
                _gradeVlaue = 0;
            }
            else if (_gridData.unlock == 1)
            {            
                if (_gridData.hero_id>0)
                {
                    _normalRoot.SetActive(true);
                    _addRoot.SetActive(false);
                    _lockRoot.SetActive(false);

                    // The hero id must be a key in HeroDataDic; the dictionary indexer throws when
                    // it is not.
                    HeroData heroData = jalvonia.game.common.manager.HeroDataManager.Instance.HeroDataDic[_gridData.hero_id];
                   
                    // The card is hidden before the load so the previous hero's picture is not
                    // shown; the completion callback makes it visible again.
                    _heroHeadImage.alpha = 0;
                    TextureUtil.SetImageWithPng(_heroHeadImage.gameObject, heroData.fashionData.CardDetailBg, GameUIPath.CardHero,
                        () =>
                    {
                        _heroHeadImage.alpha = 1;

                        return;
                    });
                    for (int i = 0; i < _starList.Count; i++)
                    {
                        // Shows as many stars as the hero has: with star 3, entries 0 to 2 are on
                        // and the rest off.
                        if (i<heroData.heroInfoAll.hero.star)
                        {
                            _starList[i].SetActive(true);
                        }
                        else
                        {
                            _starList[i].SetActive(false);
                        }
                    }
                    _heroNameText.text = heroData.GetHeroName(null);

                    MsgPb.AlbumInfo albumInfo = AlbumManager.Instance.GetAlbumInfoById(_gridObj.album_belong);
                    AlbumQualityObj qualityObj = AlbumManager.Instance.GetQuailtyObj(_gridObj.album_belong, albumInfo.quality);
                    // The grid index is the last digit of the grid id minus one. Its grade is
                    // divided by the album quality bonus and truncated to int, so a grid grade of
                    // 110 with a quality value of 50 gives 110 / 1.5 = 73.
                    _gradeVlaue = (int)(AlbumManager.Instance.GetOneGridGrade(_gridObj.album_belong, _gridObj.ID % 10 - 1) / (1 + qualityObj.album_quality_value / 100f));
                    _gradeText.text = TextCsv.Load("UI_album_score", "");
                    _gradeNumText.text = _gradeVlaue + "";
                    TextureUtil.SetImageWithPng(_gradeImage, AlbumManager.Instance.GetGradeImageName(_gradeVlaue), GameUIPath.Album);
                }
                else
                {
                    _gradeVlaue = 0;
                    _normalRoot.SetActive(false);
                    _addRoot.SetActive(true);
                    _lockRoot.SetActive(false);
                }
            }
           
        }
        void OnClick(GameObject go)
        {
             SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (_gridData.unlock==0)
            {
                AlbumManager.Instance.UnlockGrid(_gridData);
            }
            else if (_gridData.unlock == 1)
            {
                // Stored before the panel opens so the selection panel can use it;
                // UIAlbumSelectView clears it on Close.
                AlbumManager.Instance.CurGridData = _gridData;
                AlbumSelectModel albumSelectModel = new AlbumSelectModel();
                albumSelectModel.gridData = _gridData;
                jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.albumSelectHeroView);
            }
        }

    }
}
