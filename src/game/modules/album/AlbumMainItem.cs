/*
 * Drives one cell of the album overview. SetData stores the album config and its status record,
 * parses the level requirement and starts a coroutine that lays out the cell a frame later. The
 * cell has three looks: an empty placeholder when the album type is Noting, a grayed locked cell
 * with a level hint when the player's level is too low, and an unlocked cell. The unlocked cell
 * either plays a ready-to-unlock animation or shows score and filled stars. OnClick follows the
 * same branches, requesting an unlock through AlbumManager and then entering the album, or showing
 * a tip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using Assets.Scripts.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using game.modules.album;
using utils;

namespace game.modules.album
{
    public class AlbumMainItem : MonoBehaviour
    {
        [UIChild("Image_bg")]
        private Image _bg;           //图片背景
        [UIChild("Text_name")]
        private Text _albumNameText;//图集名字
        [UIChild("Text_zdl")]
        private Text _powerText;    //战斗力Text
        [UIChild("Text_zdl_num")]
        private Text _powerNumText;   //战斗力Num

        [UIChild("Text_lock")]
        private Text _lockText;       //解锁文字
        [UIChild("LockRoot")]
        private GameObject _lockRoot;     //锁root
        /// <summary>
        /// Holds one star object per grid slot, and SetAlbumOpenNum reads the grid list by the same
        /// index.
        /// </summary>
        [UIList("Image_xz", 1, 3)]
        private List<GameObject> _openObjList;      //打开的小星星
        [UIChild("Image_career")]
        private Image _carrerImage;         //职业
        [UIChild("click")]
        private Button _click;      //点击buitton
        [UIChild("ItemPointRoot")]
        private GameObject _pointRoot;     //解锁 英雄root
        [UIChild("eff_ui_ty_jiesuo")]
        private Animator _lockAnim;   //锁动画
        [UIChild("eff_saoguang")]
        private GameObject _flicker;      //扫光


        private AlbumObj _albumObj;
        private MsgPb.AlbumInfo _albumInfo;
        /// <summary>
        /// Parsed once in SetData and read by both InitView and OnClick, so SetData must run before
        /// the item is shown or clicked.
        /// </summary>
        private int _needLevel;//需要等级
        private void Awake()
        {
            this.InitAllChildren(); 
            _click.onClick.AddListener(OnClick);
        }

        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void SetData(AlbumObj albumObj,int index,MsgPb.AlbumInfo albumInfo)
        {
            _albumObj = albumObj;
            _albumInfo = albumInfo;
            // Takes the text after the first '%' in the first condition entry, so an entry like
            // a%30 yields 30. An entry with no '%' throws an index error, and a non-numeric part
            // throws a format error.
            _needLevel = Convert.ToInt32(_albumObj.aibum_condition[0].Split('%')[1]);
            StartCoroutineManager.Start(InitView());
        } 


        /// <summary>
        /// Lights a star for each slot whose hero_id is positive. statusList must hold at least as
        /// many entries as there are star objects, or the indexer throws.
        /// </summary>
        private void SetAlbumOpenNum(List<MsgPb.Grid> statusList)
        {
            for (int i = 0; i < _openObjList.Count; i++)
            {
                _openObjList[i].gameObject.SetActive(statusList[i].hero_id > 0);
            }
        }
        private IEnumerator InitView()
        {
            _flicker.SetActive(false);
            // Only the flicker is hidden immediately, and every image and visibility change below
            // runs after the end of the current frame.
            yield return Yielders.EndOfFrame;
            TextureUtil.SetImageWithPng(_bg.gameObject, _albumObj.aibum_num, GameUIPath.LoadBg, null);
            if (_albumObj.album_type != (int)AlbumData.AlbumState.Noting)
            {
                _click.gameObject.SetActive(true);
                _albumNameText.gameObject.SetActive(true);
                _carrerImage.gameObject.SetActive(true);
                TextureUtil.SetImageWithPng(_carrerImage.gameObject, _albumObj.aibum_logo_name, GameUIPath.Common, null);
                _albumNameText.text = TextCsv.Load(_albumObj.aibum_name); 
                _powerText.text = TextCsv.Load("UI_album_score",string.Empty);
                _powerNumText.text = AlbumManager.Instance.GetOneAlbumGrade(_albumObj.ID).ToString();
                if (UserManager.Instance.UserInfo.level >= _needLevel)
                {
                    UiUtils.SetGrayMaskNew(_carrerImage.gameObject, false, false);
                    UiUtils.SetGrayMaskNew(_bg.gameObject, false, false);
                    // When the state is Open, the lock animation is armed with canUnlock and the
                    // score and stars stay hidden until OnClick completes the unlock. Any unlock
                    // value other than Open or Lock leaves these objects as they were.
                    if (_albumInfo.unlock == (int)AlbumData.AlbumState.Open)
                    {
                        _flicker.SetActive(false);
                        _powerText.gameObject.SetActive(false);
                        _powerNumText.gameObject.SetActive(false);
                        _pointRoot.SetActive(false);

                        _lockRoot.SetActive(false);
                        _lockAnim.gameObject.SetActive(true);
                        _lockAnim.SetTrigger("canUnlock");
                    }
                    else if(_albumInfo.unlock == (int)AlbumData.AlbumState.Lock)
                    {
                        _flicker.SetActive(true);
                        _lockAnim.gameObject.SetActive(false);
                        _lockRoot.SetActive(false);
                        _powerText.gameObject.SetActive(true);
                        _powerNumText.gameObject.SetActive(true);
                        _pointRoot.SetActive(true);
                        SetAlbumOpenNum(_albumInfo.grid);
                    }
                }
                else 
                {
                    _flicker.SetActive(false);
                    _lockAnim.gameObject.SetActive(false);
                    _click.gameObject.SetActive(true);
                    UiUtils.SetGrayMaskNew(_carrerImage.gameObject, true, false);
                    UiUtils.SetGrayMaskNew(_bg.gameObject, true, false);
                    _lockRoot.SetActive(true);
                    _powerText.gameObject.SetActive(false);
                    _powerNumText.gameObject.SetActive(false);
                    _pointRoot.SetActive(false);
                    _lockText.text = TextCsv.Load("UI_Common_Text_104", _needLevel);
                }
                // Derives a zero-based slot from the last decimal digit of the album ID: ID 1003
                // gives 2, while an ID ending in 0 gives -1.
                int index = _albumObj.ID % 10 - 1;   
                // The dot shows only when either manager flag is set for that slot and the player
                // meets the level requirement, matching the grayed locked look in the branch
                // above.
                bool res = (AlbumManager.Instance.GetOneAlbumLockRedDot(index) 
                    || AlbumManager.Instance.GetOneAlbumBreakRedDot(index)) && !(UserManager.Instance.UserInfo.level < _needLevel);
                RedDotCreater.Instance.SetRedDotState(res, _click.gameObject, RedPosition.Top_Right, RedDotType.NormalRed); 
            }
            else
            {
                _flicker.SetActive(false);
                //这是一个空的item占位
                RedDotCreater.Instance.SetRedDotState(false, _click.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
               _lockAnim.gameObject.SetActive(false);
                _carrerImage.gameObject.SetActive(false);
                _albumNameText.gameObject.SetActive(false);
                _lockRoot.SetActive(false);
                _powerText.gameObject.SetActive(false);
                _powerNumText.gameObject.SetActive(false);
                _pointRoot.SetActive(false);
            }
        } 

        private void OnClick()
        {
            // Clicks are dropped while the global raycast switch is off, which is also how the
            // unlock sequence below blocks further input.
            if (SuperGraphicRaycastScript.Instance.isOpen == 0)
                return;
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON); 
            if (_albumObj.album_type != (int)AlbumData.AlbumState.Noting)
            {
                if (UserManager.Instance.UserInfo.level < _needLevel)
                {
                    AlertPup.Instance().AlertOfTextID("Tips_position_unlock", _needLevel);
                    return;
                }
                if (_albumInfo.unlock == (int)AlbumData.AlbumState.Open)
                {
                    // The callback plays the unlock: raycasting is switched off and the unLocking
                    // trigger fires. After the delayed call, input is restored, the score and
                    // stars appear and the album is entered.
                    AlbumManager.Instance.UnlockOneAlbum(_albumObj.ID, delegate
                    {
                        SoundPlay.Instance.PlayEffectByID(13);
                        SuperGraphicRaycast.SetIsOpen(false, "AlbumMainItem->OnClick");
                        _lockAnim.SetTrigger("unLocking");
                        SuperTween.Instance.DelayCall(1, delegate
                        {
                            SuperGraphicRaycast.SetIsOpen(true, "AlbumMainItem->OnClick");
                            _powerText.gameObject.SetActive(true);
                            _powerNumText.gameObject.SetActive(true);
                            _pointRoot.SetActive(true);
                            AlbumManager.Instance.EnterOneAlbum(_albumObj.ID);
                        }
                      );
                    }
                        );
                }
                else if(_albumInfo.unlock == (int)AlbumData.AlbumState.Lock)
                {
                    // In the Lock state the album is entered directly, with no unlock request.
                    AlbumManager.Instance.EnterOneAlbum(_albumObj.ID);
                }
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_album_start");
            }            
        }
    }
}
