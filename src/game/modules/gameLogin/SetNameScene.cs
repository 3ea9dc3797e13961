/*
 * Builds the scene shown around naming: one hero per entry in GameLoginLoading.AllHeroNames,
 * placed under children Hero_1, Hero_2 and so on, plus a hidden effect prefab. Each hero's action
 * string holds two clip parts separated by '%'. The first part plays as soon as the hero loads,
 * and the second when ShowHeroAction runs. Loading is asynchronous, so heroes and the effect
 * appear in m_arrAllHero and m_goEffect only as their callbacks return.
 */
using UnityEngine;
using Assets.Scripts.lib.publicTools;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.animatorFactoty;

namespace game.modules.gamelogin
{
    public class SetNameScene : MonoBehaviour
    {

        private LoginHeroController[] m_arrAllHero;
        [UIChildAttribute("effect")]
        private Transform m_effect;
        GameObject m_goEffect;
        List<Transform> m_listHeroTrans = new List<Transform>();
        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            // Hero names and actions are read by the same index, so AllHeroActions needs at least
            // as many entries as AllHeroNames.
            int heroNum = GameLoginLoading.Instance.AllHeroNames.Length;
            for(int i=0;i<heroNum;i++)
            {
                m_listHeroTrans.Add(PublicTools.FindChild(gameObject,"Hero_"+(i+1)).GetComponent<Transform>());
            }
            m_arrAllHero = new LoginHeroController[heroNum];
            var loadPath = "Assets/Prefabs/Effect/sence/eff_ladder_passway.prefab";
            GameObjectFactory.Instance.GetGameObject(loadPath, go =>
            {
                go.transform.SetParent(m_effect);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.transform.localRotation = Quaternion.identity;
                // The effect stays inactive until ShowHeroAction.
                go.SetActive(false);
                m_goEffect = go;
            },true);
            for (int i = 0; i < heroNum; i++)
            {
                var heroName = GameLoginLoading.Instance.AllHeroNames[i];
                var heroModelAction = GameLoginLoading.Instance.AllHeroActions[i];
                // Copying i gives each callback its own index. A for-loop variable is shared by
                // all the lambdas and would read heroNum by the time they run.
                var index = i;
                GetLoginRole(heroName, heroModelAction, m_listHeroTrans[index], (hero) =>
                {
                    hero.PlayAnim(heroModelAction.Split('%')[0]);
                    m_arrAllHero[index] = hero;
                });
            }
        }

        /// <summary>
        /// Expects every load to have finished; before that, m_goEffect or entries of m_arrAllHero
        /// are still null.
        /// </summary>
        public void ShowHeroAction()
        {
            
            m_goEffect.SetActive(true);
            for (int i = 0; i < m_arrAllHero.Length;i++)
            {
                m_arrAllHero[i].PlayAnim(GameLoginLoading.Instance.AllHeroActions[i].Split('%')[1]);
            }
        }

        public void GetLoginRole(string modelName, string modelAction, Transform parent, System.Action<LoginHeroController> callBack)
        {

            // Model "hero" with action "idle%win" gives clip names "heroidle" and "herowin". An
            // action without '%' makes Split('%')[1] throw.
            string[] anims = new string[2] { modelName + modelAction.Split('%')[0], modelName + modelAction.Split('%')[1] };
            System.Action<GameObject> loadComplete = go =>
            {
                go.transform.SetParent(parent);
				go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
                var GoScipts = go.AddComponent<LoginHeroController>();
                GoScipts.Init(modelName);
                var animction = go.GetComponent<Animation>();
                // The model stays hidden until both clips are attached, so it never shows without
                // its animations.
                go.SetActive(false);
                int loadNum = anims.Length;
                System.Action<AnimationClip, string, string> loadClip = (clip, name, cp) =>
                {
                    animction.AddClip(clip, name);
                    // The clip whose name contains "idle" becomes the default clip, under its full
                    // name.
                    if (name.Contains("idle"))
                    {
                        clip.name = name;
                        animction.clip = clip;
                    }
                    // Clips may load in either order. The counter reaches 0 only after both have
                    // arrived, and only then is the hero shown and handed to callBack.
                    loadNum--;
                    if (loadNum == 0)
                    {
                        go.SetActive(true);
                        callBack(GoScipts);
                    }
                };

                for (int i = 0; i < anims.Length; i++)
                {
                    // Copied so each load callback keeps its own clip name.
                    var tempName = anims[i];

                    var clipPath = "Assets/Prefabs/AnimationClip/" + modelName + "/" + anims[i] + ".anim";
                    AnimationClipFactory.Instance.GetAnimationClip(clipPath, tempClip =>
                    {
                        loadClip(tempClip, tempName, clipPath);
                    });
                }
            };
            var rolePath = "Assets/Prefabs/Characters/" + modelName + ".prefab";
            GameObjectFactory.Instance.GetGameObject(rolePath, loadComplete,true);

        }
    }
}
