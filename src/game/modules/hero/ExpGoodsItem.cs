/*
 * Controls one experience-item tile on the hero screen. Pressing the tile snapshots the hero's exp
 * and the level's exp_all, consumes one item at once, and then consumes more on each OnNumChange
 * event from the attached ExpGetNumWithTime component. Each consumption moves items from the local
 * owned count _goodsTotalNum into the pending count _goodsNum and asks the hero view to preview
 * the gained exp. Releasing sends the whole pending count in one ReqUseExpItem, and the reply
 * makes the view resync. With none owned, a press marks the tile so the click that follows opens
 * the shop purchase popup. Init must be called before any press.
 */
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.info.data;
using game.common.ui;
using game.common.ui.events;
using MsgPb;
using System;
using UnityEngine;
using UnityEngine.UI;
using game.common;

namespace game.modules.hero
{
    public class ExpGoodsItem : MonoBehaviour
    {
        private HeroMsgView _view;
        GameObject Image_grad_exp_add;
        Text Text_grad_exp_num;
        GameObject Image_grad_shade;
        Text Text_grad_exp_explain;
        GameObject Image_grad_exp;
        GameObject Image_grad_exp_bg2;
        private GameObject eff_ui_Panel_grad_exp_jingyan;

        /// <summary>
        /// Owned count shown on the tile. It is lowered locally as items are consumed during a
        /// press and reloaded from the bag only by Init.
        /// </summary>
        private int _goodsTotalNum = 0;
        /// <summary>
        /// Items consumed locally but not yet sent to the server. They are sent, and this count
        /// reset to 0, on release.
        /// </summary>
        private int _goodsNum = 0;

        private readonly Vector3 _scaleVet = new Vector3(1.2f, 1.2f, 1.2f);
        private ItemObj _itemObj;
        private ExpGetNumWithTime mExpGetNumWithTime;

        /// <summary>
        /// Set by a press with no items owned, so the click that follows opens the buy popup. A
        /// press with items clears it.
        /// </summary>
        private bool canWrapView = false;
        /// <summary>
        /// Set once the pending items reach the snapshot exp_all. It blocks further consumption
        /// until a server reply clears it.
        /// </summary>
        private bool isExpFull = false;

        /// <summary>
        /// Snapshot of the level's exp_all and the hero's exp, taken on press. All checks during
        /// the hold compare against these values, not live ones.
        /// </summary>
        private long all;
        private long curExp;

        public int GoodsTotalNum
        {
            get { return _goodsTotalNum; }
        }
        public ItemObj ItemObj
        {
            get { return _itemObj; }
        }

        void Awake()
        {
            Image_grad_exp_bg2 = PublicTools.FindChild(gameObject, "Image_grad_exp_bg2");
            Image_grad_exp = PublicTools.FindChild(gameObject, "Image_grad_exp");

            Image_grad_exp_add = PublicTools.FindChild(gameObject, "Image_grad_exp_add");
            Text_grad_exp_num = PublicTools.FindChild(gameObject, "Text_grad_exp_num").GetComponent<Text>();
            Image_grad_shade = PublicTools.FindChild(gameObject, "Image_grad_shade");

            eff_ui_Panel_grad_exp_jingyan = PublicTools.FindChild(gameObject, "eff_ui_Panel_grad_exp_jingyan");
            eff_ui_Panel_grad_exp_jingyan.SetActive(false);

            Text_grad_exp_explain = PublicTools.FindChild(gameObject, "Text_grad_exp_explain").GetComponent<Text>();

            // Click, down and up all go to the same tile. Down runs before click, which is how the
            // press handler sets canWrapView for MouseClickHandler.
            UIEventListener.Get(gameObject).onClick = MouseClickHandler;
            UIEventListener.Get(gameObject).onDown = OnBtnAddPressedCallback;
            UIEventListener.Get(gameObject).onUp = OnBtnAddUpCallback;
            // The counter component is added at runtime, and each OnNumChange value is passed
            // straight to UseGoodsNum as a count to consume.
            mExpGetNumWithTime = gameObject.AddComponent<ExpGetNumWithTime>();
            mExpGetNumWithTime.OnNumChange += UseGoodsNum;
        }

