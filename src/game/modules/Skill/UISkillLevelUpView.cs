/*
 * Level-up popup for a skill ball. Open takes a SkillLevelUpModel, fills the before and after star
 * rows, level labels and attack rate and value, loads the ball icon into both slots and plays a
 * sound. Clicking the Click object closes the alert, and Close clears both icons. LoadBollMaterial
 * builds a 3D ball with colored materials under each icon slot.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using game.data;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.materialFactoty;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.textureFactory;

namespace game.modules.Skill
{
    public class UISkillLevelUpView:jalvonia.game.common.ui.ViewBase
    {
        #region UI属性

        [UIChild("Image_skill1")] private GameObject _preSkillIcon;
        [UIChild("Image_skill2")] private GameObject _nextSkillIcon;
        [UIChild("Text_skillname")] private Text _skillName;
        [UIChild("Text_skill_num1")] private Text _preSkillLevelNum;
        [UIChild("Text_skill_num2")] private Text _nextSkillLevelNum;
        /// <summary>
        /// Each row has ten gray images, matching the UIList range of 1 to 10.
        /// </summary>
        [UIList("Image_gray1_", 1, 10)] private List<GameObject> _preStarList;
        [UIList("Image_gray2_", 1, 10)] private List<GameObject> _nextStarList;
        [UIChild("Text_gjl_num1")] private Text _preRate;
        [UIChild("Text_gjl_num2")] private Text _nextRate;
        [UIChild("Text_ew_num1")] private Text _preValue;
        [UIChild("Text_ew_num2")] private Text _nextValue;
        [UIChild("Click")] private GameObject _click;
       

        #endregion

        private SkillLevelUpModel _model;
        List<GameObject> bollList;
        private SkillObj _skillObj;

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(_click).onClick = OnCloseClick;
        }

        void Start()
        {
               
        }

        void Update()
        {
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            _model = model as SkillLevelUpModel;
            InitView();
             // The sound plays after the view is filled but before base.Open.
             SoundPlay.Instance.PlayEffectByID(56);
            base.Open(model);
        }

        public void OnCloseClick(GameObject go)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrianSkillLevelUp);
        }

        void InitView()
        {
            // Gray images are hidden up to the level count: with curSkillLevel 3, the first two of
            // the before row and the first three of the after row are hidden and the rest are
            // shown.
            for (int i = 0; i < _preStarList.Count; i++)
            {
                if (i < _model.curSkillLevel - 1)
                {
                    _preStarList[i].SetActive(false);
                }
                else
                {
                    _preStarList[i].SetActive(true);
                }
            }

            for (int i = 0; i < _nextStarList.Count; i++)
            {
                if (i < _model.curSkillLevel)
                {
                    _nextStarList[i].SetActive(false);
                }
                else
                {
                    _nextStarList[i].SetActive(true);
                }
            }
            _skillObj = StaticData.GetData<SkillObj>(_model.skillId);
            _skillName.text = TextCsv.Load(_skillObj.nameId);
            _preSkillLevelNum.text =TextCsv.Load("UI_Arbitrarily_Level",_model.curSkillLevel-1);
            _nextSkillLevelNum.text =TextCsv.Load("UI_Arbitrarily_Level",_model.curSkillLevel);

            // Before values come from SkillDataManager's skillAttributeCurData; after values come
            // from the hero's current skill data, truncated to int.
            _preRate.text=(SkillDataManager.Instance.skillAttributeCurData.attackRate+"%");
            _preValue.text=(SkillDataManager.Instance.skillAttributeCurData.attackValue.ToString());

            HeroData heroData = HeroDataManager.Instance.HeroDataDic[_model.heroId];
            // A Talent tree sets neither after field, so those texts keep whatever they held
            // before.
            if (_model.type == SkillTreeType.BigSkill)
            {
                _nextRate.text=((int)heroData.skillBigData.Attack_rate+"%");
                _nextValue.text= ((int)heroData.skillBigData.Attack_value).ToString();
            }
            else if (_model.type == SkillTreeType.SmallSkill)
            {
                _nextRate.text=((int)heroData.skillLittleData.Attack_rate+"%");
                _nextValue.text= ((int)heroData.skillLittleData.Attack_value).ToString();
            }

            LoadBollMainPic();


        }

        void LoadBollMainPic()
        {
           
            // Both slots load the same icon name, and each becomes visible only when its texture
            // finishes loading.
            TextureUtil.SetImageWithPng(_preSkillIcon, _model.iconName, GameUIPath.SkillBollIcon, () => {
                _preSkillIcon.GetComponent<CanvasGroup>().alpha =1;
            });
            TextureUtil.SetImageWithPng(_nextSkillIcon, _model.iconName, GameUIPath.SkillBollIcon, () => {
                _nextSkillIcon.GetComponent<CanvasGroup>().alpha =1;
            });



        }

        /// <summary>
        /// Resetting the sprite and alpha here keeps a stale icon from flashing on the next Open
        /// before the new load completes.
        /// </summary>
        public override void Close()
        {
            _preSkillIcon.GetComponent<Image>().sprite = null;
            _nextSkillIcon.GetComponent<Image>().sprite = null;
            _preSkillIcon.GetComponent<CanvasGroup>().alpha = 0;
            _nextSkillIcon.GetComponent<CanvasGroup>().alpha = 0;
            base.Close();
        }

       
       

        /// <summary>
        /// Spawns two ball prefabs, one under each icon slot, scaled by 100. Each gets the ball
        /// material for colorId plus a white picture material that receives the icon.
        /// </summary>
        void LoadBollMaterial(int colorId)
        {
            string[] colorArr = SkillTrainData.GetBollColor(colorId);
            colorArr[1] = "Assets/Prefabs/Material/skill_picture_wirte.mat";
            for (int i = 0; i < 2; i++)
            {
                // Copies i so each async callback sees its own index: 0 goes under the before slot
                // and 1 under the after slot.
                int index = i;
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/ui_skill_02.prefab", (go) =>
                {
                    bollList=new List<GameObject>();
                    bollList.Add(go);
                    MeshRenderer mesh = go.FindChild("Skill_ball").GetComponent<MeshRenderer>();
                    go.transform.localScale=new Vector3(100,100,100);  
                    if (index==0)
                    {
                        go.transform.SetParent(_preSkillIcon.transform,false);
                    }
                    else
                    {
                         go.transform.SetParent(_nextSkillIcon.transform,false);
                    }
                    MaterialFactory.Instance.GetMaterials(colorArr, (mats) =>
                    {
                        mesh.materials = mats;
                        TextureFactory.Instance.GetTexture<Sprite>("Assets/UIResource/Icon/SkillBollIcon/" + _model.iconName + ".png", (sprite) =>
                        {
                            // Material index 1 is the picture slot; scale (1, -1) with offset (0,
                            // 1) flips the texture vertically.
                            mesh.materials[1].mainTexture = sprite.texture;
                            mesh.materials[1].mainTextureScale = new Vector2(1, -1);
                            mesh.materials[1].mainTextureOffset = new Vector2(0, 1);
                        }, false);

                    });
                }, true);
            }

        }
    }
}
