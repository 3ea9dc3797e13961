/*
 * Builds character GameObjects from a ModelObj by loading a prefab through GameObjectFactory and
 * attaching animation. The two GetRole<T> overloads add a RoleController of type T and fill a
 * legacy Animation component with clips from AnimationClipFactory, chosen by AnimationClipType.
 * The other overloads set an Animator controller from AnimatorFactory, chosen by AnimatorCtrlType
 * or by the model's UI animator. Each style has a callback form, which keeps the object inactive
 * until its animation assets arrive and then hands it over, and a form that returns the object
 * directly. Spring bones from RoleSpringBoneManager are added when requested.
 */
using System;
using UnityEngine;
using game.data;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.manager;

namespace game.common.roleFactory
{
	public class RoleFactory
	{
        private static RoleFactory _instance;

        /// <summary>
        /// Created on first access and reused afterwards; the class holds no other state, so every
        /// call works only from its arguments.
        /// </summary>
        public static RoleFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RoleFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Callback form: the prefab path comes from modelObj.name, and each clip path is
        /// action_folder_name plus a clip name. For example, folder hero01 with clip hero01_attack
        /// gives Assets/Prefabs/AnimationClip/hero01/hero01_attack.anim. _callBack receives the
        /// object only after its clips are added.
        /// </summary>
        public void GetRole<T>(ModelObj modelObj, AnimationClipType animType, Action<GameObject> _callBack,bool needSpringBone=false, bool isCache = true) where T : RoleController
        {
            // A type not listed here leaves anims null, and the loader reads anims.Length, so only
            // these types are supported.
            string[] anims = null;

            if (animType == AnimationClipType.ui)
            {
                anims = modelObj.ui_anim;
            }
            else if (animType == AnimationClipType.attack)
            {
                anims = modelObj.attack_anim;
            }
            else if (animType == AnimationClipType.main)
            {
                anims = modelObj.main_anim;
            }
            else if (animType == AnimationClipType.guildTrain)
            {
                anims = modelObj.guild_train_anim;
            }
            else if (animType == AnimationClipType.guildRobot)
            {
                // Fixed clip names; each is stored under the part after its last underscore, here
                // injure and standby.
                anims = new string[] { "I_robot_01_injure", "I_robot_01_standby" };
            }
            else if (animType == AnimationClipType.avgRole)
            {
                anims = modelObj.avg_anim;
            }
            else if (animType == AnimationClipType.mysteriousShop)
            {
                anims = modelObj.mysterious_shop_anim;
            }
            else if (animType == AnimationClipType.arrow)
            {
                anims = modelObj.arrow_anim;
            }
            else if (animType == AnimationClipType.gameLogin)
            {
                // For a model named hero the clips are hero_aislestandby and hero_aisleidle,
                // stored as aislestandby and aisleidle, so neither becomes the default idle clip.
                anims = new string[] { modelObj.name + "_aislestandby", modelObj.name + "_aisleidle" };
            }

            // Runs once the prefab instance exists. The object is hidden while its clips load, so
            // it is not shown before they are attached.
            Action<GameObject> tempAction = (go)=>{

                if (needSpringBone) {
                    RoleSpringBoneManager.Instance.AddSpringBone(go, modelObj);
                }

                RoleController role = go.AddComponent<T>();
                role.Init(modelObj);

                var animction = go.GetComponent<Animation>();
                go.SetActive(false);

                // Counts the clips still outstanding; whichever load finishes last activates the
                // object and calls _callBack, whether the loads complete synchronously or later.
                int loadNum = anims.Length;

                Action<AnimationClip, string,string> loadClip = (clip, name,cp) =>
                {
                    // The clip key is the text after the last underscore, so hero_attack becomes
                    // attack; a name with no underscore is kept whole, because LastIndexOf returns
                    // -1.
                    string temp = name.Substring(name.LastIndexOf('_') + 1);
                    animction.AddClip(clip, temp);
                    // A clip keyed idle is also renamed and made the default clip of the Animation
                    // component.
                    if (temp == "idle")
                    {
                        clip.name = temp;
                        animction.clip = clip;
                    }

                    // AddUseNum is called once for each added clip, with the path the clip was
                    // loaded from.
                    AnimationClipFactory.Instance.AddUseNum(cp);

                    --loadNum;
                    if (loadNum == 0)
                    {
                        go.SetActive(true);
                        _callBack(go);

                    }
                };

                // With no clip names the counter in loadClip never reaches zero, so the object is
                // shown and handed back here; the loop below then does nothing.
                if (anims.Length < 1)
                {
                    SuperDebug.LogErrorFormat("模型id：{0}没有要加载的动画", modelObj.ID);
                    go.SetActive(true);
                    _callBack(go);
                }

                for (int i = 0; i < anims.Length; i++)
                {
                    // The name and path are copied into per-iteration locals because the clip
                    // callback may run after the loop, when the shared variable i would already
                    // equal anims.Length.
                    var tempName = anims[i];
                    string clipPath = "Assets/Prefabs/AnimationClip/" + modelObj.action_folder_name + "/" + anims[i] + ".anim";
                    AnimationClipFactory.Instance.GetAnimationClip(clipPath, (tempClip) =>
                    {
                        loadClip(tempClip, tempName, clipPath);
                    });
                    
                }

            };

            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters/" + modelObj.name + ".prefab", tempAction, true, isCache);
        }

