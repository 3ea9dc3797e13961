/*
 * Controls the player character of the punch mini-game. Init places the model, caches its screen
 * position and loads ChampionBoxCommonObj 1 for the attack range. A direction from a screen point
 * or a swipe turns the model to one of four facings and records the attack direction. StartAttack
 * plays a random attack animation at double speed and ignores further attacks until AttackEnd.
 * AttackEnemy takes the manager's enemy for the recorded direction and, if it is in range, removes
 * it from that direction and kills it with the stored callback.
 */
using System;
using game.common.ui;
using UnityEngine;

namespace game.modules.operateactivity.oachampionpunch
{
    /// <summary>
    /// 玩家角色的控制器
    /// </summary>
    public class OAChampionPunchPlayerController : OAChampionPunchControllerBase
    {
        /// <summary>
        /// Attack triggers; StartAttack picks one of them at random.
        /// </summary>
        private readonly string[] m_AttackArray = new string[] { "attack1", "attack2", "attack3" };
        private int m_AtkTypeNum;

        private Transform m_Trans;

        private ChampionBoxCommonObj m_ChampionBoxCommon;
        /// <summary>
        /// 攻击方向枚举
        /// </summary>
        private enum AtkDirection
        {
            ATK_DIRECTION_UP = 0,
            ATK_DIRECTION_DOWN = 1,
            ATK_DIRECTION_LEFT = 2,
            ATK_DIRECTION_RIGHT = 3,
        };

        private AtkDirection m_AttackDirection = AtkDirection.ATK_DIRECTION_DOWN;

        /// <summary>
        /// Only y is ever changed, so the model turns about the vertical axis alone.
        /// </summary>
        private Vector3 m_TmpEuler = Vector2.zero;
        /// <summary>
        /// Screen position of the model, captured in Init; RotatePlayer measures target directions
        /// from this point.
        /// </summary>
        private Vector2 m_ScreenPos = Vector2.zero;

        /// <summary>
        /// False from StartAttack until AttackEnd, and new attacks are ignored while it is false.
        /// </summary>
        private bool m_IsAttackEnd = true;

        private Action<EnemyModelInfo> m_AttackCallback;

        public void Init()
        {
            m_AttackCallback = null;
            m_IsAttackEnd = true;
            m_AtkTypeNum = m_AttackArray.Length;

            CharaModelTrans.localPosition = new Vector3(2.441f, -0.382f, -2.204f);
            CharaModelTrans.localEulerAngles = Vector3.zero;
            CharaModelTrans.localScale = Vector3.one * 1.4f;
            base.gameObject.SetActive(true);
            m_Trans = base.gameObject.transform;
            // The position is set first so that the cached screen point matches the model's start
            // position.
            Vector3 screenPos = Camera.main.WorldToScreenPoint(CharaModelTrans.position);
            m_ScreenPos.x = screenPos.x;
            m_ScreenPos.y = screenPos.y;
            m_Animator = base.gameObject.GetComponent<Animator>();
            m_ChampionBoxCommon = StaticData.GetData<ChampionBoxCommonObj>(1);
        }

        public void RotatePlayer(Vector2 targetPos)
        {
            Vector2 tmpPos = targetPos - m_ScreenPos;
            RotatePlayerByDir(tmpPos);
        }

