/*
 * Drives a dialog that converts a chosen count of the bag item with template id 2050000 into
 * fragments of the selected hero. Open stores the hero view and data and calls Refresh, which
 * rereads both bag items, sets icons and recomputes MaxNum. RefreshNum then redraws the count
 * texts, slider and confirm button from _curNum. The min, max and hold-to-repeat add and subtract
 * buttons keep _curNum within 0..MaxNum, and confirm sends a use-item request whose success clears
 * the count and reloads everything. Open must run before any handler fires, because the handlers
 * read _heroData and _heroView.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.publicTools;
using game.common.ui.events;
using game.common.info.data;
using game.data;
using jalvonia.game.common.manager;

namespace game.modules.hero
{
    public class ExchangeDebrisView : MonoBehaviour
    {
        GameObject Image_wnsp_icon;
        GameObject Image_wnsp_icon_bg;
        Text Text_wnsp_num1;

        GameObject Image_hero_icon;
        GameObject Image_hero_icon_bg;
        Text Text_goods_num1;

        Slider Panel_starlevel_gauge_debris;
        Text Text_starlevel_debris_num1;
        GameObject Button_starlevel_min;
        GameObject Button_starlevel_subtract;
        Text Text_starlevel_debris_num2;
        GameObject Button_starlevel_add;
        GameObject Button_starlevel_max;
        GameObject Button_starlevel_close;
        GameObject Button_starlevel_zh;
        Button BtnZH;

        /// <summary>
        /// Upper bound for _curNum. It starts at 100. Refresh replaces it with the common config
        /// limit when that config exists, then clamps it to the owned count of item 2050000. If the
        /// config is missing, it keeps the value left by the previous Refresh.
        /// </summary>
        public int MaxNum = 100;
        HeroView _heroView;
        HeroData _heroData;
        ItemData wnData;
        ItemData itemData;

        private GameObject eff_suipian;

        /// <summary>
        /// Looks up every child by a fixed name and wires its handlers once, so a child renamed in
        /// the prefab must also be renamed here.
        /// </summary>
        void Awake()
        {
            Image_wnsp_icon = PublicTools.FindChild(this.gameObject, "Image_wnsp_icon");
            Image_wnsp_icon_bg = PublicTools.FindChild(this.gameObject, "Image_wnsp_icon_bg");
            // The background image is made a raycast target so it can receive the click below,
            // which opens the resource jump view.
            Image_wnsp_icon_bg.GetComponent<Image>().raycastTarget = true;
            UIEventListener.Get(Image_wnsp_icon_bg).onClick = (go) =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                //跳转
                ItemData item = BagManager.Instance.GetItemDataByTid(_heroData.heroObj.fragment_id);
                //已拥有数量
                int haveNum = item.num;
                //需要数量
                HeroStarObj starObj = StaticData.GetData<HeroStarObj>(_heroData.GetStarId());
               
                // Shortfall for the next star: addstar_fragment minus the owned fragments, or 0 at
                // max star. The next line clamps a surplus to 0. For example, 50 needed with 30
                // owned gives 20, while 60 owned gives -10 and then 0.
                int needNum = !starObj.star_max ? starObj.addstar_fragment - haveNum : 0;
                needNum = Mathf.Max(0, needNum);
                ItemData pt = BagManager.Instance.GetItemDataByTid(2050000);
                // The jump view receives the id and count of item 2050000 together with the
                // shortfall and the hero id.
                UIResourceJumpManager.Instance.OpenResourceJumpView(pt.itemid, pt.num, needNum, _heroData.ID);
            };
            eff_suipian = PublicTools.FindChild(this.gameObject, "eff_suipian_02");

            Text_wnsp_num1 = PublicTools.FindChild(this.gameObject, "Text_wnsp_num1").GetComponent<Text>();

            Image_hero_icon = PublicTools.FindChild(this.gameObject, "Image_hero_icon");
            Image_hero_icon_bg = PublicTools.FindChild(this.gameObject, "Image_hero_icon_bg");

            Text_goods_num1 = PublicTools.FindChild(this.gameObject, "Text_goods_num1").GetComponent<Text>();
            Panel_starlevel_gauge_debris = PublicTools.FindChild(this.gameObject, "Panel_starlevel_gauge_debris").GetComponent<Slider>();
            Text_starlevel_debris_num1 = PublicTools.FindChild(this.gameObject, "Text_starlevel_debris_num1").GetComponent<Text>();
            Text_starlevel_debris_num2 = PublicTools.FindChild(this.gameObject, "Text_starlevel_debris_num2").GetComponent<Text>();

            Button_starlevel_min = PublicTools.FindChild(this.gameObject, "Button_starlevel_min");
            // Min asks for a count of 1 through the same clamp that max uses, so it becomes 0 when
            // MaxNum is 0.
            UIEventListener.Get(Button_starlevel_min).onClick = (go) =>
            {
                OnChangeButtonClicked(1);
            };
            Button_starlevel_max = PublicTools.FindChild(this.gameObject, "Button_starlevel_max");
            UIEventListener.Get(Button_starlevel_max).onClick = (go) =>
            {
                OnChangeButtonClicked(MaxNum);
            };
            Button_starlevel_subtract = PublicTools.FindChild(this.gameObject, "Button_starlevel_subtract");
            // Holding subtract or add starts a self-restarting coroutine chain at delta 0.
            // Releasing calls StopAllCoroutines, which ends the chain because every step is a
            // coroutine started on this component.
            UIEventListener.Get(Button_starlevel_subtract).onDown = (go) =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                StartCoroutine(RefreshCoroutine(0, -1));
            };
            UIEventListener.Get(Button_starlevel_subtract).onUp = (go) =>
            {
                StopAllCoroutines();
            };
            Button_starlevel_add = PublicTools.FindChild(this.gameObject, "Button_starlevel_add");
            UIEventListener.Get(Button_starlevel_add).onDown = (go) =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                StartCoroutine(RefreshCoroutine(0, 1));
            };
            UIEventListener.Get(Button_starlevel_add).onUp = (go) =>
            {
                StopAllCoroutines();
            };
            Button_starlevel_close = PublicTools.FindChild(this.gameObject, "Button_starlevel_close");
            UIEventListener.Get(Button_starlevel_close).onClick = CloseHandler;
            Button_starlevel_zh = PublicTools.FindChild(this.gameObject, "Button_starlevel_zh");
            UIEventListener.Get(Button_starlevel_zh).onClick = ConfrimHandler;
            BtnZH = Button_starlevel_zh.GetComponent<Button>();
        }

        /// <summary>
        /// Hides the success effect each time the dialog becomes active, so it does not carry over
        /// from an earlier conversion.
        /// </summary>
        void OnEnable()
        {
            eff_suipian.SetActive(false);
        }

        public void Open(HeroView heroView, HeroData heroData)
        {
            _heroView = heroView;
            _heroData = heroData;
            Refresh();
        }

        private void CloseHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            _heroView.HideInfoView();
            eff_suipian.SetActive(false);
        }

        /// <summary>
        /// Does nothing at a count of 0. Otherwise it builds one Iteminfo that names item 2050000
        /// by its uid, uses _curNum as the amount and passes the hero fragment's item ID as its
        /// single parameter, then sends it with use_uid set.
        /// </summary>
        private void ConfrimHandler(GameObject obj)
        {
            if (_curNum > 0)
            {
                ItemData wn = BagManager.Instance.GetItemDataByTid(2050000);
                ItemData item = BagManager.Instance.GetItemDataByTid(_heroData.heroObj.fragment_id);

                MsgPb.ReqUseItem req = new MsgPb.ReqUseItem();
                MsgPb.Iteminfo info = new MsgPb.Iteminfo();
                info.uid = wn.uid;
                info.num = _curNum;
                info.param.Add(item.itemObj.ID);
                req.item_info.Add(info);
                req.use_uid = true;

                // The reply is handled in the callback. The click sound after this call plays as
                // soon as the request is sent, not when the answer arrives.
                jalvonia.game.common.network.DOAService.Instance.CallRemote<MsgPb.ReqUseItem>(game.common.Command.REQ_USEITEM, req, game.common.Command.RET_USEITEM,
                    (bytes) =>
                    {
                        MsgPb.RetUseItem ret = jalvonia.game.common.network.ProtobufHelper.DeSerialize<MsgPb.RetUseItem>(bytes);
                        // On success the hero view is told to refresh, the count is cleared and
                        // Refresh rereads the bag so MaxNum matches the new owned count. The
                        // effect is switched off and then on to restart it.
                        if (ret.retcode == 0)
                        {
                            SoundPlay.Instance.PlayEffectByID(71);
                            _heroView.RefreshAttSubView();
                            _curNum = 0;
                            Refresh();

                            eff_suipian.SetActive(false);
                            eff_suipian.SetActive(true);
                        }
                        else
                        {
                            AlertPup.Instance().AlertOfTextID("Tips_item_wnsp02");
                        }
                    });
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            }
        }

        /// <summary>
        /// Shows the localized tip keyed Tips_item_wnsp01 through the shared alert popup.
        /// </summary>
        public void AlertZhuanHuanChengGong()
        {
            AlertPup.Instance().AlertOfTextID("Tips_item_wnsp01");
        }

        /**
         * 计算下次延时
         * 
         * @param delta
         * @return
         */
        private float NextTime(float delta)
        {
            // Weighted average of 0.2 and 0.01 with weights 1 and delta. The wait is 0.2 seconds
            // at delta 0 and falls toward 0.01 as delta grows.
            float startTime = 0.2f;
            float endTime = 0.01f;
            return (startTime + endTime * delta) / (1 + delta);
        }

        protected int _curNum = 0;
        /**
         * 迭代计算
         * 
         * @param delta
         * @return
         */
        IEnumerator RefreshCoroutine(float delta, int change)
        {
            // Each step adds its own wait to delta, so repeats speed up. The waits are 0.2
            // seconds, then (0.2 + 0.01 * 0.2) / 1.2 ≈ 0.168, then about 0.149 at delta ≈ 0.368.
            float waitTime = NextTime(delta);
            delta = delta + waitTime;
            // The count moves by change and is clamped to 0..MaxNum. Holding past a bound keeps
            // the chain running without changing the value.
            _curNum += change;
            _curNum = Math.Min(Math.Max(_curNum, 0), MaxNum);
            RefreshNum();
            yield return utils.Yielders.WaitForSeconds(waitTime);
            // Starts the next step as a new coroutine instead of looping here, which is why onUp
            // has to stop all coroutines on this component.
            StartCoroutine(RefreshCoroutine(delta, change));
        }

        private void Refresh()
        {
            // Both bag entries are reread on every call so the counts reflect the current bag.
            // Each frame sprite name is built by appending the item's Frame to "equip_icon_frame".
            wnData = BagManager.Instance.GetItemDataByTid(2050000);
            itemData = BagManager.Instance.GetItemDataByTid(_heroData.heroObj.fragment_id);

            TextureUtil.SetImageWithPng(Image_hero_icon, _heroData.fashionData.HeadIcon, GameUIPath.GoodsIcon);
            TextureUtil.SetImageWithPng(Image_hero_icon_bg, "equip_icon_frame" + itemData.Frame, GameUIPath.Common);

            TextureUtil.SetImageWithPng(Image_wnsp_icon, wnData.Icon, GameUIPath.GoodsIcon);
            TextureUtil.SetImageWithPng(Image_wnsp_icon_bg, "equip_icon_frame" + wnData.Frame, GameUIPath.Common);

            CommonObj common = StaticData.GetData<CommonObj>(1);
            if (common != null)
                MaxNum = common.wnsp_limit;

            _curNum = 0;
            // The count is reset, and MaxNum is limited by the owned count of item 2050000, with a
            // missing entry treated as 0. For example, a limit of 100 with 37 owned gives 37.
            MaxNum = Math.Min(wnData != null ? wnData.num : 0, MaxNum);
            Text_goods_num1.text = itemData != null ? itemData.num.ToString() : "0";
            RefreshNum();
        }

        private void RefreshNum()
        {
            Text_starlevel_debris_num2.text = _curNum.ToString();
            // Shows the chosen amount against the owned count. This line reads wnData, so Refresh
            // must have run first.
            Text_wnsp_num1.text = string.Format("{0}/{1}", _curNum, wnData.num);
            // If MaxNum is 0 (no universal fragments), the slider value is set to 0.
            Panel_starlevel_gauge_debris.value = MaxNum > 0 ? (float)_curNum / (float)MaxNum : 0f;
            Text_starlevel_debris_num1.text = string.Format("{0}/{1}", _curNum, MaxNum);
            if (BtnZH != null)
            {
                // Confirm is clickable only with a positive count, matching the check in
                // ConfrimHandler.
                BtnZH.interactable = (_curNum > 0);
            }
        }

        private void OnChangeButtonClicked(int num)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Clamps the requested value into 0..MaxNum before redrawing, so the min and max
            // buttons never leave that range.
            _curNum = Math.Min(Math.Max(num, 0), MaxNum);
            RefreshNum();
        }

    }
}
