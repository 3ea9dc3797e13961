/*
 * Drives one skill ball in a 3D skill tree view by scaling and skinning it, showing its level
 * stars, playing its effects and passing on clicks. SetData stores a BollItemData and runs
 * InitBoll. InitBoll decides whether the ball is open, then picks materials through
 * LoadBollMaterial and lays out stars through SetMaxStarNum. UpdateBollData later re-reads levels
 * to add star and unlock effects. Awake must run before SetData, because it finds the mesh
 * renderer and animator that the other methods use. Clicks arrive as a "GetMouseClick" event and
 * leave as a "ClickBoll" event carrying this component.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using MsgPb;
using Assets.Scripts.lib.materialFactoty;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.textureFactory;

namespace game.modules.Skill
{
    public class SkillBollItem : MonoBehaviour
    {
        [UIChild("Skill_ball")]
        private GameObject _bollObj;
        /// <summary>
        /// SetMaxStarNum walks the open and closed star lists with the same index, so the closed
        /// list needs at least as many entries as the open list.
        /// </summary>
        [UIList("skill_Level_open_", 1, 10)]
        private List<GameObject> _bollPointOpenList;
        [UIList("skill_Level_close_", 1, 10)]
        private List<GameObject> _bollPointCloseList;
        [UIChild("eff_ui_bollRoot_click")]
        private GameObject _effClickObj;
        [UIChild("skill_ball_srb")]
        private GameObject _redPointObj;

        /// <summary>
        /// PlayAnim sets triggers on this animator, which sits on this object.
        /// </summary>
        private Animator _bollAnimator;
        /// <summary>
        /// This is the renderer of the ball mesh, and slot 1 of its materials receives the icon
        /// texture.
        /// </summary>
        private MeshRenderer _meshRenderer;
        [UIChild("eff_ui_bollRoot_loop")]
        private GameObject _effLoopObj;
        [UIChild("eff_ui_bollRoot_unlock")]
        private GameObject _effUnlockObj;
        /// <summary>
        /// Holds the level of a main skill ball, taken from hero skill data. UpdateBollData
        /// compares against it to skip refreshes when the level has not changed.
        /// </summary>
        private int _mainBollLv;

        private BollItemData _itemData;
        /// <summary>
        /// LoadBollMaterial reads this flag to choose the gray or lit picture material, so it must
        /// be set before that call.
        /// </summary>
        public bool IsOpen = false;

        private List<List<UnLockData>> _unlockList;

        private herobuff _herobuff;

        private bool _isShowPoint;

        public bool IsShowClickEffect
        {
            set { _effClickObj.SetActive(value); }
        }

        public bool IsShowLoopEffect
        {
            set { _effLoopObj.SetActive(value); }
        }

        public bool IsShowUnlockEffect
        {
            set { _effUnlockObj.SetActive(value); }
        }

        public int MainBollLv
        {
            get { return _mainBollLv; }
        }

        public BollItemData ItemData
        {
            get { return _itemData; }
        }

        void Awake()
        {
            this.InitAllChildren();
            _meshRenderer = _bollObj.GetComponent<MeshRenderer>();
            _bollAnimator = GetComponent<Animator>();
            SuperFunction.Instance.AddEventListener(gameObject, "GetMouseClick", OnBollRaycast);
        }

        public void SetData(BollItemData itemData)
        {
            _itemData = itemData;
            InitBoll();

        }

        /// <summary>
        /// A main skill ball is always open. With selectIndex -1 it shows level 1, otherwise the
        /// hero's skill level. Any other ball is open only when its herobuff level is above zero: a
        /// level of 3 lights three stars, while a null buff or level 0 uses color 0 and lights
        /// none.
        /// </summary>
        private void InitBoll()
        {

            if (_itemData.isMainBoll)
            {
                // Main balls scale their parent to 1.25 and all others to 0.85.
                transform.parent.localScale=new Vector3(1.25f,1.25f,1.25f);//新图标大小
            }
            else
            {
                transform.parent.localScale = new Vector3(0.85f,0.85f,0.85f);//新图标大小
                
            }

            if (_itemData.isMainBoll && _itemData.PointType == PointType.Skill)
            {
                IsOpen = true;
                if (_itemData.selectIndex == -1)
                {
                    LoadBollMaterial(_itemData.colorId);
                    _mainBollLv = 1;
                    SetMaxStarNum(_mainBollLv);
                }
                else
                {
                    LoadBollMaterial(_itemData.colorId);
                    var heroData = HeroDataManager.Instance.HeroDataDic[_itemData.heroId];
                    var skillData = hero.HeroCommon.GetSkillData(heroData, _itemData.pointId);
                    _mainBollLv = skillData.level;
                    SetMaxStarNum(_mainBollLv);
                }
                _redPointObj.SetActive(false);
            }
            else
            {
                IsOpen = (_itemData.herobuff != null && _itemData.herobuff.lv > 0);
                if (IsOpen)
                {
                    LoadBollMaterial(_itemData.colorId);
                    SetMaxStarNum(_itemData.herobuff.lv);
                }
                else
                {
                    LoadBollMaterial(0);
                    SetMaxStarNum(0);
                }
            }
        }

        /// <summary>
        /// Refreshes the ball after a level change and passes isAddStar as true, so the newest lit
        /// star gets a birth effect. A main skill ball returns early when its level is unchanged,
        /// for example a stored 2 against a skill level that is still 2.
        /// </summary>
        public void UpdateBollData()
        {
            if (_itemData.isMainBoll && _itemData.PointType == PointType.Skill)
            {
                var heroData = HeroDataManager.Instance.HeroDataDic[_itemData.heroId];
                var skillData = hero.HeroCommon.GetSkillData(heroData, _itemData.pointId);
                if (_mainBollLv == skillData.level)
                {
                    return;
                }
                else
                {
                    _mainBollLv = skillData.level;
                    SetMaxStarNum(_mainBollLv,true);
                }
            }
            else
            {
                SetMaxStarNum(_itemData.herobuff.lv,true);
                
            }
            // A ball that was locked and now has a buff level above zero is opened here. It plays
            // the unlock effect and swaps to its own color. Because IsOpen then stays true, this
            // branch runs at most once per item.
            if (!IsOpen && _itemData.herobuff.lv > 0)
            {
                IsOpen = true;
                IsShowUnlockEffect = true;
                LoadBollMaterial(_itemData.colorId);
            }
        }
        public void RedPointCtrl(bool isShowPoint)
        {
            _redPointObj.SetActive(isShowPoint);
        }

        /// <summary>
        /// Gets the material path array for the color and, for main and buff-main balls, replaces
        /// slot 1 with the gray or lit picture material based on IsOpen. It loads the materials,
        /// then loads the icon sprite into slot 1. A locked buff-main ball also uses the icon name
        /// with "_gray" appended.
        /// </summary>
        private void LoadBollMaterial(int colorId)
        {
            var iconName = _itemData.IconName;
            string[] materialName = SkillTrainData.GetBollColor(colorId);
            if (ItemData.isMainBoll)
            {
                if (!IsOpen)
                {
                    materialName[1] = "Assets/Prefabs/Material/skill_picture_gray.mat";
                }
                else
                {
                    materialName[1] = "Assets/Prefabs/Material/skill_picture_wirte.mat";
                }
            }
            else
            {
                if (ItemData.isBuffMain)
                {
                    if (!IsOpen)
                    {
                        iconName = _itemData.IconName+"_gray";
                        materialName[1] = "Assets/Prefabs/Material/skill_picture_gray.mat";
                    }
                    else
                    {
                        materialName[1] = "Assets/Prefabs/Material/skill_picture_wirte.mat";
                    }
                }
            }
            MaterialFactory.Instance.GetMaterials(materialName, delegate (Material[] mats)
            {
                // Both callbacks run after asynchronous loads, and the ball may be destroyed by
                // then; Unity's overloaded equality makes a destroyed renderer compare equal to
                // null.
                if (_meshRenderer != null)
                {
                    _meshRenderer.materials = mats;
                    TextureFactory.Instance.GetTexture<Sprite>("Assets/UIResource/Icon/SkillBollIcon/" + iconName + ".png", delegate (Sprite sprite)
                    {
                        if (_meshRenderer != null)
                        {
                            _meshRenderer.materials[1].mainTexture = sprite.texture;
                            // A scale of (1, -1) with an offset of (0, 1) flips the texture
                            // vertically on the mesh.
                            _meshRenderer.materials[1].mainTextureScale = new Vector2(1, -1);
                            _meshRenderer.materials[1].mainTextureOffset = new Vector2(0, 1);
                        }
                    }, false);

                }
            });

        }

        /// <summary>
        /// For each slot i: when maxLevel is 1, or i is at or beyond maxLevel, both stars are
        /// hidden. Otherwise the open star shows when i is below curNum, and the closed star shows
        /// in its place when i is not. For example, maxLevel 5 with curNum 3 gives open slots 0 to
        /// 2, closed slots 3 and 4, and hidden slots above those.
        /// </summary>
        public void SetMaxStarNum(int curNum,bool isAddStar=false)
        {

            for (var i = 0; i < _bollPointOpenList.Count; i++)
            {
                if (_itemData.maxLevel == 1)
                {
                    _bollPointOpenList[i].SetActive(false);
                    _bollPointCloseList[i].SetActive(false);
                }
                else
                {
                    if (i < _itemData.maxLevel)
                    {
                        if (i < curNum)
                        {
                            if (isAddStar && i==curNum-1)
                            {
                                // A C# for loop shares one variable across iterations, so this
                                // copy keeps the slot the callback needs instead of the loop's
                                // final value.
                                var index = i;
                                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ui_bollRoot_Bornstar.prefab", (go) =>
                                {
                                    if (_bollPointOpenList[index] != null)
                                    {
                                        go.transform.SetParent(_bollPointOpenList[index].transform, false);
                                    }
                                }, true);
                            }
                            _bollPointOpenList[i].SetActive(true);
                        }
                        else
                        {
                            _bollPointOpenList[i].SetActive(false);
                            _bollPointCloseList[i].SetActive(true);
                        }
                    }
                    else
                    {
                        _bollPointOpenList[i].SetActive(false);
                        _bollPointCloseList[i].SetActive(false);
                    }
                }
            }

        }

        /// <summary>
        /// Returns the open star for the current buff level, so level 4 gives index 3. A level of 0
        /// would index -1.
        /// </summary>
        public GameObject GetCurNewStar()
        {
            return _bollPointOpenList[_itemData.herobuff.lv-1];
        }

        /// <summary>
        /// Forwards the click only when the panel manager accepts 3D mouse events for the skill
        /// training module. It then dispatches "ClickBoll" with this component in data[0].
        /// </summary>
        private void OnBollRaycast(SuperEvent se)
        {
            if (DOAUIPanelManager.Instance.Recieve3DMouseEvent(ModuleVoAssemble.TrianSkill))
            {
                var simpleEvent = new SimpleEvent("ClickBoll");
                simpleEvent.data = new object[1];
                simpleEvent.data[0] = GetComponent<SkillBollItem>();
                EventBus.Instance.Dispatch(simpleEvent);
            }
        }

        public void OnClickAnim()
        {
            PlayAnim("touch");
        }

        /// <summary>
        /// Fires the named animator trigger; OnClickAnim uses "touch".
        /// </summary>
        public void PlayAnim(string name)
        {
            _bollAnimator.SetTrigger(name);
        }
        /// <summary>
        /// Destroys the whole game object, not only this component.
        /// </summary>
        public void Dispose()
        {
            Destroy(gameObject);
        }

    }


    /// <summary>
    /// Holds red dot state for the skill tree; treeCanLevelUpFirst starts at -1 until it is
    /// assigned.
    /// </summary>
    public class SkillTreeRedDot
    {
        public bool allTree;
        public int treeCanLevelUpFirst = -1;
    }

}