        public void RotatePlayerByDir(Vector2 dir)
        {
            // The larger of |x| and |y| wins: (3, 1) gives yaw -90 and RIGHT, (1, 3) gives 180 and
            // UP, and (-3, -1) gives 90 and LEFT, while screen-down maps to yaw 0. Ties where |x|
            // equals |y| go to UP, DOWN or LEFT, never RIGHT, and a zero vector gives LEFT.
            if (dir.x > 0)
            {
                if (dir.y > 0)
                {
                    m_TmpEuler.y = dir.x - dir.y > 0 ? -90 : 180;
                    m_AttackDirection = dir.x - dir.y > 0 ? AtkDirection.ATK_DIRECTION_RIGHT : AtkDirection.ATK_DIRECTION_UP;
                }
                else
                {
                    m_TmpEuler.y = dir.x + dir.y > 0 ? -90 : 0;
                    m_AttackDirection = dir.x + dir.y > 0 ? AtkDirection.ATK_DIRECTION_RIGHT : AtkDirection.ATK_DIRECTION_DOWN;
                }
            }
            else
            {
                if (dir.y > 0)
                {
                    m_TmpEuler.y = dir.x + dir.y > 0 ? 180 : 90;
                    m_AttackDirection = dir.x + dir.y > 0 ? AtkDirection.ATK_DIRECTION_UP : AtkDirection.ATK_DIRECTION_LEFT;
                }
                else
                {
                    m_TmpEuler.y = dir.x - dir.y > 0 ? 0 : 90;
                    m_AttackDirection = dir.x - dir.y > 0 ? AtkDirection.ATK_DIRECTION_DOWN : AtkDirection.ATK_DIRECTION_LEFT;
                }
            }

            CharaModelTrans.localEulerAngles = m_TmpEuler;
        }

        public void StartAttack(Vector2 delta, Action<EnemyModelInfo> callback)
        {
            if (!m_IsAttackEnd)
            {
                return;
            }

            m_AttackCallback = callback;
            RotatePlayerByDir(delta);
            int state = UnityEngine.Random.Range(0, 100);
            // Random.Range(0, 100) returns 0 to 99: 0–33 plays attack3, 34–66 attack2 and 67–99
            // attack1, roughly a third each.
            m_Animator.SetTrigger(state <= 66 ? (state <= 33 ? m_AttackArray[2] : m_AttackArray[1]) : m_AttackArray[0]);
            // The doubled animator speed lasts until AttackEnd sets it back to 1.
            m_Animator.speed = 2f;
            m_IsAttackEnd = false;
        }

        /// <summary>
        /// 攻击敌人
        /// </summary>
        public void AttackEnemy()
        {
            EnemyModelInfo info = null;
            // Slots 0 to 3 stand for up, down, left and right, and DequeueEnemy uses the same
            // mapping.
            switch (m_AttackDirection)
            {
                case AtkDirection.ATK_DIRECTION_UP:
                    info = UIOAChampionPunchManager.Instance.GetEnemyInfo(0);
                    break;
                case AtkDirection.ATK_DIRECTION_DOWN:
                    info = UIOAChampionPunchManager.Instance.GetEnemyInfo(1);
                    break;
                case AtkDirection.ATK_DIRECTION_LEFT:
                    info = UIOAChampionPunchManager.Instance.GetEnemyInfo(2);
                    break;
                case AtkDirection.ATK_DIRECTION_RIGHT:
                    info = UIOAChampionPunchManager.Instance.GetEnemyInfo(3);
                    break;
            }

            if (info == null)
            {
                return;
            }

            // The distance is measured between this object's local position and the enemy model's,
            // and it must be strictly below max_attack_space.
            if (Vector3.Distance(m_Trans.localPosition, info.ModelTrans.localPosition) >= m_ChampionBoxCommon.max_attack_space)
            {
                return;
            }

            // The enemy is removed from its direction's slot before it is killed.
            DequeueEnemy();

            info.EnemyController.EnemyBeKilled(m_AttackCallback);
        }

        private void DequeueEnemy()
        {
            switch (m_AttackDirection)
            {
                case AtkDirection.ATK_DIRECTION_UP:
                    UIOAChampionPunchManager.Instance.UnstoreEnemyInfo(0);
                    break;
                case AtkDirection.ATK_DIRECTION_DOWN:
                    UIOAChampionPunchManager.Instance.UnstoreEnemyInfo(1);
                    break;
                case AtkDirection.ATK_DIRECTION_LEFT:
                    UIOAChampionPunchManager.Instance.UnstoreEnemyInfo(2);
                    break;
                case AtkDirection.ATK_DIRECTION_RIGHT:
                    UIOAChampionPunchManager.Instance.UnstoreEnemyInfo(3);
                    break;
            }
        }

        public void AttackEnd()
        {
            m_IsAttackEnd = true;
            m_Animator.speed = 1f;
        }
    }
}