        private void MouseClickHandler(GameObject obj)
        {
            // The item's position in HeroCommon.ExpTid selects both the shop group passed to
            // OpenBuyPopup and the level requirement from shop config 8. The requirement is
            // checked only when the condition array is long enough for that index.
            if (_goodsTotalNum == 0 && canWrapView)
            {
                int index = Array.IndexOf(HeroCommon.ExpTid, _itemObj.ID);
                ShopConfigObj model = StaticData.GetData<ShopConfigObj>(8);
                if (model.group_shop_condition.Length > index && UserManager.Instance.UserInfo.level < model.group_shop_condition[index])
                {
                    AlertPup.Instance().AlertOfTextID("Tips_shop_openlevel1", model.group_shop_condition[index]);
                }
                else
                {
                    _view.OpenBuyPopup(8, index);
                }
            }
        }

        private void MCommonGetNumWithTimeOnOnNumChange(int currentNum)
        {

            if (currentNum > _goodsNum)
            {
                UseGoodsNum(currentNum - _goodsNum);
            }
        }

        private void OnBtnAddPressedCallback(GameObject obj)
        {
           
            if (_goodsTotalNum > 0)
            {
                // exp_all comes from the HeroLevelExpObj whose id GetLevelId returns for the
                // player's level.
                all = StaticData.GetData<HeroLevelExpObj>(_view.SelectHeroData.GetLevelId(UserManager.Instance.UserInfo.level)).exp_all;

                curExp = _view.SelectHeroData.heroInfoAll.hero.exp;

                canWrapView = false;
                mExpGetNumWithTime.StartAccumulate = true;
                // Consumes one item immediately on press, before any accumulation event.
                UseGoodsNum(1);
            }
            else
            {
                canWrapView = true;
            }
        }

        private void OnBtnAddUpCallback(GameObject obj)
        {
            mExpGetNumWithTime.StartAccumulate = false;
            gameObject.transform.localScale = Vector3.one;
            eff_ui_Panel_grad_exp_jingyan.SetActive(false);
           
            // Only a nonzero pending count is sent. It is reset right after the call, so a later
            // release or the max-level path cannot send it twice.
            if (_goodsNum > 0)
            {
              ReqUseExpItem req = new ReqUseExpItem();
              req.heroid = _view.SelectHeroData.heroInfoAll.hero.typeID;
              req.itemid = _itemObj.ID;
              req.num = _goodsNum; 

              // During the guide step checked here, the guide save record is attached to the
              // request.
              if (Guide.isStart && Guide.Instance.nowIndex == 10023)
              {
                  req.guide_node = UserManager.Instance.GetGuideSaveRecord(null);
              }
              jalvonia.game.common.network.DOAService.Instance.CallRemote<MsgPb.ReqUseExpItem>(game.common.Command.REQ_HERO_CONSUME_EXP, req, game.common.Command.RET_USEITEM, RqupUseExpRet);
              _goodsNum = 0;
            }
        }

        /// <summary>
        /// Loads the item template and its owned count from the bag. Pass isNeedRefreshUI as false
        /// to update the count without redrawing.
        /// </summary>
        public void Init(HeroMsgView view, int tid, bool isNeedRefreshUI = true)
        {
            _itemObj = StaticData.GetData<ItemObj>(tid);
            _view = view;
            var data = BagManager.Instance.GetItemDataByTid(_itemObj.ID);
            _goodsTotalNum = data.num;
            if (isNeedRefreshUI)
            {
                RefreshUi();
            }
        }

