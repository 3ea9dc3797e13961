/*
 * Drives a damageable machine model's look from its remaining HP fraction. Each hit compares the
 * new rate with percentage thresholds, switches to a damage-stage animation, turns on the matching
 * wreck effects and then plays a random hit reaction. It also pays out debris items for each 5% of
 * HP lost since the last payout. Init must run before ModelAnimator, because it resolves and hides
 * the effect children and resets the stage and payout baseline. Die, an ExpRoleDie handler, hides
 * the whole object.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using game.data;
using UnityEngine;

namespace game.modules.battle
{
  public class ExpRoleController: MonoBehaviour
  {
    /// <summary>
    /// HP fraction at the last debris payout.
    /// </summary>
    private float _preHpRate = 1; //初始部件还是好的
    private GameObject _destoryEffect1;
    private GameObject _destoryEffect2;
    private GameObject _destoryEffect3;
    /// <summary>
    /// Index into hp_line of the damage stage last triggered; -1 means none yet, so the first
    /// matching stage always fires.
    /// </summary>
    private 		int curModelIndex = -1;
    private GameObject _armRightEffect;
    private GameObject _armLeftEffect;

    private float _nowRate;
    private ModelActiveObj _modelActiveObj;
    private Animator _modelAnimator;
    public void Init(ModelActiveObj modelActiveObj, Animator modelAnimator)
    {
      _preHpRate = 1;
      curModelIndex = -1;
      _modelActiveObj = modelActiveObj;
      _modelAnimator = modelAnimator;
      _destoryEffect1 = PublicTools.FindChild(gameObject, "eff_machine_die_1");
      _destoryEffect2 = PublicTools.FindChild(gameObject, "eff_machine_die2_1");
      _destoryEffect3 = PublicTools.FindChild(gameObject, "eff_machine_die3_1");
      _destoryEffect1.SetActive(false);
      _destoryEffect2.SetActive(false);
      _destoryEffect3.SetActive(false);
      _armRightEffect = PublicTools.FindChild(gameObject, "eff_machine_die_r");
      _armLeftEffect = PublicTools.FindChild(gameObject, "eff_machine_die2_l");
      _armRightEffect.SetActive(false);
      _armLeftEffect.SetActive(false);
    }

    // 这里是销毁自身的；
    //不是销毁trans；trans会被复用的；
    private void Die(SimpleEvent se)
    {
      if (gameObject != null)
      {
        gameObject.SetActive(false);
        EventBus.Instance.Remove("ExpRoleDie", Die);
      }
    }
    

    void Update()
    {
    }

    public void ModelAnimator(BaseRoleData DataRole, float curHp, float maxHp, int placeIndex, float damage)
    {
      _nowRate = curHp / maxHp;
      
      // Counts the whole 5% steps lost since the last payout. For example, a previous rate of 1.0
      // and a current rate of 0.87 give 0.13 / 0.05 = 2.6, which truncates to 2.
      int num = (int) ((_preHpRate - _nowRate) / 0.05f);
			// At exactly zero HP the baseline resets to full, and this hit pays no items.
			if ( curHp.Equals(0f) )
			{
				_preHpRate = 1f;
			}
			else if (num > 0)
			{
				// The baseline jumps to the current rate, so the part of a step left over (0.6 in
				// the example above) is dropped rather than carried over.
				_preHpRate = _nowRate;
				DailyActivityManager.Instance.ShowDailyDebrisItem(num, placeIndex);
			}

      // Scans the thresholds from the last index down and stops at the first whose percentage is
      // at or above the current rate. For example, hp_line {70,40,10} at rate 0.35 picks index 1.
      for (int i = _modelActiveObj.hp_line.Length -1 ; i >= 0; i--)
      {
				#region 根据留的不同，更换模型 + 破损特效
			if (_modelActiveObj.hp_line[i] / 100f >= _nowRate) {
				// Still the same stage as the last hit, so nothing is retriggered.
				if (curModelIndex == i) {
					break;
				}
				curModelIndex = i;
				_modelAnimator.SetTrigger (_modelActiveObj.active [i]);
				// 展示特效~  if 留 2 3  5关 1，2，3（4）
				if (i == 0) {
					_destoryEffect1.SetActive (true);
					_armRightEffect.SetActive (true);
				} else if (i == 1) {
					_destoryEffect1.SetActive (true);
					_destoryEffect2.SetActive (true);
					_armRightEffect.SetActive (true);
					_armLeftEffect.SetActive (true);
				} else if (i == 2) {
					_destoryEffect1.SetActive (true);
					_destoryEffect2.SetActive (true);
					_armRightEffect.SetActive (true);
					_armLeftEffect.SetActive (true);
					_destoryEffect3.SetActive (true);
				}
				break;
			}

      }
				#endregion
      PlayerInjureAnimByHpRate(_nowRate);

    } 
    
    void PlayerInjureAnimByHpRate(float hpRate)
    {
      // No hit reaction while the base layer is in any of the three die states, so death
      // animations are not cut off.
      AnimatorStateInfo stateInfo = _modelAnimator.GetCurrentAnimatorStateInfo(0);
      if (stateInfo.IsName("Base Layer.die") || stateInfo.IsName("Base Layer.die2") || stateInfo.IsName("Base Layer.die3"))
      {
        return;
      }

      //播放受击动作
      int index = 0;
      // Chooses the reaction set from the first three thresholds in order; a rate at or below all
      // three keeps index 0.
      if (hpRate > _modelActiveObj.hp_line[0] / 100.0f)
      {
        index = 0;
      }
      else if (hpRate > _modelActiveObj.hp_line[1] / 100.0f)
      {
        index = 1;
      }
      else if (hpRate > _modelActiveObj.hp_line[2] / 100.0f)
      {
        index = 2;
      }

      // Each injureAnim entry holds '%'-separated trigger names. Random.Range with int bounds
      // never returns the upper bound, so every name can be picked.
      string[] animArr = _modelActiveObj.injureAnim[index].Split('%');
      int randomIndex = Random.Range(0, animArr.Length);
      _modelAnimator.SetTrigger(animArr[randomIndex]);
    }
		

  }
}
