/*
 * Plays a model's animations by action name, prefixing the model name set in Init, so Init must
 * run before PlayAnim.
 */
using UnityEngine;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.animatorFactoty;

namespace game.modules.gamelogin
{
    public class LoginHeroController:MonoBehaviour
    {
        private string m_modelName;
        [UIChildAttribute("this")]
        private Animation m_anim;
        public void PlayAnim(string action)
        {
            // The action "none" plays nothing. Clips are looked up as modelName + action, e.g.
            // "hero" and "idle" give "heroidle", and playback restarts from time 0.
            if (action == "none")
                return;
            if(m_anim==null)
            {
                return;
            }
            m_anim.Play(m_modelName + action);
            m_anim[m_modelName + action].time = 0;
            m_anim.clip = m_anim.GetClip(m_modelName + action);//为了检测当前动作播放完了吗？
        }
        public void Init(string modelName)
        {
            m_modelName = modelName;
        }
        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
        }
    }
}