        /// <summary>
        /// Synchronous form: the prefab and every clip are fetched with null callbacks, and their
        /// return values are used at once. Unlike the callback form, it adds no spring bones, keeps
        /// the object active and picks no default idle clip; clip keys and use counts follow the
        /// same rules.
        /// </summary>
        public GameObject GetRole<T>(ModelObj modelObj, AnimationClipType animType) where T : RoleController
        {
			string[] anims = null;

			if (animType == AnimationClipType.ui)
			{
				anims = modelObj.ui_anim;
			}
			else if (animType == AnimationClipType.attack)
			{
				anims = modelObj.attack_anim;
			}
			else if (animType == AnimationClipType.main)
			{
				anims = modelObj.main_anim;
			}
            else if (animType == AnimationClipType.guildTrain)
            {
                anims = modelObj.guild_train_anim;
            }
            else if (animType == AnimationClipType.guildRobot)
            {
                anims = new string[] { "I_robot_01_injure", "I_robot_01_standby" };
            }
            else if (animType == AnimationClipType.avgRole)
            {
                anims = modelObj.avg_anim;
            }
            else if (animType == AnimationClipType.mysteriousShop)
            {
                anims = modelObj.mysterious_shop_anim;
            }
            else if (animType == AnimationClipType.arrow)
            {
                anims = modelObj.arrow_anim;
            }
            else if (animType == AnimationClipType.gameLogin)
            {
                anims = new string[] { modelObj.name + "_aislestandby", modelObj.name + "_aisleidle" };
            }

            // Caching is always requested here, while in the callback form isCache is a parameter.
            var go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters/" + modelObj.name + ".prefab", null, true, true);

            RoleController role = go.AddComponent<T>();
            role.Init(modelObj);

            var animction = go.GetComponent<Animation>();
            for (int i = 0; i < anims.Length; i++)
            {
                string clipPath = "Assets/Prefabs/AnimationClip/" + modelObj.action_folder_name + "/" + anims[i] + ".anim";
                var info = AnimationClipFactory.Instance.GetAnimationClip(clipPath, null);
                string temp = anims[i].Substring(anims[i].LastIndexOf('_') + 1);
                animction.AddClip(info, temp);
                AnimationClipFactory.Instance.AddUseNum(clipPath);
            }

            return go;
        }


