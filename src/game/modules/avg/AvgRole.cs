/*
 * Drives one story character along a scripted walk. Init stores the role data and, unless the
 * start is a stay, places the role at its start pose. StartMove either ends at once or starts the
 * move animation and flags movement. While IsSceneStory is set, Update walks the role toward the
 * target each frame. On arrival it sets the end rotation, plays the default action and fires the
 * data's end callback.
 */
using Assets.Scripts.lib.superTween;
using game.common.roleFactory;
using UnityEngine;

namespace game.modules.avg
{
    public class AvgRole : RoleController
    {
        public bool IsSceneStory { get; set; }
        AvgSceneRoleData _avgSceneRoleData;
        bool m_StartMove;
        public ModelObj modelObj { get { return _modelObj; } }

        protected override void Update()
        {
            base.Update();
            // Movement, and with it the end callback after a walk, only happens while IsSceneStory
            // is true.
            if (!IsSceneStory)
            {
                return;
            }
            if (m_StartMove)
            {
                transform.LookAt(_avgSceneRoleData.targetPosition);
                // Stops within 0.5 units of the target. Each frame moves speed times frame time
                // along the direction, so speed 4 over a 0.02 s frame moves 0.08 units.
                if (Vector3.Distance(transform.position, _avgSceneRoleData.targetPosition) > 0.5f)
                {
                    Vector3 dir = (_avgSceneRoleData.targetPosition - transform.position).normalized;
                    transform.Translate(_avgSceneRoleData.speed * dir * Time.deltaTime, Space.World);
                }
                else
                {
                    m_StartMove = false;
                    SetEndRotation();
                    MoveEnd();
                }
            }
        }

        public void Init(AvgSceneRoleData avgSceneRoleData)
        {
            _avgSceneRoleData = avgSceneRoleData;
            // With startIsStay set, the role keeps its current position and rotation.
            if (!_avgSceneRoleData.startIsStay)
            {
                transform.position = _avgSceneRoleData.startPosition;
                transform.eulerAngles = _avgSceneRoleData.startEulerAngles;
            }
        }

        public void StartMove()
        {
            // 停留 不移动 直接结束
            if (_avgSceneRoleData.targetIsStay)
            {
                // The end callback is deferred to the next frame, so it never runs inside the
                // StartMove call itself.
                SuperTween.Instance.NextFrameCall(() =>
                {
                    End();
                });
            }
            else
            {
                m_StartMove = true;
                // Uses the model's own move animation when configured, otherwise "run".
                if (!string.IsNullOrEmpty(modelObj.avg_scene_move_anim))
                {
                    PlayAnimation(modelObj.avg_scene_move_anim, _avgSceneRoleData.ActFadeTime);
                }
                else
                {
                    PlayAnimation("run", _avgSceneRoleData.ActFadeTime);
                }
            }
        }

        void SetEndRotation()
        {
            transform.eulerAngles = _avgSceneRoleData.targetEulerAngles;
        }

        void MoveEnd()
        {
            // 不播放任何动作 播idle
            if (string.IsNullOrEmpty(modelObj.avg_model_defualt_act))
            {
                PlayAnim("idle");
            }
            else
            {
                PlayAnim(modelObj.avg_model_defualt_act);
            }
            End();
        }

        void End()
        {
            // 移动结束
            if (_avgSceneRoleData.moveEndCallback != null)
            {
                _avgSceneRoleData.moveEndCallback();
            }
        }

        void PlayAnimation(string poseName, float fadeTime = AvgConst.DefaultFadeTime)
        {
            this.CrossFade(poseName, fadeTime);
        }

        public void PlayAnimation()
        {
            // The [none] marker means no end animation is played.
            if (_avgSceneRoleData.moveEndPlayAnimName != AvgStringConst.sceneNoneKey)
            {
                PlayAnimation(_avgSceneRoleData.moveEndPlayAnimName, _avgSceneRoleData.ActFadeTime);
            }
        }

        public void ResetAnimationAndStop()
        {
            // The null check lets this run before Init. The idle reset happens only when the role
            // data asks for it, and the animation stops either way.
            if (_avgSceneRoleData != null && _avgSceneRoleData.NeedResetMotion)
            {
                PlayAnim("idle");
            }
            AnimStop();
        }

        public override void Dispose()
        {
            base.Dispose();
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