        public void RefreshUi()
        {
            var data = BagManager.Instance.GetItemDataByTid(_itemObj.ID);
            TextureUtil.SetImageWithPng(Image_grad_exp, data.Icon, GameUIPath.GoodsIcon);
            TextureUtil.SetImageWithPng(Image_grad_exp_bg2, "equip_icon_frame" + data.itemObj.item_frame, GameUIPath.Common);
            // With items, the count and shade show and the add marker hides. With none, the add
            // marker shows, which matches the click-to-buy path.
            if (_goodsTotalNum > 0)
            {
                Text_grad_exp_num.gameObject.SetActive(true);
                Image_grad_shade.SetActive(true);
                Image_grad_exp_add.SetActive(false);
                Text_grad_exp_num.text = _goodsTotalNum + "";
            }
            else
            {
                Text_grad_exp_num.gameObject.SetActive(false);
                Image_grad_shade.SetActive(false);
                Image_grad_exp_add.SetActive(true);
            }
        }

        private void RqupUseExpRet(byte[] obj)
        {
            // Both outcomes clear the full flag and the pending count and ask the view to resync
            // through SynDataView(1). Success also reattaches the release handler.
            isExpFull = false;
            _goodsNum = 0;
            RetUseItem ret = ProtobufHelper.DeSerialize<RetUseItem>(obj);
            if (ret.retcode == 0)
            {
                UIEventListener.Get(gameObject).onUp = OnBtnAddUpCallback;
                _view.SynDataView(1);
            }
            else
            {
                _view.SynDataView(1);
            }

        }

        /// <summary>
        /// 经验道具使用
        /// </summary>
        private void UseGoodsNum(int num)
        {

            // Checks run in order. A hero at max ends the press as a release would, which sends
            // any pending items. The full flag or an empty count only stops the visuals. A hero at
            // the player's level whose snapshot exp plus one item exceeds exp_all is refused with
            // an alert.
            if (_view.IsMax())
            {
                OnBtnAddUpCallback(null); 
                AlertPup.Instance().AlertOfTextID("Tips_hero_levelup_max1");
                return;
            }

            if (isExpFull || _goodsTotalNum <= 0)
            {
                mExpGetNumWithTime.StartAccumulate = false;
                gameObject.transform.localScale = Vector3.one;
                eff_ui_Panel_grad_exp_jingyan.SetActive(false);
                return;
            }

            if (UserManager.Instance.UserInfo.level == _view.SelectHeroData.heroInfoAll.hero.level && curExp + _itemObj.use_result > all)
            {
                mExpGetNumWithTime.StartAccumulate = false;
                gameObject.transform.localScale = Vector3.one;
                eff_ui_Panel_grad_exp_jingyan.SetActive(false);
                AlertPup.Instance().AlertOfTextID("Tips_hero_levelup_max1");
                return;
            }

            // Past the checks, the tile grows to 1.2 scale, the effect and sound play, and the
            // view's UseExpGoods is called before the count is taken.
            gameObject.transform.localScale = _scaleVet;
            eff_ui_Panel_grad_exp_jingyan.SetActive(true);

            SoundPlay.Instance.PlayEffectByID(108);
            _view.UseExpGoods();

            // A request larger than what is left is cut down to the remaining count.
            if (_goodsTotalNum <= num)
            {
                num = _goodsTotalNum;
            }

            _goodsTotalNum = _goodsTotalNum - num;
            _goodsNum += num;

            // Pending exp is the pending count times use_result, and reaching exp_all sets
            // isExpFull. For example, with use_result 500, snapshot exp 1000 and exp_all 3000, a
            // fourth pending item gives 2000 + 1000 = 3000, so the flag is set and the next call
            // returns early.
            long offset = _goodsNum * _itemObj.use_result;
            if ((offset + curExp) >= all)
            {
                isExpFull = true;
                for (int i = 0; i < num; i++)
                {
                    offset -= _itemObj.use_result;
                    if ((offset + curExp) < all)
                    {
                        _goodsNum -= i;
                        _goodsTotalNum += i;
                        num = num - i;
                        break;
                    }
                }
                SuperDebug.LogWarning("log：经验满了,使用了" + _goodsNum + "个，剩余" + _goodsTotalNum);
            }
            // The view receives only the exp of the items counted in this call, so repeated calls
            // add up to the pending total.
            int exp = num * _itemObj.use_result;
            _view.ChangeExp(exp);
            RefreshUi();
        }

    }

}
