/*
 * Gold-box counterpart of ExpRoleController. It tracks the HP fraction to pay debris items per 5%
 * lost and to trigger damage-stage animations, with no wreck effects or hit reactions. In a
 * DailyGold battle, each hit also reports gold proportional to the damage through
 * UPDATE_ISLAND_GOLD_NUM.
 */
using Assets.Scripts.lib.eventBus;
using game.common;
using game.data;
using UnityEngine;

namespace game.modules.battle
{
  public class GoldRoleController : MonoBehaviour
  {

    private float _preHpRate = 1; //初始部件还是好的
    
    private 		int curModelIndex = -1;
    
    private float _nowRate;
    private ModelActiveObj _modelActiveObj;
    private Animator _modelAnimator;
    public void Init(ModelActiveObj modelActiveObj, Animator modelAnimator)
    {
      _preHpRate = 1;
      curModelIndex = -1;
      _modelActiveObj = modelActiveObj;
      _modelAnimator = modelAnimator;
    }
    public void ModelAnimator(BaseRoleData DataRole, float curHp, float maxHp, int placeIndex, float damage)
    {
      _nowRate = curHp / maxHp;

      // Whole 5% steps since the last payout; a partial step is discarded when the baseline moves.
      int num = (int) ((_preHpRate - _nowRate) / 0.05f);
			if ( curHp.Equals(0f) )
			{
				_preHpRate = 1f;
			}
      else if (num > 0)
      {
        _preHpRate = _nowRate;
        DailyActivityManager.Instance.ShowDailyDebrisItem(num, placeIndex);
      }
      
      // Picks the highest threshold index whose percentage is still at or above the current rate,
      // and triggers it only when it differs from the last one.
      for (int i = _modelActiveObj.hp_line.Length -1 ; i >= 0; i--)
      {
        if (_modelActiveObj.hp_line[i]/ 100f >= _nowRate)
        {
          if (curModelIndex == i)
          {
            break;
          }
          curModelIndex = i;
          _modelAnimator.SetTrigger(_modelActiveObj.active[i]);
          break;
        }
      }
      
      if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.DailyGold)
      {
        var dailyData = StaticData.GetData<DailyGoldLevelObj>(DailyActivityManager.Instance.CurDiffcultId);
        // Gold scales with this hit's share of max HP and rounds half away from zero. For example,
        // extra_basic_gold 100 and damage 25 of 1000 give 2.5, which is sent as 3.
        int sendGold = (int) System.Math.Round(dailyData.extra_basic_gold * (damage / maxHp), 0,
          System.MidpointRounding.AwayFromZero);
        var data = new SimpleEvent("UPDATE_ISLAND_GOLD_NUM");
        data.data = new object[] {sendGold};
        EventBus.Instance.Dispatch(data);
      }
    } 
  }
}
