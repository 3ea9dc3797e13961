/*
 * Refresh confirmation prompt. Open shows the refresh currency icon and the price of the next
 * refresh, taken from the rule's refresh_cost table. The refresh button runs the model's callback
 * and then closes the prompt; the close button and the backdrop just close it.
 */
using System;
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui;
using game.common.ui.events;
using UnityEngine.UI;
using jalvonia.game.common.manager;

namespace game.modules.Shop
{
    public class ShopRefreshView : ViewBase
    {
        private ShopRefreshModel _shopRefreshModel;

        [UIChildAttribute("Image_click_empty")]
        private GameObject _clickEmptyClose;
        
        [UIChildAttribute("Image_refresh_currency_icon")]
        private GameObject _currencyIcon;

        [UIChildAttribute("Text_refresh_currency_num")]
        private Text _currencyNum;

        [UIChildAttribute("Image_refresh_close")]
        private GameObject _closeBtn;

        [UIChildAttribute("Image_refresh_authorization")]
        private GameObject _refreshBtn;

        /// <summary>
        /// Scratch array holding the entry currently being parsed in Open.
        /// </summary>
        private string[] refreshPrice;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(_refreshBtn).onClick = RefreshShop;
            UIEventListener.Get(_closeBtn).onClick = OnClickClose;
            UIEventListener.Get(_clickEmptyClose).onClick = OnClickClose;
            
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            _shopRefreshModel = model as ShopRefreshModel;
            ShopTool.SetIconByCurrencyType(_currencyIcon, (CurrencyType)_shopRefreshModel.shopBasicRuleObj.refresh_currency);

            // 设置消费值
            _currencyNum.text = string.Empty;
            // Each refresh_cost entry has the form times%price, and the entry whose times equals
            // alreadyRefreshTimes + 1 sets the price. For example, with 2 refreshes done and
            // entries 1%10, 2%20 and 3%40, the text becomes 40. All entries are scanned, so a
            // later match overwrites an earlier one. int.Parse throws if the part before % is not
            // an integer.
            for (int i = 0; i < _shopRefreshModel.shopBasicRuleObj.refresh_cost.Length; i++)
            {
                refreshPrice = _shopRefreshModel.shopBasicRuleObj.refresh_cost[i].Split('%');
                if (int.Parse(refreshPrice[0]) == _shopRefreshModel.alreadyRefreshTimes + 1)
                {
                    // If no entry matches, the number is left empty.
                    _currencyNum.text = refreshPrice[1];
                }
            }
        }

        private void RefreshShop(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)SoundType.OpenWindow);
            //刷新
            if (_shopRefreshModel.refreshCallback != null)

            {
                _shopRefreshModel.refreshCallback();
            }

            // The prompt closes whether or not a callback was set.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.shopRefreshAuthorization);
        }

        void OnClickClose(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID((int)SoundType.CloseDefault);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.shopRefreshAuthorization);
        }
    }
}