        /// <summary>
        /// Loads the UI prefab named by ui_name, adds a UIRole and hides it until the controller
        /// named by hero_ui_animator arrives. The controller is then set on the existing Animator,
        /// or on a new one, before role.Init runs, so Init sees the final controller. AddUseNum is
        /// called once with the loaded controller.
        /// </summary>
        public void GetUIRole(ModelObj modelObj, Action<game.modules.gamemain.UIRole> _callBack, bool needSpringBone = false) {
            string animatorName = modelObj.hero_ui_animator;

            game.modules.gamemain.UIRole role = null;

            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters_UI/" + modelObj.ui_name + ".prefab", delegate (GameObject go) {

                role = go.AddComponent<game.modules.gamemain.UIRole>();

                if (needSpringBone) {
                    RoleSpringBoneManager.Instance.AddSpringBone(go, modelObj);
                }

                role.gameObject.SetActive(false);

                AnimatorFactory.Instance.GetAnimator("Assets/Prefabs/AnimatorController/UI/" + animatorName + ".controller", (runtimeAnim) =>
                { 
                    AnimatorFactory.Instance.AddUseNum(runtimeAnim);

                    role.gameObject.SetActive(true);

                    var tempAnimator = role.GetComponent<Animator>();
                    if (tempAnimator != null)
                    {
                        tempAnimator.runtimeAnimatorController = runtimeAnim;
                    }
                    else
                    {
                        role.gameObject.AddComponent<Animator>().runtimeAnimatorController = runtimeAnim;
                    }

                    role.Init(modelObj);
                    _callBack(role);
                });
            }, true);
        }



        /// <summary>
        /// The controller name is the first entry of the ui, attack or arrow clip list, so that
        /// list must not be empty, or hero_show_animator for drawcard. Any other type leaves the
        /// name null, which string concatenation turns into an empty name in the path.
        /// </summary>
        public void GetRole(ModelObj modelObj, AnimatorCtrlType animType, Action<GameObject> _callBack, bool needSpringBone = false)
        {
            string animatorName = null;
            GameObject role = null;

            if (animType == AnimatorCtrlType.ui)
            {
                animatorName = modelObj.ui_anim[0];
            }
            else if (animType == AnimatorCtrlType.attack)
            {
                animatorName = modelObj.attack_anim[0];
            }
            else if (animType == AnimatorCtrlType.arrow)
            {
                animatorName = modelObj.arrow_anim[0];
            }
            else if (animType == AnimatorCtrlType.drawcard)
            {
                animatorName = modelObj.hero_show_animator;
            }


            // No RoleController is added here; the caller receives the bare object with its
            // Animator set.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters/" + modelObj.name + ".prefab", delegate (GameObject go)
            {
                role = go;

                if (needSpringBone) {
                    RoleSpringBoneManager.Instance.AddSpringBone(go, modelObj);
                }

                role.SetActive(false);

                AnimatorFactory.Instance.GetAnimator("Assets/Prefabs/AnimatorController/" + animatorName + ".controller", (runtimeAnim) =>
                {
                    role.SetActive(true);

                    var tempAnimator = role.GetComponent<Animator>();
                    if (tempAnimator != null)
                    {
                        tempAnimator.runtimeAnimatorController = runtimeAnim;
                    }
                    else
                    {
                        role.AddComponent<Animator>().runtimeAnimatorController = runtimeAnim;
                    }

                    _callBack(role);
                });
            },true);
        }

        /// <summary>
        /// Synchronous counterpart of the callback overload above, with the same controller choice;
        /// spring bones are added before the controller is set, and the object is not deactivated.
        /// </summary>
        public GameObject GetRole(ModelObj modelObj, AnimatorCtrlType animType, bool needSpringBone = false)
        {
            string animatorName = null;
            GameObject role = null;

            if (animType == AnimatorCtrlType.ui)
            {
                animatorName = modelObj.ui_anim[0];
            }
            else if (animType == AnimatorCtrlType.attack)
            {
                animatorName = modelObj.attack_anim[0];
            }
            else if (animType == AnimatorCtrlType.arrow)
            {
                animatorName = modelObj.arrow_anim[0];
            }
            else if (animType == AnimatorCtrlType.drawcard)
            {
                animatorName = modelObj.hero_show_animator;
            }

            role = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters/" + modelObj.name + ".prefab", null, true);
            if (needSpringBone) {
                RoleSpringBoneManager.Instance.AddSpringBone(role, modelObj);
            }

            var anim = AnimatorFactory.Instance.GetAnimator("Assets/Prefabs/AnimatorController/" + animatorName + ".controller", null);
            var tempAnimator = role.GetComponent<Animator>();
            if (tempAnimator != null)
            {
                tempAnimator.runtimeAnimatorController = anim;
            }
            else
            {
                role.AddComponent<Animator>().runtimeAnimatorController = anim;
            }

            return role;
        }

        /// <summary>
        /// Loads from Characters_UI by ui_name but, unlike the callback GetUIRole, picks the
        /// controller by animType from the shared AnimatorController folder and adds no UIRole
        /// component.
        /// </summary>
        public GameObject GetUIRole(ModelObj modelObj, AnimatorCtrlType animType, bool needSpringBone = false)
        {
            string animatorName = null;
            GameObject role = null;

            if (animType == AnimatorCtrlType.ui)
            {
                animatorName = modelObj.ui_anim[0];
            }
            else if (animType == AnimatorCtrlType.attack)
            {
                animatorName = modelObj.attack_anim[0];
            }
            else if (animType == AnimatorCtrlType.arrow)
            {
                animatorName = modelObj.arrow_anim[0];
            }
            else if (animType == AnimatorCtrlType.drawcard)
            {
                animatorName = modelObj.hero_show_animator;
            }

            role = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters_UI/" + modelObj.ui_name + ".prefab", null, true);
            if (needSpringBone) {
                RoleSpringBoneManager.Instance.AddSpringBone(role, modelObj);
            }

            var anim = AnimatorFactory.Instance.GetAnimator("Assets/Prefabs/AnimatorController/" + animatorName + ".controller", null);
            var tempAnimator = role.GetComponent<Animator>();
            if (tempAnimator != null)
            {
                tempAnimator.runtimeAnimatorController = anim;
            }
            else
            {
                role.AddComponent<Animator>().runtimeAnimatorController = anim;
            }

            return role;
        }
    }
}
