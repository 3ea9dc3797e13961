/*
 * Drives the archer the player controls in the arrow activity. Once Init enables it, Update turns
 * a left click, or the start of the first touch, into a shot, unless it lands on UI. Fire checks
 * the manager's alert flag, the arrow count, the animator's standby state, the launcher cooldown
 * and the big-skill pose. It then picks an attack animation and effect from the screen-height
 * band, spends one arrow and launches a bullet along the camera ray. Each shot gets a numbered
 * ArrowFireResult that is kept until RemoveFireResult or Dispose. EventBus messages switch
 * big-skill mode on and off.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using game.common.effect;
using game.common.roleFactory;
using lib.fit;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace game.modules.operateActivity.OAArrow
{
    public class ArrowPlayer : MonoBehaviour
    {
        /// <summary>
        /// Set by Init and cleared by Dispose. Update and BigSkillAnimEnd do nothing while it is
        /// false.
        /// </summary>
        private bool m_isEnable = false;
        /// <summary>
        /// True between BeginBigSkill and EndBigSkill. It selects the big-skill effects, bullet and
        /// time speed, and lets Fire skip the arrow-count check.
        /// </summary>
        private bool m_isBigSkill = false;
        /// <summary>
        /// True from BeginBigSkill until the first BigSkillAnimEnd. Fire refuses to shoot while it
        /// is set.
        /// </summary>
        private bool m_isBigSkillAnim = false;
        private Camera m_camera;
        private Animator m_animator;
        private ArrowBulletLauncher m_bulletLauncher;
        /// <summary>
        /// Shot results keyed by the index that AddFireResult hands out. Entries leave through
        /// RemoveFireResult or Dispose.
        /// </summary>
        private Dictionary<int, ArrowFireResult> m_fireResult = new Dictionary<int, ArrowFireResult>();
        /// <summary>
        /// Last index handed out. It is incremented before use, so the first shot gets 1.
        /// </summary>
        private int m_fireIndex = 0;
        /// <summary>
        /// SuperFunction listener handles, kept so that Dispose can remove them.
        /// </summary>
        private List<int> m_events = new List<int>();

        #region 实例化和初始化

        /// <summary>
        /// Caches the main camera and animator and builds the launcher on this GameObject. Fire
        /// relies on all three.
        /// </summary>
        private void Awake()
        {
            m_camera = Camera.main;
            m_animator = this.GetComponent<Animator>();
            m_bulletLauncher = new ArrowBulletLauncher(this.gameObject);
        }

        /// <summary>
        /// Must be called after the component is added, otherwise Update ignores all input.
        /// </summary>
        public void Init()
        {
            m_isEnable = true;
            EventBus.Instance.Add("ARROW_V2S_BIG_KILL_BEGIN", BeginBigSkill);
            EventBus.Instance.Add("ARROW_V2S_BIG_KILL_END", EndBigSkill);
            m_events.Add(SuperFunction.Instance.AddEventListener(this.gameObject, "big_skill_end", BigSkillAnimEnd));
        }

        #endregion

        #region 生命周期

        void Update()
        {
            if(!m_isEnable)
            {
                return;
            }

            // Desktop platforms read the left mouse button and mobile reads only the first touch.
            // Any other platform never fires.
            switch (Application.platform)
            {
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.WindowsEditor:
                    // A click over a UI element is left to the UI instead of becoming a shot.
                    if (EventSystem.current.IsPointerOverGameObject())
                    {
                        return;
                    }

                    if (Input.GetMouseButtonDown(0))
                    {
                        Fire(Input.mousePosition);
                    }
                    break;
                case RuntimePlatform.IPhonePlayer:
                case RuntimePlatform.Android:
                    if (Input.touchCount > 0)
                    {
                        if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                        {
                            return;
                        }
                    }

                    if (Input.touchCount > 0)
                    {
                        Touch touch = Input.GetTouch(0);
                        // Only the Began phase fires, so holding a finger down gives a single
                        // shot.
                        if (touch.phase == TouchPhase.Began)
                        {
                            Fire(touch.position);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Every guard returns silently except the out-of-arrows case, which shows an alert text.
        /// The standby check makes a new shot wait until the previous attack animation has returned
        /// to standby.
        /// </summary>
        private void Fire(Vector3 _position)
        {
            if (OAArrowManager.Instance.HasAlertView)
            {
                return;
            }

            // In big-skill mode a shot is allowed even at zero arrows.
            if (!m_isBigSkill && OAArrowManager.Instance.ArrowCount <= 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_202");
                return;
            }

            if (!m_animator.GetCurrentAnimatorStateInfo(0).IsName("standby"))
            {
                return;
            }

            if(m_bulletLauncher.isCDing)
            {
                return;
            }

            if(m_isBigSkillAnim)
            {
                return;
            }

            // The speed is 1 outside big skill. Inside big skill it comes from the level config
            // and goes to both the bullet and the effect's ArrowEffect.
            float timeSpeed = !m_isBigSkill ? 1 : OAArrowManager.Instance.LevelConfig.big_skill_time_speed;
            // Runs when the effect is ready. In big-skill mode it reuses or adds an ArrowEffect
            // and plays it at the bullet's speed.
            Action<EffectUnit> effectFinishCallback = (effect) =>
            {
                if (m_isBigSkill)
                {
                    ArrowEffect effectScript = effect.EffectObj.GetComponent<ArrowEffect>();
                    effectScript = effectScript != null ? effectScript : effect.EffectObj.AddComponent<ArrowEffect>();
                    effectScript.Play(timeSpeed);
                }
            };

            switch (GetFireType(_position))
            {
                case PlayerAttackType.Up:
                    m_animator.SetTrigger("attack_up");
                    EffectManager.Instance.PlayEffect(!m_isBigSkill ? 4048009 : 4048012, this.gameObject, null, null, effectFinishCallback);
                    break;
                case PlayerAttackType.Middle:
                    m_animator.SetTrigger("attack_middle");
                    EffectManager.Instance.PlayEffect(!m_isBigSkill ? 4048008 : 4048011, this.gameObject, null, null, effectFinishCallback);
                    break;
                case PlayerAttackType.Down:
                    m_animator.SetTrigger("attack_down");
                    EffectManager.Instance.PlayEffect(!m_isBigSkill ? 4048010 : 4048013, this.gameObject, null, null, effectFinishCallback);
                    break;
            }
            // One arrow is deducted per shot in both modes.
            OAArrowManager.Instance.UseArrow(1);

            // 计算射击方向
            Ray ray = m_camera.ScreenPointToRay(_position);
            // The bullet starts at the camera, not at the archer, and travels along the ray
            // through the pressed screen point.
            Vector3 dir = ray.direction;

            // 新建一次射击结果
            int index = AddFireResult();
            // 发射子弹
            m_bulletLauncher.LaunchBullet(index, m_camera.transform.position, dir, !m_isBigSkill ? 4048004 : 4048005, timeSpeed);
        }

        /// <summary>
        /// Splits ScreenFit.DevelopHeigh into thirds. With a height of 720, a y above 480 is Up,
        /// 240 to 480 inclusive is Middle, and anything below 240 is Down.
        /// </summary>
        private PlayerAttackType GetFireType(Vector3 _position)
        {
            if (_position.y > ScreenFit.DevelopHeigh / 3f * 2f)
            {
                return PlayerAttackType.Up;
            }
            else if (ScreenFit.DevelopHeigh / 3f * 2f >= _position.y && _position.y >= ScreenFit.DevelopHeigh / 3f * 1f)
            {
                return PlayerAttackType.Middle;
            }
            else
            {
                return PlayerAttackType.Down;
            }
        }

        #endregion

        #region 大招相关

        /// <summary>
        /// Blocks firing through m_isBigSkillAnim until BigSkillAnimEnd runs. That happens either
        /// from the "big_skill_end" animation event or after a 4 second fallback delay, whichever
        /// comes first; the later one is ignored.
        /// </summary>
        public void BeginBigSkill(SimpleEvent simpleEvent)
        {
            m_animator.SetTrigger("pose");
            EffectManager.Instance.PlayEffect(4048014, this.gameObject, null, null, null);
            // m_isBigSkill stays true until EndBigSkill, long after the pose has ended.
            m_isBigSkill = true;
            m_isBigSkillAnim = true;
            SuperTween.Instance.DelayCall(4f, () =>
            {
                BigSkillAnimEnd(null);
            });
        }

        private void BigSkillAnimBoom(SuperEvent obj)
        {
            // 全杀
            if(OAArrowManager.Instance.LevelConfig.big_skill_kill_all)
            {
                return;
            }
        }

        /// <summary>
        /// Sets the animator to the level's time speed and signals the view through
        /// ARROW_S2V_BIG_KILL_ANIM_END to start the timed phase. It also reports the start in local
        /// milliseconds to the manager.
        /// </summary>
        private void BigSkillAnimEnd(SuperEvent obj)
        {
            // The m_isEnable check also stops the delayed fallback call from acting on a disposed
            // player.
            if(!m_isEnable || !m_isBigSkillAnim)
            {
                return;
            }
            m_isBigSkillAnim = false;
            BigSkillAnimBoom(null);
            m_animator.speed = OAArrowManager.Instance.LevelConfig.big_skill_time_speed;
            EventBus.Instance.Dispatch("ARROW_S2V_BIG_KILL_ANIM_END");
            OAArrowManager.Instance.UseBigSkill((long)OAArrowTool.GetLocalTime().TotalMilliseconds);
        }

        /// <summary>
        /// Handles ARROW_V2S_BIG_KILL_END. It restores normal animator speed and normal shots, then
        /// reports the end time to the manager.
        /// </summary>
        private void EndBigSkill(SimpleEvent e)
        {
            m_animator.speed = 1;
            m_isBigSkill = false;
            OAArrowManager.Instance.EndBigSkill((long)OAArrowTool.GetLocalTime().TotalMilliseconds);
        }

        #endregion

        #region 处理射击结果

        /// <summary>
        /// Records the current local time in milliseconds and a back reference to this player, and
        /// returns the index for the launcher to carry.
        /// </summary>
        private int AddFireResult()
        {
            m_fireIndex++;
            ArrowFireResult result = new ArrowFireResult((long)OAArrowTool.GetLocalTime().TotalMilliseconds, m_fireIndex, this);
            m_fireResult.Add(m_fireIndex, result);

            return m_fireIndex;
        }

        /// <summary>
        /// Removing an unknown index does nothing.
        /// </summary>
        public void RemoveFireResult(int _index)
        {
            m_fireResult.Remove(_index);
        }

        #endregion

        #region 释放资源

        /// <summary>
        /// Unsubscribes first, then disposes the pending results and the launcher, and destroys the
        /// GameObject last.
        /// </summary>
        public void Dispose()
        {
            EventBus.Instance.Remove("ARROW_V2S_BIG_KILL_BEGIN", BeginBigSkill);
            EventBus.Instance.Remove("ARROW_V2S_BIG_KILL_END", EndBigSkill);
            for (int i = 0; i < m_events.Count; i++)
            {
                SuperFunction.Instance.RemoveEventListener(m_events[i]);
            }
            m_events.Clear();

            foreach(var result in m_fireResult)
            {
                result.Value.Dispose();
            }
            m_fireResult.Clear();

            if (m_bulletLauncher != null)
            {
                m_bulletLauncher.Dispose();
                m_bulletLauncher = null;
            }

            m_isEnable = false;
            m_camera = null;
            m_animator = null;
            GameObject.Destroy(this.gameObject);
        }

        #endregion
    }
}
