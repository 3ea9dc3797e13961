/*
 * Drives one enemy of the punch mini-game. EnemyModelInfo pairs the server's MonsterInfo with its
 * scene objects and a shared IsKilled flag. Init places the enemy at one of four spawn points by
 * bornPos and starts a coroutine that waits until stayTm milliseconds have passed since bornTm on
 * the server clock. The coroutine then sets the walk trigger, and Update moves the enemy along its
 * lane each frame. A player attack ends it through EnemyBeKilled, while type 2 enemies are hidden
 * by the manager once close to the main character and never count as defeats.
 */
using System.Collections;
using UnityEngine;
using game.common.ui;
using game.common.timer;
using utils;
using System;
using Assets.Scripts.game.common.ui;


namespace game.modules.operateactivity.oachampionpunch
{
    /// <summary>
    /// 敌人数据类
    /// </summary>
    public class EnemyModelInfo
    {
        public MsgPb.MonsterInfo Info;
        public GameObject ModelObj;
        public Transform ModelTrans;
        public OAChampionPunchEnemyController EnemyController;
        public bool IsKilled = false;
    }

    /// <summary>
    /// 敌人控制器
    /// </summary>
    public class OAChampionPunchEnemyController : OAChampionPunchControllerBase
    {
        private EnemyModelInfo m_EnemyInfo;

        private bool m_StartMove = false;
        private Transform m_EnemyTrans;

        private bool m_ForceStopMove = false;

        private bool m_IsBeKilled = false;

        /// <summary>
        /// Kept so that Init, EnemyBeKilled and KillEnemyImmediately can stop a walk start that is
        /// still waiting.
        /// </summary>
        private IEnumerator m_WalkRoutine;

        /// <summary>
        /// Local-space distance below which a type 2 enemy is hidden.
        /// </summary>
        private readonly float m_HideFriendlyDistance = 0.5f;

        public void Init(EnemyModelInfo enemyInfo)
        {
            // The controller can be initialised again, so any earlier pending walk start is
            // stopped and the kill and stop flags are cleared first.
            if (m_WalkRoutine != null)
            {
                StartCoroutineManager.Stop(m_WalkRoutine);
            }
            m_IsBeKilled = false;
            m_ForceStopMove = false;
            m_EnemyInfo = enemyInfo;
            m_EnemyTrans = enemyInfo.ModelObj.transform;
            m_Animator = base.gameObject.GetComponent<Animator>();

            // 设置初始位置
            switch (enemyInfo.Info.bornPos)
            {
                case 0:
                    CharaModelTrans.localPosition = new Vector3(2.406f, -1.35f, -11.183f);
                    CharaModelTrans.localEulerAngles = Vector3.zero;
                    break;
                case 1:
                    CharaModelTrans.localPosition = new Vector3(2.406f, -1.35f, 6.09f);
                    CharaModelTrans.localEulerAngles = new Vector3(0, 180, 0);
                    break;
                case 2:
                    CharaModelTrans.localPosition = new Vector3(10.53f, -1.35f, -2.14f);
                    CharaModelTrans.localEulerAngles = new Vector3(0, -90, 0);
                    break;
                case 3:
                    CharaModelTrans.localPosition = new Vector3(-6.618f, -1.35f, -2.14f);
                    CharaModelTrans.localEulerAngles = new Vector3(0, 90, 0);
                    break;
            }
            CharaModelTrans.localScale = Vector3.one * 1.4f;
            m_WalkRoutine = StartWalkBehavior();
            StartCoroutineManager.Start(m_WalkRoutine);
        }

