/*
 * Base cell for shop lists that can show a green dot when ShopDataManager reports the cell's item
 * as needed, and can play a refresh animation when the goods refresh event is dispatched. SetData
 * reads the item id from a ShopCellBaseData before passing the data on to the SuperListCell base.
 */
using UnityEngine;
using Assets.Scripts.lib.superList;
using UnityEngine.UI;
using game.common;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.info.data;
using Assets.Scripts.lib.eventBus;
using DG.Tweening;

namespace game.modules.Shop
{
  public class ShopCellBase : SuperListCell
  {
    private ShopCellBaseData m_shopCellBaseData;

    [Header("绿点载体（无需则不设置）")]
    [SerializeField]
    public GameObject greenDotCarrier;
    [Header("刷新动画组件（无需则不设置）")]
    [SerializeField]
    public Animator refreshAnimator;

    protected virtual void Awake()
    {
      // Only cells with an animator subscribe to the refresh event; OnDestroy removes the handler
      // either way.
      if (refreshAnimator != null)
      {
        EventBus.Instance.Add(ShopConst.PALY_GOODS_REFRESH_ANIMATION, PlayRefreshAnim);
      }
    }

    protected virtual void OnDestroy()
    {
      EventBus.Instance.Remove(ShopConst.PALY_GOODS_REFRESH_ANIMATION, PlayRefreshAnim);
    }

    private void PlayRefreshAnim(SimpleEvent obj)
    {
      // Inactive or disabled cells skip the trigger.
      if (this.isActiveAndEnabled)
      {
        refreshAnimator.SetTrigger("refresh");
      }
    }

    public override bool SetData(object _data)
    {
      m_shopCellBaseData = _data as ShopCellBaseData;
      if (greenDotCarrier != null)
      {
        // When the item is needed the green guide is opened and the green dot is placed at the top
        // right of the carrier; otherwise the dot is turned off.
        bool _isShow = ShopDataManager.Instance.IsNeedGoods(m_shopCellBaseData.itemId);
        ShopTool.LogShopMessage("是否需要绿点：{0}，当前索引：{1}、道具id：{2}", _isShow, index, m_shopCellBaseData.itemId);        
        if (_isShow)
        {
            ShopTool.OpenGreenGuide();
        }
        RedDotCreater.Instance.SetRedDotState(_isShow, greenDotCarrier, RedPosition.Top_Right, RedDotType.NormalGreen);
      }
      return base.SetData(_data);
    }
  }
  public class ShopCellBaseData
  {
    public int itemId
    {
      get; private set;
    }

    public ShopCellBaseData(int itemId)
    {
      this.itemId = itemId;
    }

  }
}
