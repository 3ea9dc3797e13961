/*
 * List cell that shows one lottery option. SetData copies a SingleCardData into the cell, loads
 * the option's icon and sets the frame effect's starting state. Every cell listens for the
 * lottery-complete event, so that when a column stops, its effect lights only in the cell that
 * carries that column's controller and a win flag.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;

using System;
using UnityEngine;
using UnityEngine.UI;


namespace game.modules.guild.guildLottery
{
  public class WidgetSingleCard : SuperListCell
  {
    [UIChild("Image_herohead")]
    private Image m_imgIcon;

    [UIChild("eff_frame")]
    private GameObject m_effect;

    private int m_index;
    private WidgetOneListCards m_fsm;
    private bool m_needEffect;

    public int Index
    {
      get
      {
        return m_index;
      }
      set
      {
        m_index = value;
        // The icon loads asynchronously, and the image is resized to its native size once loaded.
        SocietyLotteryOptionObj optionObj = StaticData.GetData<SocietyLotteryOptionObj>(value);
        TextureUtil.SetImageWithPng(m_imgIcon.gameObject, optionObj.lottery_icon, GameUIPath.GoodsIcon, delegate ()
        {
          m_imgIcon.SetNativeSize();
        });
      }
    }

    public override bool SetData(object _data)
    {  
      // Expects a SingleCardData.
      SingleCardData optionData = _data as SingleCardData;
      m_effect.SetActive(optionData.initEffectOpen);
      Index = optionData.Index;
      m_needEffect = optionData.NeedEffect;
      m_fsm = optionData.FSM;
      return base.SetData(_data);
    }


    private void OnLotteryComplete(SimpleEvent obj)
    {
      WidgetOneListCards fsm = obj.data[0] as WidgetOneListCards;
      // Only the first card of a spin has FSM set, so other cells compare a null controller and
      // switch their effect off.
      m_effect.SetActive(fsm == m_fsm && m_needEffect);
    }

    private void Awake()
    {
      this.InitAllChildren();
      // The handler is removed again in OnDestroy.
      EventBus.Instance.Add("IS_GUILD_LOTTERY_COMPLETE", OnLotteryComplete);
    }

    private void OnDestroy()
    {
      EventBus.Instance.Remove("IS_GUILD_LOTTERY_COMPLETE", OnLotteryComplete);
    }
  }

  /// <summary>
  /// Data for one card: the option shown, whether it lights on completion, whether its effect
  /// starts on, and the column it belongs to.
  /// </summary>
  public class SingleCardData
  {
    public int Index { get; set; }
    public bool NeedEffect { get; set; }

    public bool initEffectOpen { get; set; }

    /// <summary>
    /// Set only on the first card of a spin.
    /// </summary>
    public WidgetOneListCards FSM { get; set; }
  }
}
