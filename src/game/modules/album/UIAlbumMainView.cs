/*
 * Shows the album collection as pages of four cards that the player flips with arrow buttons or
 * drag events. Open registers the view with AlbumManager, takes its album data, sizes the page
 * dots from the static album list and fills the four cards for the current page. A page flip
 * tweens the panel out, swaps the page index and redraws at the midpoint, then tweens it back in.
 * While the view is in state 1, gold changes recount the breakthrough red dots and redraw the
 * page.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.album
{
    public class UIAlbumMainView : ViewBase
    {
        [UIList("Image_xuanzhong",1,4)]
        private List<GameObject> _openPointList;
        [UIList("Point_pos", 1, 4)]
        private List<GameObject> _pointRootList;
        /// <summary>
        /// These are four card slots reused for every page; slot i shows _albumList[i + 4 *
        /// _curSelectIndex].
        /// </summary>
        [UIList("Panel0", 1, 4)]
        private List<AlbumMainItem> _itemList;

        [UIChild("PanelRoot")]
        private RectTransform _albumRoot;
        [UIChild("leftClick")]
        private GameObject _leftBtn;
        [UIChild("rightClick")]
        private GameObject _rightBtn;
        [UIChild("Image_arrow_right")]
        private GameObject _rightArrow;
        [UIChild("Image_arrow_left")]
        private GameObject _leftArrow;
        [UIChild("Button_question")]
        private GameObject _teachBtn;

        private List<AlbumObj> _albumList;

        /// <summary>
        /// This is a zero-based page index. Open does not reset it, so reopening keeps the last
        /// page viewed.
        /// </summary>
        private int _curSelectIndex;
        /// <summary>
        /// This is the page count, set by SetPointNum as the album count divided by four.
        /// </summary>
        private int _albumRootNum;

        private RespAlbumData _albumData;

        private AlbumMainModel _model;

        /// <summary>
        /// These are the panel's anchored positions: centred, and shifted 1100 units to either side
        /// for page flips.
        /// </summary>
        private Vector2 _centerPos =new Vector2(5.5f, -26.53f);
        private Vector2 _leftPos = new Vector2(-1100, -26.53f);
        private Vector2 _rightPos = new Vector2(1100,-26.53f);

        // Use this for initialization
        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);

            _albumList = StaticData.GetList<AlbumObj>();

            UIEventListener.Get(_leftBtn).onClick = OnLeftBtnClick;
            UIEventListener.Get(_rightBtn).onClick = OnRightBtnClick;
            UIEventListener.Get(_teachBtn).onClick = OnTeachBtnClick;

            EventBus.Instance.Add("AlbumLeftDrag", AlbumLeftDrag);
            EventBus.Instance.Add("AlbumRightDrag", AlbumRightDrag);
            EventBus.Instance.Add("GOLD_RESOURCE_CHANGE", UpdateBreakData);
        }

        void Start()
        {
           
        }

        // Update is called once per frame
        void Update()
        {
        
        }


        public override void Open(PanelModelBase model)
        {
            _model = model as AlbumMainModel;
            // This lets AlbumManager reach this view.
            AlbumManager.Instance.UiAlbumMainView = this;
            // Order matters: InitAlbumView reads _albumData from InitData and _albumRootNum from
            // SetPointNum, which also bounds the arrows.
            InitData();          
            SetPointNum();
            SetPointStatus(_curSelectIndex);
            InitAlbumView();
            base.Open(model);
        }

        public override void Close()
        {
            base.Close();
        }

        private void InitData()
        {
            _albumData = AlbumManager.Instance.AlbumMainData;
        }

        /// <summary>
        /// 设置点的个数
        /// </summary>
        private void SetPointNum()
        {
            // 12 albums give 3 pages and show the first 3 dots. A count that is not a multiple of
            // four logs an error and returns before the dots update, with _albumRootNum already
            // rounded down (14 gives 3).
            _albumRootNum = _albumList.Count/4;
            if (_albumList.Count % 4 != 0)
            {
                SuperDebug.LogError("配置的相册不是4的倍数！ 当前个数：" + _albumList.Count);
                return;
            }

            for (int i = 0; i < _pointRootList.Count; i++)
            {
                if(i< _albumRootNum)
                {
                    _pointRootList[i].SetActive(true);
                }
                else
                {
                    _pointRootList[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// 设置点的状态
        /// </summary>
        /// <param name="num"></param>
        private void SetPointStatus(int num)
        {
            for (int i = 0; i < _openPointList.Count; i++)
            {
                // Only the dot at the current page index is lit.
                if (i == num)
                {
                    _openPointList[i].SetActive(true);
                }
                else
                {
                    _openPointList[i].SetActive(false);
                }
            }
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitAlbumView()
        {
            for (int i = 0; i < _itemList.Count; i++)
            {
                // Page 1, slot 2 reads album 2 + 4*1 = 6. Album data is indexed by that same
                // position, so _albumData.data must line up with the static list; albums of type 0
                // get null data.
                int tempNum = i + 4 * _curSelectIndex;
                if (_albumList[tempNum].album_type != 0)
                {
                    _itemList[i].SetData(_albumList[tempNum], i, _albumData.data[tempNum]);
                }
                else
                {
                    _itemList[i].SetData(_albumList[tempNum], i, null);
                }
            }
            // The arrows hide at the first and last page, matching the bounds checks in the click
            // and drag handlers.
            if (_curSelectIndex<= 0)
            {
                _leftArrow.SetActive(false);
            }
            else
            {
                _leftArrow.SetActive(true);
            }
            if (_curSelectIndex >= _albumRootNum-1)
            {
                _rightArrow.SetActive(false);
            }
            else
            {
                _rightArrow.SetActive(true);
            }
        }

        /// <summary>
        /// 移动相册
        /// </summary>
        /// <param name="action"></param>
        /// <param name="isRight"></param>
        private void MoveRoot(Action action,bool isRight)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            SuperGraphicRaycast.SetIsOpen(false, "UIAlbumMainView->MoveRoot");
            // Flipping right slides the current page out to the left and brings the next one in
            // from the right; flipping left mirrors this. Each leg takes 0.15 s, and graphic
            // raycasting stays off across both, so clicks cannot land mid-flip.
            Vector2 pos = isRight==true? _leftPos : _rightPos;
            Vector2 next2Vector = isRight == false ? _leftPos : _rightPos;

            SuperTween.Instance.To(_centerPos, pos, 0.15f, (Vector2 v) =>
            {
                _albumRoot.anchoredPosition = v;
            }, () =>
            {
                // The page swap runs while the panel sits at the side position, between the two
                // tweens.
                action();
                SuperTween.Instance.To(next2Vector, _centerPos, 0.15f, (Vector2 v) =>
                {                  
                    _albumRoot.anchoredPosition = v;
                }, () =>
                {
                    SuperGraphicRaycast.SetIsOpen(true, "UIAlbumMainView->MoveRoot");
                });
            });
        }

        private void AlbumLeftDrag(SimpleEvent se)
        {
            // Drag events are bounds-checked here, as are the arrow button handlers.
            if (_curSelectIndex<=0)
            {
                return;
            }
            // OnLeftBtnClick checks the bound again and starts the same animated flip as the
            // arrow.
            OnLeftBtnClick(this.gameObject);
        }

        private void AlbumRightDrag(SimpleEvent se)
        {
            if (_curSelectIndex >= _albumRootNum-1)
            {
                return;
            }
            OnRightBtnClick(this.gameObject);
        }

        /// <summary>
        /// 更新升级数据
        /// </summary>
        private void UpdateBreakData(SimpleEvent se)
        {
            // This acts only while the view's State is 1.
            if (ModuleVoAssemble.albumMainView.State == 1)
            {
                AlbumManager.Instance.CountAlbumBreakRedDot();
                InitAlbumView();
            }
        }

        private void OnLeftBtnClick(GameObject go)
        {
            if (_curSelectIndex <= 0)
            {
                return;
            }
            Action action = () =>
            {
                // The index changes inside the callback, so it moves only once the outgoing tween
                // ends, and SetPointNum reruns on every flip.
                _curSelectIndex--;
                SetPointNum();
                SetPointStatus(_curSelectIndex);
                InitAlbumView();
            };
            MoveRoot(action, false);          
        }

        private void OnRightBtnClick(GameObject go)
        {
            if (_curSelectIndex >= _albumRootNum - 1)
            {
                return;
            }
            Action action = () =>
            {
                _curSelectIndex++;
                SetPointNum();
                SetPointStatus(_curSelectIndex);
                InitAlbumView();
            };
            MoveRoot(action, true);
        }

        private void OnTeachBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIRuleModel model = new UIRuleModel();
            model.ruleStr = TextCsv.Load("rule_album_introduction");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
        }
    }
}
