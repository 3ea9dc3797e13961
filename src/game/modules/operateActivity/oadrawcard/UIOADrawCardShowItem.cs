/*
 * Plays back the result of a draw as a sequence of pooled item or hero cells revealed one by one
 * by a coroutine, next to a strip of up to four rank rows that refreshes on a countdown. Open
 * clears the player's own rank texts and sets up the skip toggle. It then either rebuilds the
 * reveal through InitView, or, when the model's isRefresh flag is false, only reloads the ranks;
 * InitText then picks the again button and its price. The again button asks OADrawCardManager for
 * a new draw, stores the result in the shared model and reruns InitView and InitText. The third
 * callback of that request clears isRefresh, which makes Close keep the view and the next Open
 * skip the replay. Cells and effects move between pool lists and use lists, and Dispose returns
 * all of them before each rebuild and on close.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts;
using game.common.ui.events;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using game.common.info.data;
using game.common.timer;
using jalvonia.game.common.ui.model;
using DG.Tweening;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.eventBus;
using game.modules.fashion;
using game.modules.hero;
using Assets.Scripts.lib.publicTools;
using System;
using Assets.Scripts.game.common.ui;
using utils;


namespace game.modules.operateactivity.oadrawcard
{
    /// <summary>
    /// Lays out one draw result in either the one-slot or the ten-slot panel and keeps the rank
    /// strip current while open.
    /// </summary>
    public class UIOADrawCardShowItem : jalvonia.game.common.ui.ViewBase
    {
        /// <summary>
        /// Shown only when the result holds more than one item; _1root is its single-item
        /// counterpart.
        /// </summary>
        [UIChildAttribute("Panel_goods_ten")]
        private GameObject _10root;

        [UIChildAttribute("Panel_goods_one")]
        private GameObject _1root;

        [UIChildAttribute("Btn")]
        private GameObject _btnRoot;

        #region tencomp

        /// <summary>
        /// Ten slots; result item i is placed in slot i.
        /// </summary>
        [UIListAttribute("Image_goods", 1, 10, false)]
        private List<CanvasGroup> _drawTenRootList;

        [UIChildAttribute("Image_goods")]
        private CanvasGroup _drwaOneRoot;

        /// <summary>
        /// Each pool list holds inactive instances ready for reuse, and the matching use list holds
        /// those placed during the current reveal; Dispose moves every used instance back.
        /// </summary>
        List<UIHeroHead> _heroHeadPool = new List<UIHeroHead>();

        List<UIItemHead> _itemHeadPool = new List<UIItemHead>();

        List<UIHeroHead> _heroHeadUse = new List<UIHeroHead>();

        List<UIItemHead> _itemHeadUse = new List<UIItemHead>();

        List<GameObject> _specialEffectPoolList = new List<GameObject>();

        List<GameObject> _specialEffectUseList = new List<GameObject>();

        List<GameObject> _showEffectPoolList = new List<GameObject>();

        List<GameObject> _showEffectUseList = new List<GameObject>();

        #endregion

        [UIChildAttribute("btn_qd")]
        private GameObject _confirmBtn;

        [UIChildAttribute("btn_zlyc")]
        private GameObject _againOneBtn;

        [UIChildAttribute("btn_zlsc")]
        private GameObject _againTenBtn;

        [UIChildAttribute("btn_zlyc")]
        private Image _againOneImage;

        [UIChildAttribute("btn_zlsc")]
        private Image _againTenImage;

        [UIChildAttribute("Text_card_diamond_num")]
        private Text _diamondText;

        [UIChildAttribute("Panel_tg")]
        private Toggle _tipToggle;

        [UIChildAttribute("Text_up_myself_ranking_num")]
        private Text _myRank;

        [UIChildAttribute("Text_up_name_myself")]
        private Text _myName;

        [UIChildAttribute("Text_up_diamond_num_myself")]
        private Text _myDiamond;

        [UIChildAttribute("Text_up_jf_num_myself")]
        private Text _myIntegral;

        [UIListAttribute("RankItem", 1, 4, false)]
        private List<UIRankItem> _rankItemList;


        /// <summary>
        /// Rows picked by SetFourPlayerInfo, sorted by rank, that fill _rankItemList in order.
        /// </summary>
        private List<MsgPb.RankCkInfo> showRankInfoList = new List<MsgPb.RankCkInfo>();

        private Animator _anim;

        private CommonObj _commonObj;

        private OADrawCardModel _model;

        /// <summary>
        /// Base delay between cells; ShowResult scales it down as _drawNUm grows.
        /// </summary>
        private const float staticWaitTime = 0.1f;

        /// <summary>
        /// Kept between draws, so it only changes at the draw counts ShowResult checks for.
        /// </summary>
        private float waitTime = 0.1f;

        /// <summary>
        /// While true, Update does not start a rank request: it is set before each request and
        /// cleared only by a successful reply.
        /// </summary>
        private bool _isGetRankInfo;

        /// <summary>
        /// Mirrors the tip toggle; when true, the per-cell animations are skipped and fate views
        /// open right away.
        /// </summary>
        private bool isJumpAnim = false;

        /// <summary>
        /// Seconds left before AutoShowRankInfo requests ranks again; counted down each frame.
        /// </summary>
        private float _curWaitTime = 0f;

        private float _totalWaitTime = 5f;

        /// <summary>
        /// Number of InitView runs since the last full Open, used to speed up the reveal on
        /// repeated draws.
        /// </summary>
        int _drawNUm = 0;

        int _limitNum;

        void Awake()
        {
            // Must run before the listeners are bound, since it fills the attribute-marked fields
            // used below.
            this.InitAllChildren();
            UIEventListener.Get(_confirmBtn).onClick = ClosePanel;
            // Both again buttons share one handler; the model's DrawType decides what is drawn.
            UIEventListener.Get(_againOneBtn).onClick = AgainDrawCard;
            UIEventListener.Get(_againTenBtn).onClick = AgainDrawCard;
            _commonObj = StaticData.GetData<CommonObj>(1);
            // Removed again in OnDestroy so the bus holds no handler of a destroyed view.
            EventBus.Instance.Add("OADrawCardOver", OADrawCardOver);
            _anim = GetComponent<Animator>();
            _tipToggle.onValueChanged.AddListener(OnTipToggle);
        }

        private void OADrawCardOver(SimpleEvent se)
        {
            // Grays both again buttons with a new material each and disables their Button
            // components; nothing in this class turns them back on.
            _againOneImage.material = new Material(Shader.Find("Custom/UI/GrayMask"));
            _againOneImage.material.SetFloat("_ShowGrayState", 1f);
            _againTenImage.material = new Material(Shader.Find("Custom/UI/GrayMask"));
            _againTenImage.material.SetFloat("_ShowGrayState", 1f);
            _againOneBtn.GetComponent<Button>().enabled = false;
            _againTenBtn.GetComponent<Button>().enabled = false;
        }

        private void OnTipToggle(bool value)
        {
            isJumpAnim = value;
        }

        void Start()
        {
        }

        void OnDestroy()
        {
            EventBus.Instance.Remove("OADrawCardOver", OADrawCardOver);
        }

        void Update()
        {
            AutoShowRankInfo();
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            // Blocks the countdown refresh until a SetRank reply restarts it.
            _isGetRankInfo = true;
            _curWaitTime = 0;
            _myName.text = string.Empty;
            _myDiamond.text = string.Empty;
            _myRank.text = string.Empty;
            _myIntegral.text = string.Empty;
            // For a cktype other than 0 or 1 the toggle keeps its previous state.
            if (OADrawCardManager.Instance.retptInfo.cktype == 0)
            {
                _tipToggle.isOn = false;
                _tipToggle.gameObject.SetActive(true);
            }
            else if (OADrawCardManager.Instance.retptInfo.cktype == 1)
            {
                _tipToggle.gameObject.SetActive(false);
            }
            _model = model as OADrawCardModel;
            // isRefresh is false only after JumpToOtherView, so the last result stays on screen
            // and only the ranks reload; setting it back to true lets the next Close dispose
            // normally.
            if (_model.isRefresh)
            {
                _drawNUm = 0;
                InitView();
            }
            else
            {
                _model.isRefresh = true;
                SetRank();
            }
            // Runs in both branches, so the price and button always match the current DrawType.
            InitText();
            base.Open(model);
        }

        /// <summary>
        /// Chooses the price field by cktype and DrawType (0 shows the single-draw button, any
        /// other value the ten-draw button), then colors it orange when the ticket count covers it
        /// and red otherwise; for example, with a price of 100 and 99 tickets the text turns red.
        /// </summary>
        private void InitText()
        {
            if (OADrawCardManager.Instance.retptInfo.cktype == 0)
            {
                if (_model.DrawType == 0)
                {
                    _againOneBtn.SetActive(true);
                    _againTenBtn.SetActive(false);
                    _diamondText.text = _commonObj.one_gem_price.ToString();
                    if (UserManager.Instance.UserInfo.ticket >= _commonObj.one_gem_price)
                    {
                        _diamondText.color = AssemblyCSharp.ColorConst.TextQualityOrange;
                    }
                    else {
                        _diamondText.color = AssemblyCSharp.ColorConst.LackRed;
                    }
                }
                else
                {
                    _againOneBtn.SetActive(false);
                    _againTenBtn.SetActive(true);
                    _diamondText.text = _commonObj.ten_gem_price.ToString();
                    if (UserManager.Instance.UserInfo.ticket >= _commonObj.ten_gem_price)
                    {
                        _diamondText.color = AssemblyCSharp.ColorConst.TextQualityOrange;
                    }
                    else {
                        _diamondText.color = AssemblyCSharp.ColorConst.LackRed;
                    }
                }
            }
            else if (OADrawCardManager.Instance.retptInfo.cktype == 1)
            {
                if (_model.DrawType == 0)
                {
                    _againOneBtn.SetActive(true);
                    _againTenBtn.SetActive(false);
                    _diamondText.text = _commonObj.open_box_price.ToString();
                    if (UserManager.Instance.UserInfo.ticket >= _commonObj.open_box_price)
                    {
                        _diamondText.color = AssemblyCSharp.ColorConst.TextQualityOrange;
                    }
                    else {
                        _diamondText.color = AssemblyCSharp.ColorConst.LackRed;
                    }
                }
                else
                {
                    _againOneBtn.SetActive(false);
                    _againTenBtn.SetActive(true);
                    _diamondText.text = _commonObj.ten_open_box.ToString();
                    if (UserManager.Instance.UserInfo.ticket >= _commonObj.ten_open_box)
                    {
                        _diamondText.color = AssemblyCSharp.ColorConst.TextQualityOrange;
                    }
                    else {
                        _diamondText.color = AssemblyCSharp.ColorConst.LackRed;
                    }
                }
            }
        }

        private void InitView()
        {
            // Ranks are requested again on every redraw, and this also restarts the countdown on
            // success.
            SetRank();
            _drawNUm += 1;
            // Returns the previous cells and effects to their pools before new ones are placed.
            Dispose();
            _anim.SetTrigger("show");
            // A single result uses the one-slot panel; any other count uses the ten-slot panel.
            if (_model.Result.items.Count == 1)
            {
                _10root.SetActive(false);
                _1root.SetActive(true);
            }
            else
            {
                _10root.SetActive(true);
                _1root.SetActive(false);
            }
            StartCoroutineManager.Start(ShowResult());
        }

        IEnumerator ShowResult()
        {
            // Only these counts change the delay, so draws 1–3 wait 0.1 s per cell, 4–10 wait 0.05
            // s, 11–20 wait 0.025 s, and from 21 on 0.0125 s.
            if (_drawNUm == 1)
            {
                waitTime = staticWaitTime * 1;
            }
            else if (_drawNUm == 4)
            {
                waitTime = staticWaitTime * 0.5f;
            }
            else if (_drawNUm == 11)
            {
                waitTime = staticWaitTime * 0.25f;
            }
            else if (_drawNUm == 21)
            {
                waitTime = staticWaitTime * 0.125f;
            }
            // The buttons stay hidden until every cell has been revealed.
            _btnRoot.SetActive(false);
            for (int i = 0; i < _model.Result.items.Count; i++)
            {
                // Each cell waits the current delay before it appears, even when the animations
                // are skipped.
                yield return Yielders.WaitForSeconds(waitTime);
                GameObject cell = null;
                CanvasGroup root;
                // Flag 0 builds an item cell and flag 1 a hero cell.
                if (_model.Result.items[i].flag == 0)
                {
                    UIItemHead uiItemHead = null;
                    // Reuses the first pooled head when one exists; otherwise a new one is made
                    // from the prefab.
                    if (_itemHeadPool.Count > 0)
                    {
                        uiItemHead = _itemHeadPool[0];
                        _itemHeadPool.RemoveAt(0);
                        _itemHeadUse.Add(uiItemHead);
                        uiItemHead.gameObject.SetActive(true);
                    }
                    else
                    {
                        uiItemHead = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true)
                            .AddComponent<UIItemHead>();
                        _itemHeadUse.Add(uiItemHead);
                    }
                    cell = uiItemHead.gameObject;
                    // A multi-item result uses the slot at the same index; a single result uses
                    // the one-slot root.
                    if (_model.Result.items.Count > 1)
                    {
                        root = _drawTenRootList[i];
                        uiItemHead.transform.SetParent(_drawTenRootList[i].transform, false);
                        // Results with a hero id or the is_spec mark get the special effect, and
                        // their slot stays transparent until the cell's animation ends.
                        if (_model.Result.items[i].heroid > 0 || _model.Result.items[i].is_spec)
                        {
                            AddHeroEffect(_drawTenRootList[i].transform);
                            _drawTenRootList[i].alpha = 0;
                        }
                    }
                    else
                    {
                        root = _drwaOneRoot;
                        uiItemHead.transform.SetParent(_drwaOneRoot.transform, false);
                        if (_model.Result.items[i].heroid > 0 || _model.Result.items[i].is_spec)
                        {
                            AddHeroEffect(_drwaOneRoot.transform);
                            _drwaOneRoot.alpha = 0;
                        }
                    }
                    SoundPlay.Instance.PlayEffectByID(113);

                    ItemData data = new ItemData(_model.Result.items[i].itemid, _model.Result.items[i].num);
                    uiItemHead.SetItemInfo(data, _model.Result.items[i].heroid, true, true, true);
                    
                    // When skipping, the cell appears at once without its own animation.
                    if (!isJumpAnim)
                    {
                        yield return StartCoroutineManager.Start(uiItemHead.ItemAnim(waitTime));
                    }
                    // Restores visibility after the special-effect case hid the slot.
                    root.alpha = 1.0f;
                }
                else if (_model.Result.items[i].flag == 1)
                {
                    UIHeroHead uiHeroHead;
                    if (_heroHeadPool.Count > 0)
                    {
                        uiHeroHead = _heroHeadPool[0];
                        _heroHeadUse.Add(uiHeroHead);
                        _heroHeadPool.RemoveAt(0);
                        uiHeroHead.gameObject.SetActive(true);
                    }
                    else
                    {
                        uiHeroHead = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab", null, true)
                            .AddComponent<UIHeroHead>();
                        _heroHeadUse.Add(uiHeroHead);
                    }
                    cell = uiHeroHead.gameObject;
                    if (_model.Result.items.Count > 1)
                    {
                        root = _drawTenRootList[i];
                        uiHeroHead.transform.SetParent(_drawTenRootList[i].transform, false);
                        // For hero cells, the fate view is only tried here when animations are
                        // skipped.
                        if (_model.Result.items[i].heroid > 0)
                        {
                            AddHeroEffect(_drawTenRootList[i].transform);
                            if (isJumpAnim) {
                                TryOpenFateActivateView(_model.Result.items[i].heroid);
                            }
                        }
                        // Unlike item cells, hero slots are always hidden until their animation
                        // finishes.
                        _drawTenRootList[i].alpha = 0;
                    }
                    else
                    {
                        root = _drwaOneRoot;
                        uiHeroHead.transform.SetParent(_drwaOneRoot.transform, false);
                        if (_model.Result.items[i].heroid > 0)
                        {
                            AddHeroEffect(_drwaOneRoot.transform);
                            if (isJumpAnim) {
                                TryOpenFateActivateView(_model.Result.items[i].heroid);
                            }
                        }
                        _drwaOneRoot.alpha = 0;
                    }
                    SoundPlay.Instance.PlayEffectByID(113);
                    // Hero cells show the default fashion of the hero, using the item id as the
                    // hero key.
                    FashionData fashionData = FashionTools.GetHeroDefaultFashionFromConfig(_model.Result.items[i].itemid);

                    uiHeroHead.SetData(fashionData, -1, -1, false);

                    root.alpha = 0;
                    if (!isJumpAnim)
                    {
                        yield return StartCoroutineManager.Start(uiHeroHead.ItemAnim(waitTime));
                    }
                    root.alpha = 1.0f;
                }
                // Each revealed cell gets a show effect parented to the cell itself, so it moves
                // with the cell.
                AddShowItemEffect(cell);
            }
            // Brings the confirm and again buttons back once the loop ends.
            _btnRoot.SetActive(true);
        }

        /// <summary>
        /// Same pool-or-create pattern as the heads; the effect is tracked in the use list so
        /// Dispose can recycle it.
        /// </summary>
        private void AddShowItemEffect(GameObject root)
        {
            GameObject effect = null;
            if (_showEffectPoolList.Count > 0)
            {
                effect = _showEffectPoolList[0];
                _showEffectUseList.Add(effect);
                _showEffectPoolList.RemoveAt(0);
                effect.SetActive(true);
            }
            else
            {
                effect = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ty_gezi_lingqu.prefab", null, true);
                _showEffectUseList.Add(effect);
            }
            effect.transform.SetParent(root.transform, false);
        }

        /// <summary>
        /// Places the special effect under the slot's "EffectRoot" child rather than on the slot
        /// itself.
        /// </summary>
        private void AddHeroEffect(Transform root)
        {
            GameObject rootObj = PublicTools.FindChild(root.gameObject, "EffectRoot");
            GameObject effect = null;
            if (_specialEffectPoolList.Count > 0)
            {
                effect = _specialEffectPoolList[0];
                _specialEffectUseList.Add(effect);
                _specialEffectPoolList.RemoveAt(0);
                effect.SetActive(true);
            }
            else
            {
                effect = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_danka_02.prefab", null, true);
                _specialEffectUseList.Add(effect);
            }
            effect.transform.SetParent(rootObj.transform, false);
        }

        /// <summary>
        /// Passed to OnDrawCard as its third callback; clearing isRefresh makes Close return early
        /// and the next Open show the old result instead of replaying it.
        /// </summary>
        private void JumpToOtherView()
        {
            _model.isRefresh = false;
        }

        private void AgainDrawCard(GameObject go)
        {
            // On reply, the new result replaces the model's result before InitView reads it.
            OADrawCardManager.Instance.OnDrawCard(_model.DrawType, delegate (MsgPb.RetBuyPt data)
            {
                _model.Result = data;
                if (OADrawCardManager.Instance.retptInfo.cktype == 0)
                {
                    // For cktype 0 the toggle disappears once skipping is on, so the choice can't
                    // change mid-series.
                    _tipToggle.gameObject.SetActive(!isJumpAnim);
                }
                else if (OADrawCardManager.Instance.retptInfo.cktype == 1)
                {
                    _tipToggle.gameObject.SetActive(false);
                }
                // InitView runs first so the reveal starts before the price text is refreshed.
                InitView();
                InitText();
            }, JumpToOtherView);
        }

        private void AutoShowRankInfo()
        {
            // Counts the wait down by frame time; a request starts only once it reaches zero and
            // no request is pending.
            if (_curWaitTime > 0)
            {
                _curWaitTime -= Time.deltaTime;
            }
            else
            {
                if (!_isGetRankInfo)
                {
                    // Set before the request so that later frames don't send a second one while
                    // waiting for the reply.
                    _isGetRankInfo = true;
                    SetRank();
                }
            }
        }

        private void SetRank()
        {
            Action<MsgPb.RetRankListCkList> act = delegate (MsgPb.RetRankListCkList data)
            {
                // Only a successful reply clears the pending flag and restarts the countdown;
                // after an error the flag stays true and polling stops until another SetRank
                // succeeds.
                if (data.retcode == 0)
                {
                    _isGetRankInfo = false;
                    UpdateWaitTime();
                    _myName.text = UserManager.Instance.UserInfo.charname;
                    _myDiamond.text = UserManager.Instance.UserInfo.ticket.ToString();
                    // Ranks 1 to 1000 are shown as a number through a text template; zero,
                    // negative or larger ranks show a fixed text instead.
                    if (data.rank_self.rank > 0 && data.rank_self.rank <= 1000)
                    {
                        _myRank.text = TextCsv.Load("dwa_currency_64", "<color=#ffa397>" + data.rank_self.rank + "</color>");
                    }
                    else
                    {
                        _myRank.text = TextCsv.Load("UI_pvp_weishangbang");
                    }
                    _myIntegral.text = data.rank_self.score.ToString();
                    SetFourPlayerInfo(data);
                    SuperDebug.LogWarning("在内部拉了一次排行数据");
                }
                else
                {
                    // Shows the error code after a localized message.
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_72") + data.retcode);
                }
            };
            OADrawCardManager.Instance.GetRankInfo(act);
        }

        private void UpdateWaitTime()
        {
            // Seconds left until the end time, for example 1000 → refresh every 5 s, 4000 → every
            // 30 s, 0 or less → -1.
            int endTime = OADrawCardManager.Instance.retptInfo.time_end - ServerTime.Instance.GetTime();
            if (endTime <= 1800 && endTime > 0)
            {
                _totalWaitTime = 5;
            }
            else if (endTime > 1800)
            {
                _totalWaitTime = 30;
            }
            else
            {
                // A finished period keeps the pending flag set, so AutoShowRankInfo never requests
                // again.
                _totalWaitTime = -1;
                _isGetRankInfo = true;
            }
            SuperDebug.LogWarning("当前刷新时间=" + _totalWaitTime);
            _curWaitTime = _totalWaitTime;
        }

        /// <summary>
        /// 根据数据显示前四名
        /// | 我 | 下个人 | 下下个人 |
        /// | 上个人 | 我 | 下个人 | 下下个人 |
        /// | 上上个人 | 上个人 | 我 | 下个人 |
        /// | 上上个人 | 上个人 | 我 | 下个人 |
        /// </summary>
        /// <param name="data"></param>
        private void SetFourPlayerInfo(MsgPb.RetRankListCkList data)
        {
            // Rebuilt on every reply; when the player's rank is 1 to 30 the rows form a window
            // around the player, otherwise they are the last four list entries.
            showRankInfoList.Clear();
            if (data.rank_self.rank > 0 && data.rank_self.rank <= 30)
            {
                if (data.rank_list.Count >= 4)
                {
                    // The window holds at most four rows, or fewer when the list is shorter.
                    _limitNum = 4;
                }
                else
                {
                    _limitNum = data.rank_list.Count;
                }
                // Stays -1 when the player's id is not in the list; the search below then reaches
                // outward from index -1, which fills from index 0 upward.
                int myIndex = -1;
                int curLimit = 0;
                for (int i = 0; i < data.rank_list.Count; i++)
                {
                    if (data.rank_list[i].user_id.Equals(UserManager.Instance.UserInfo.charid))
                    {
                        myIndex = i;
                        showRankInfoList.Add(data.rank_list[i]);
                        curLimit += 1;
                    }
                }
                // Each pass adds the entries at myIndex - curLimit and myIndex + curLimit, then
                // widens by one. Example with ten entries and the player at index 5: index 4 and 6
                // first, then 3 and 7, giving five rows.
                while (showRankInfoList.Count < _limitNum)
                {
                    SuperDebug.Log("myIndex：" + myIndex + "  myIndex - curLimit  " + (myIndex - curLimit) + "  myIndex + curLimit  " + (myIndex + curLimit));
                    MsgPb.RankCkInfo frontData = GetNextPlayerInfo(myIndex - curLimit, data);
                    MsgPb.RankCkInfo backData = GetNextPlayerInfo(myIndex + curLimit, data);
                    curLimit += 1;
                    if (frontData != null)
                    {
                        showRankInfoList.Add(frontData);
                    }
                    if (backData != null)
                    {
                        showRankInfoList.Add(backData);
                    }
                }
                // Sorting by rank and keeping the first four trims any extra row; in the example
                // above, index 7's row is dropped.
                showRankInfoList.Sort((x, y) => { return x.rank.CompareTo(y.rank); });
                if (showRankInfoList.Count > 4)
                {
                    showRankInfoList.RemoveRange(4, showRankInfoList.Count - 4);
                }
            }
            else
            {
                int count = data.rank_list.Count;
                // Math.Max keeps the start at 0 when fewer than four entries exist.
                for (int i = Math.Max(0, count - 4); i < count; i++)
                {
                    showRankInfoList.Add(data.rank_list[i]);
                }
            }
            // Rows without data are hidden so stale entries don't show.
            for (int i = 0; i < _rankItemList.Count; i++)
            {
                if (i < showRankInfoList.Count)
                {
                    _rankItemList[i].gameObject.SetActive(true);
                    _rankItemList[i].SetData(showRankInfoList[i]);
                }
                else
                {
                    _rankItemList[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Returns the entry at the index, or null when the index is outside the list, so the
        /// window search can step past either end.
        /// </summary>
        private MsgPb.RankCkInfo GetNextPlayerInfo(int playerIndex, MsgPb.RetRankListCkList data)
        {
            if (playerIndex < 0)
            {
                return null;
            }
            if (playerIndex >= data.rank_list.Count)
            {
                return null;
            }
            return data.rank_list[playerIndex];
        }

        public void TryOpenFateActivateView(int heroId)
        {
            // Dispatched on every call; the fate view itself opens only when HaveActivateFate is
            // true.
            EventBus.Instance.Dispatch("FightPowerChange");
            if (HeroFateDataManager.Instance.HaveActivateFate(heroId))
            {
                // The view opens after a 0.5 s delay rather than at once.
                SuperTween.Instance.DelayCall(0.5f, delegate()
                {
                    HeroFateActivateViewModel fateActivateViewModel = new HeroFateActivateViewModel();
                    fateActivateViewModel.targetHeroId = heroId;
                    fateActivateViewModel.closeCallback = delegate ()
                    {

                    };
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.NewFateActivateView, fateActivateViewModel);
                });
                
            }
        }

        public void ClosePanel(GameObject go)
        {
            // Closes through the manager rather than calling Close directly.
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            OADrawCardManager.Instance.OpenOADrawCardView(false);
        }

        public override void Close()
        {
            // After JumpToOtherView the view keeps its cells and skips the base close; Open then
            // resets isRefresh.
            if (!_model.isRefresh)
            {
                return;
            }
            Dispose();
            base.Close();
        }

        private void Dispose()
        {
            // Hides the "Text_goods" child in all ten slots and in the single slot before cells
            // are recycled.
            for (int i = 0; i < _drawTenRootList.Count; i++)
            {
                GameObject textGO = PublicTools.FindChild(_drawTenRootList[i].gameObject, "Text_goods");
                textGO.SetActive(false);
            }
            GameObject textGO2 = PublicTools.FindChild(_drwaOneRoot.gameObject, "Text_goods");
            textGO2.SetActive(false);
            // Every used head is deactivated and appended to its pool; the use lists are emptied
            // afterwards so that ShowResult starts from an empty list.
            for (int i = 0; i < _itemHeadUse.Count; i++)
            {
                _itemHeadPool.Add(_itemHeadUse[i]);
                _itemHeadUse[i].gameObject.SetActive(false);
            }
            _itemHeadUse.Clear();
            for (int i = 0; i < _specialEffectUseList.Count; i++)
            {
                _specialEffectPoolList.Add(_specialEffectUseList[i]);
                _specialEffectUseList[i].gameObject.SetActive(false);
            }
            _specialEffectUseList.Clear();
            for (int i = 0; i < _showEffectUseList.Count; i++)
            {
                _showEffectPoolList.Add(_showEffectUseList[i]);
                _showEffectUseList[i].gameObject.SetActive(false);
            }
            _showEffectUseList.Clear();
            for (int i = 0; i < _heroHeadUse.Count; i++)
            {
                _heroHeadPool.Add(_heroHeadUse[i]);
                _heroHeadUse[i].gameObject.SetActive(false);
            }
            // Resets HeroPaneIsOpen on every pooled head, including those pooled by earlier calls.
            for (int i = 0; i < _heroHeadPool.Count; i++)
            {
                _heroHeadPool[i].HeroPaneIsOpen = false;
            }
            for (int i = 0; i < _itemHeadPool.Count; i++)
            {
                _itemHeadPool[i].HeroPaneIsOpen = false;
            }
            // Cleared after the reset loop; that loop reads the pool, not the use list.
            _heroHeadUse.Clear();
        }
    }
}
