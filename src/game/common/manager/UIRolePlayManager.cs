/*
 * Plays a hero's special pose animation and matching voice line on a UI role, choosing one random
 * index into the fashion's parallel act and voice arrays. For a `MainRole`, it listens for the
 * role's "pose_stop" event, and `PoseStop` then returns the role to "idle" and drops the listener.
 * `Dispose` stops the role voice and removes the listener for the role last played.
 */
using jalvonia.game.common.network;
using UnityEngine;
using Random = System.Random;
using game;
using game.common.config;
using game.common.manager;
using game.data;
using game.modules.battle;
using game.modules.firststart;
using game.modules.gamemain;
using Assets.Scripts.lib.superFunction;
using game.modules.fashion;

namespace game.common.manager
{
    /// <summary>
    /// UI角色播放动画管理
    /// </summary>
    public class UIRolePlayManager
    {
        private static UIRolePlayManager _instance;
        /// <summary>
        /// Single shared instance, created on first access.
        /// </summary>
        public static UIRolePlayManager Instance { get { return _instance ?? (_instance = new UIRolePlayManager()); } }


        private int _curHeroFashionId = 0;

        //角色冒泡一次显示前后两句
        private int _curPlayNum = 0;
        private int _maxPlayNum = 2;
        private bool _canPlayAnim = true;
        private MainRole _curRole;
        private FashionData _fashionData;

        /// <summary>
        /// 播放角色动作与语音
        /// </summary>
        public void PlayRole(FashionData fashionData, MainRole curRole)
        {
            // Unhooks the previous role before switching, so a stale role's "pose_stop" does not
            // call back into this manager.
            if (_curRole)
            {
                SuperFunction.Instance.RemoveEventListener(_curRole.gameObject, "pose_stop", PoseStop);
            }
            _curRole = curRole;
            _fashionData = fashionData;
            PlaySoundAndAnim();
        }

        public void PlayRole(FashionData fashionData, UIRole curRole)
        {
            // `Random.Range` with int bounds excludes the upper bound, so the index always falls
            // inside `HeroSpecialCvAct`. The same index is used in `HeroSpecialCv`, which must be
            // at least as long.
            int cvActIndex = UnityEngine.Random.Range(0, fashionData.HeroSpecialCvAct.Length);
            curRole.PlayAnim(fashionData.HeroSpecialCvAct[cvActIndex]);
            SoundPlay.Instance.PlayAvgVoice(fashionData.HeroSpecialCv[cvActIndex], AvgVoiceType.RoleVoice);
        }

        private void PlaySoundAndAnim()
        {
            int cvActIndex = UnityEngine.Random.Range(0, _fashionData.HeroSpecialCvAct.Length);
            // The listener is added before the clip starts, so a "pose_stop" raised by this pose
            // reaches `PoseStop`.
            SuperFunction.Instance.AddEventListener(_curRole.gameObject, "pose_stop", PoseStop);
            _curRole.GetComponent<Animation>().Play(_fashionData.HeroSpecialCvAct[cvActIndex]);
            SoundPlay.Instance.PlayAvgVoice(_fashionData.HeroSpecialCv[cvActIndex], AvgVoiceType.RoleVoice);
        }

        public void Dispose()
        {
            // Nothing is reset when no `MainRole` has been played yet, and that includes stopping
            // the voice.
            if (_curRole == null)
            {
                return;
            }
            _curPlayNum = 0;
            _curHeroFashionId = 0;
            _canPlayAnim = true;
            SoundPlay.Instance.StopAvgVoice(AvgVoiceType.RoleVoice, false);
            SuperFunction.Instance.RemoveEventListener(_curRole.gameObject, "pose_stop", PoseStop);
        }

        public void InitPlayAnimStatus()
        {
            _canPlayAnim = true;
        }

        public void PoseStop(SuperEvent se)
        {
            _canPlayAnim = true;
            if (_curRole)
            {
                SuperFunction.Instance.RemoveEventListener(_curRole.gameObject, "pose_stop", PoseStop);
                // Blends back to the "idle" clip once the pose ends.
                _curRole.GetComponent<Animation>().CrossFade("idle");
            }
        }
    }
}