        /// <summary>
        /// 设置敌人出现行动
        /// </summary>
        IEnumerator StartWalkBehavior()
        {
            // Example: stayTm 3000 with 1200 ms elapsed since bornTm gives a 1.8 s wait; if stayTm
            // has already passed, the walk starts at once.
            long tmpTime = ServerTime.Instance.GetTimeMs() - m_EnemyInfo.Info.bornTm;
            float waitTime = m_EnemyInfo.Info.stayTm - tmpTime;
            if (waitTime > 0)
            {
                yield return Yielders.WaitForSeconds(waitTime * 0.001f);
            }

            // Both flags are checked after the wait, since StopMove or a kill may happen during
            // it.
            if (m_ForceStopMove)
            {
                yield break;
            }

            if (m_IsBeKilled)
            {
                yield break;
            }

            m_StartMove = true;
            m_Animator.SetTrigger("walk");
        }

        private void Update()
        {
            if (m_StartMove)
            {
                EnemyMove();
            }

            // This check runs every frame, whether the enemy is moving or not, and compares the
            // main character's and this enemy's local positions.
            if (m_EnemyInfo.Info.type == 2 && Vector3.Distance(UIOAChampionPunchManager.Instance.MainCharaTrans.localPosition, m_EnemyInfo.ModelTrans.localPosition) < m_HideFriendlyDistance)
            {
                UIOAChampionPunchManager.Instance.HideEnemy(m_EnemyInfo);
                return;
            }
        }

        /// <summary>
        /// 敌人移动
        /// </summary>
        private void EnemyMove()
        {
            switch (m_EnemyInfo.Info.bornPos)
            {
                case 0:
                    // speed is in units per second. Each lane heads toward its far end, so bornPos
                    // 0 moves along +z and bornPos 2 along -x.
                    m_EnemyTrans.localPosition += new Vector3(0, 0, m_EnemyInfo.Info.speed * Time.deltaTime);
                    break;
                case 1:
                    m_EnemyTrans.localPosition += new Vector3(0, 0, -m_EnemyInfo.Info.speed * Time.deltaTime);
                    break;
                case 2:
                    m_EnemyTrans.localPosition += new Vector3(-m_EnemyInfo.Info.speed * Time.deltaTime, 0, 0);
                    break;
                case 3:
                    m_EnemyTrans.localPosition += new Vector3(m_EnemyInfo.Info.speed * Time.deltaTime, 0, 0);
                    break;
            }
        }

        private readonly bool m_CanBeAttacked = true;

        public void EnemyBeKilled(Action<EnemyModelInfo> callBack = null)
        {
            m_IsBeKilled = true;
            if (m_WalkRoutine != null)
            {
                StartCoroutineManager.Stop(m_WalkRoutine);
            }
            // IsKilled makes any later kill a no-op, so DefeatNum and the callback happen once per
            // enemy; the walk start is still stopped before this check.
            if (m_EnemyInfo.IsKilled)
            {
                return;
            }
            if (m_CanBeAttacked)
            {
                if (m_EnemyInfo.Info.type != 2)
                {
                    UIOAChampionPunchManager.Instance.DefeatNum++;
                }
                m_StartMove = false;
                m_EnemyInfo.IsKilled = true;
                // Integer Random.Range returns 0 to 9, so values 0 to 4 pick "die2" for half of
                // ordinary enemies; type 2 always plays "die".
                m_Animator.SetTrigger(m_EnemyInfo.Info.type != 2 && UnityEngine.Random.Range(0, 10) <= 4 ? "die2" : "die");
                if (callBack != null)
                {
                    callBack(m_EnemyInfo);
                }
            }
        }

        public void KillEnemyImmediately()
        {
            // Only stops a walk that has not started yet; movement already under way and IsKilled
            // are left as they are.
            m_IsBeKilled = true;
            if (m_WalkRoutine != null)
            {
                StartCoroutineManager.Stop(m_WalkRoutine);
            }
        }

        public void DieEnd()
        {
            UIOAChampionPunchManager.Instance.HideEnemy(m_EnemyInfo);
        }

        public void StopMove()
        {
            // Setting m_ForceStopMove blocks a walk start still waiting in the coroutine, and
            // clearing m_StartMove halts Update's movement.
            m_ForceStopMove = true;
            m_StartMove = false;
        }
    }
}
