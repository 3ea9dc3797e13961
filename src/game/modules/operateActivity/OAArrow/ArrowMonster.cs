/*
 * Drives one monster that walks in a straight line from a begin point to a target point and can be
 * shot. Init places it, loads its effects and listens for animation events; Update moves it and
 * recycles it near the target. Arrow hits arrive through ArrowCollider children at BeBulletHit.
 * That handler subtracts damage, picks head or body from the collider's tag and reports the hit to
 * OAArrowManager; on a kill it shows the score, raises ARROW_KILL_MONSTER and runs Did. Trigger
 * areas may start jump animations whose events switch the run and jump effects. Recycle hands the
 * monster back to the scene root, and Dispose destroys it.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using game.common.effect;
using game.modules.battle;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.operateActivity.OAArrow
{
    /// <summary>
    /// 箭毒蛙
    /// </summary>    
    public class ArrowMonster : MonoBehaviour
    {
        [Serializable]
        public class ArrowMonsterAttribute
        {
            public Int32 hp;
            public Single speed;

            public ArrowMonsterAttribute(ActivityArrowMonsterObj _monsterObj)
            {
                // Health is always 100 whatever the config holds, so one arrow with the default
                // damage of 100 brings it to 0 and kills it.
                this.hp = 100;
                this.speed = _monsterObj.move_speed;
            }
        }

        // For Debug
        public ModelObj modelObj { get; private set; }

        public ArrowMonsterAttribute m_attribute;

        private Boolean m_isEnable;
        public Vector3 m_beginPosition;
        public Vector3 m_targetPosition;
        /// <summary>
        /// Tags of trigger areas this monster may react to, copied from its position config.
        /// </summary>
        public HashSet<string> m_responsiveEventTag;

        private Animator m_animator;

        /// <summary>
        /// Listener ids from SuperFunction, kept so that Recycle and Dispose can remove them.
        /// </summary>
        private List<Int32> m_events = new List<Int32>();
        /// <summary>
        /// Instance ids of trigger objects already handled in this life; Recycle clears them.
        /// </summary>
        private HashSet<Int32> m_hasTriggerObjId = new HashSet<Int32>();

        private OAArrowSceneRoot m_sceneRoot;
        private ActivityArrowMonsterObj m_monsterObj;
        /// <summary>
        /// Effects persist across recycles. Init loads one only while its field is still null, and
        /// only Dispose deletes them.
        /// </summary>
        private EffectUnit m_effSelf, m_effHighLevelMonsterRun, m_effHighLevelMonsterJump;

        void Awake()
        {
            // A rigidbody lets OnTriggerEnter fire. Gravity is off and all axes are frozen, so
            // physics never moves the monster and only Update sets its position.
            Rigidbody rigidbody = GetComponent<Rigidbody>();
            if (rigidbody == null)
            {
                rigidbody = gameObject.AddComponent<Rigidbody>();
            }
            rigidbody.useGravity = false;
            rigidbody.constraints = RigidbodyConstraints.FreezeAll;

            // Each child hit collider routes arrow hits to BeBulletHit.
            foreach (var item in GetComponentsInChildren<ArrowCollider>())
            {
                item.Init(BeBulletHit);
            }

            m_animator = GetComponent<Animator>();
        }

        bool IsCanTrigger(GameObject _other)
        {
            Int32 instanceID = _other.GetInstanceID();
            // Each trigger object counts once per life, so lingering in or re-entering an area
            // does not repeat its check.
            if (m_hasTriggerObjId.Contains(instanceID))
            {
                return false;
            }

            m_hasTriggerObjId.Add(instanceID);

            return true;
        }

        private bool EffHighLevelMonsterRun
        {
            set
            {
                // The effect is null until its load completes, and its state is changed only when
                // it differs from the requested one.
                if (m_effHighLevelMonsterRun != null && m_effHighLevelMonsterRun.EffectObj.activeSelf != value)
                {
                    m_effHighLevelMonsterRun.EffectObj.SetActive(value);
                }
            }
        }

        private bool EffHighLevelMonsterJump
        {
            set
            {
                if (m_effHighLevelMonsterJump != null && m_effHighLevelMonsterJump.EffectObj.activeSelf != value)
                {
                    m_effHighLevelMonsterJump.EffectObj.SetActive(value);
                }
            }
        }

        public void Init(OAArrowSceneRoot _sceneRoot, ActivityArrowMonsterObj _monsterObj, ModelObj _modelObj, ActivityArrowLevelObj.MonsterPosition _monsterPosition)
        {
            this.m_sceneRoot = _sceneRoot;
            m_monsterObj = _monsterObj;
            this.modelObj = _modelObj;
            m_attribute = new ArrowMonsterAttribute(_monsterObj);
            this.m_beginPosition = _monsterPosition.beginPosition;
            this.m_targetPosition = _monsterPosition.targetPosition;
            this.m_responsiveEventTag = _monsterPosition.responsiveEventTag;

            transform.position = m_beginPosition;
            // Faces along the path so the model looks where it walks.
            transform.forward = (m_targetPosition - m_beginPosition).normalized;

            if (m_effSelf == null && _monsterObj.self_eff_id != 0)
            {
                EffectManager.Instance.PlayEffect(_monsterObj.self_eff_id, gameObject, null, null, (EffectUnit e) =>
                {
                    m_effSelf = e;
                });
            }

            if (m_effHighLevelMonsterRun == null && _monsterObj.run_eff_id != 0)
            {
                EffectManager.Instance.PlayEffect(_monsterObj.run_eff_id, gameObject, null, null, (EffectUnit e) =>
                {
                    m_effHighLevelMonsterRun = e;
                    // The run effect starts shown and the jump effect hidden; the animation event
                    // handlers swap them.
                    m_effHighLevelMonsterRun.EffectObj.SetActive(true);
                });
            }

            if (m_effHighLevelMonsterJump == null && _monsterObj.jump_eff_id != 0)
            {
                EffectManager.Instance.PlayEffect(_monsterObj.jump_eff_id, gameObject, null, null, (EffectUnit e) =>
                {
                    m_effHighLevelMonsterJump = e;
                    m_effHighLevelMonsterJump.EffectObj.SetActive(false);
                });
            }

            m_isEnable = true;
            gameObject.SetActive(true);

            // Animation events toggle the effects: jump_begin shows jump and hides run, jump_end
            // reverses that, and jumpwater_begin hides run.
            m_events.Add(SuperFunction.Instance.AddEventListener(gameObject, "jump_begin", EventJumpBegin));
            m_events.Add(SuperFunction.Instance.AddEventListener(gameObject, "jump_end", EventJumpEnd));
            m_events.Add(SuperFunction.Instance.AddEventListener(gameObject, "jumpwater_begin", EventJumpWaterBegin));
        }

        private void EventJumpBegin(SuperEvent obj)
        {
            EffHighLevelMonsterRun = false;
            EffHighLevelMonsterJump = true;
        }

        private void EventJumpEnd(SuperEvent obj)
        {
            EffHighLevelMonsterRun = true;
            EffHighLevelMonsterJump = false;
        }

        private void EventJumpWaterBegin(SuperEvent obj)
        {
            EffHighLevelMonsterRun = false;
        }

        void Update()
        {
            if (!m_isEnable)
            {
                return;
            }

            // Moves speed units per second toward the target, recomputing the direction each
            // frame.
            transform.position += (m_targetPosition - transform.position).normalized * m_attribute.speed * Time.deltaTime;

            // Arrival is any point within 1 unit, since a step rarely lands exactly on the target.
            if (Vector3.Distance(transform.position, m_targetPosition) < 1f)
            {
                Recycle();
            }
        }

        #region 怪物受击效果处理(刚体碰撞触发)
        private void BeBulletHit(GameObject _self, ArrowBullet _bullet, Vector3 _hitPoint)
        {
            if (!m_isEnable)
            {
                return;
            }

            // An arrow that has already ended, such as one consumed by another collider, deals no
            // damage.
            if (!_bullet.m_isEnable)
            {
                return;
            }

            BeHit(_self, _bullet, _hitPoint);
        }

        /// <summary>
        /// Damage is applied and the arrow is ended before anything else, so the kill event later
        /// reads the arrow's transform position after End has run.
        /// </summary>
        private void BeHit(GameObject _self, ArrowBullet _bullet, Vector3 _hitPoint)
        {
            //扣血
            m_attribute.hp -= _bullet.m_damage;

            //1. 损毁子弹
            _bullet.End();

            //使用Tag判断命中部位
            ArrowHitMonsterPart hitPart;
            // The part comes from the tag of the hit collider's object, compared with the enum
            // names. An unknown tag is logged and counted as body.
            if (_self.tag.Equals(ArrowHitMonsterPart.ArrowMonsterHead.ToString()))
            {
                hitPart = ArrowHitMonsterPart.ArrowMonsterHead;
            }
            else if (_self.tag.Equals(ArrowHitMonsterPart.ArrowMonsterBody.ToString()))
            {
                hitPart = ArrowHitMonsterPart.ArrowMonsterBody;
            }
            else
            {
                SuperDebug.LogErrorFormat("未知的命中部位:{0}", _self.tag);
                hitPart = ArrowHitMonsterPart.ArrowMonsterBody;
            }

            switch (hitPart)
            {
                case ArrowHitMonsterPart.ArrowMonsterHead:
                    //播放受伤声音(部位敏感)
                    SoundPlay.Instance.PlayEffectByID(m_monsterObj.headshot_sound);

                    // A temporary object marks the hit point for the effect and is destroyed when
                    // the load callback runs.
                    GameObject go = new GameObject("HitPosition");
                    go.transform.position = _hitPoint;
                    //在击中点播放特效
                    EffectManager.Instance.PlayEffect(4048007, go, null, null, (EffectUnit e) =>
                    {
                        // The effect is deleted if the monster was recycled before the load
                        // finished, which a killing hit does at once.
                        if (!m_isEnable)
                        {
                            EffectManager.Instance.DeleteEffect(e);
                        }

                        UnityEngine.Object.Destroy(go);
                    });
                    break;
                case ArrowHitMonsterPart.ArrowMonsterBody:
                    break;
            }

            // The manager is told of every hit, with the kill flag, before any kill handling.
            OAArrowManager.Instance.HitMonster(m_monsterObj, hitPart, m_attribute.hp <= 0);

            if (m_attribute.hp <= 0)
            {
                //给玩家显示获得XX分，需要注意服务器会推送积分事件过来让玩家显示加XX分，这些都是单独进行的，不会有耦合
                Int32 score = ShowGetScoreNum(hitPart);

                //派发击杀事件
                SimpleEvent se = new SimpleEvent("ARROW_KILL_MONSTER");
                // The fire index comes first so that ArrowFireResult can match the kill to its
                // volley.
                se.data = new object[] { _bullet.fireIndex, m_monsterObj.ID, hitPart, score, _bullet.transform.position };
                EventBus.Instance.Dispatch(se);

                Did();
            }
        }

        /// <summary> 怪物的分数处理，头部和身体是不同的针对性处理 </summary>
        /// <param name="_hitPart"> 怪物被命中的部位  </param>
        /// <returns>返回被击杀的怪物应该对应的积分数</returns>
        private Int32 ShowGetScoreNum(ArrowHitMonsterPart _hitPart)
        {
            // Head kills award special_point and body kills award normal_point; the number is also
            // shown over the monster.
            Int32 score = 0;
            switch (_hitPart)
            {
                case ArrowHitMonsterPart.ArrowMonsterHead:
                    score = m_monsterObj.special_point;
                    BattleDamageNumNewTool.Instance.GetDamageNum(0, score.ToString(), 0, 2, gameObject, true);
                    break;
                case ArrowHitMonsterPart.ArrowMonsterBody:
                    score = m_monsterObj.normal_point;
                    BattleDamageNumNewTool.Instance.GetDamageNum(0, score.ToString(), 2, 0, gameObject, true);
                    break;
            }

            return score;
        }

        /// <summary>
        /// 怪物被击杀后的死亡处理
        /// </summary>
        private void Did()
        {
            SoundPlay.Instance.PlayEffectByID(m_monsterObj.die_sound);
            GameObject go = new GameObject("MonsterPosition");
            go.transform.position = transform.position;

            //在怪物位置播放死亡特效
            EffectManager.Instance.PlayEffect(4048003, go, null, null, (EffectUnit e) =>
            {
                // Recycle runs right after this call, so an effect that arrives after it is
                // deleted.
                if (!m_isEnable)
                {
                    EffectManager.Instance.DeleteEffect(e);
                }

                UnityEngine.Object.Destroy(go);
            });

            Recycle();
        }

        /// <summary>
        /// Kills the monster as a head kill and returns its special_point. It neither reports to
        /// OAArrowManager nor raises ARROW_KILL_MONSTER.
        /// </summary>
        public Int32 BigSkillBoomDie()
        {
            ShowGetScoreNum(ArrowHitMonsterPart.ArrowMonsterHead);

            Int32 score = m_monsterObj.special_point;

            Did();

            return score;
        }

        #endregion

        #region 怪物触发特殊区域触发器事件处理(Trigger触发)
        void OnTriggerEnter(Collider _other)
        {
            if (!m_isEnable)
            {
                return;
            }

            // The area is marked as used before the probability check, so a failed roll is not
            // retried for the same area.
            if (!IsCanTrigger(_other.gameObject))
            {
                return;
            }

            // Both the monster's tag list and the scene root's probability check must pass, and
            // only the jump and swimming areas start animations.
            if (m_responsiveEventTag.Contains(_other.tag) && m_sceneRoot.BaseProbabilityJudgeResponsiveByEventTag(_other.tag))
            {
                if (_other.tag.Equals("ArrowJumpArea"))
                {
                    m_animator.SetTrigger("jump");
                }
                else if (_other.tag.Equals("ArrowSwimmingArea"))
                {
                    m_animator.SetTrigger("jumpwater");
                }
            }
        }
        #endregion

        /// <summary>
        /// Removes the listeners, hides the object and tells the scene root, then clears the
        /// config. Effects and rigidbody stay for the next Init.
        /// </summary>
        private void Recycle()
        {
            for (int i = 0; i < m_events.Count; i++)
            {
                SuperFunction.Instance.RemoveEventListener(m_events[i]);
            }
            m_events.Clear();

            gameObject.SetActive(false);
            m_isEnable = false;
            m_sceneRoot.RemoveMonster(m_monsterObj.ID, this);
            m_sceneRoot = null;
            m_monsterObj = null;
            this.modelObj = null;
            m_attribute = null;
            this.m_beginPosition = Vector3.zero;
            this.m_targetPosition = Vector3.zero;
            m_hasTriggerObjId.Clear();
        }

        /// <summary>
        /// Unlike Recycle, this deletes the effects and destroys the object without notifying the
        /// scene root.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < m_events.Count; i++)
            {
                SuperFunction.Instance.RemoveEventListener(m_events[i]);
            }
            m_events.Clear();

            m_isEnable = false;

            if (m_effSelf != null)
            {
                EffectManager.Instance.DeleteEffect(m_effSelf);
                m_effSelf = null;
            }

            if (m_effHighLevelMonsterRun != null)
            {
                EffectManager.Instance.DeleteEffect(m_effHighLevelMonsterRun);
                m_effHighLevelMonsterRun = null;
            }

            if (m_effHighLevelMonsterJump != null)
            {
                EffectManager.Instance.DeleteEffect(m_effHighLevelMonsterJump);
                m_effHighLevelMonsterJump = null;
            }

            Destroy(gameObject);
        }
    }
}
