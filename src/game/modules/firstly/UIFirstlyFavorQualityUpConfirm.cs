/*
 * Confirmation popup shown when a favor quality rises. It shows the old and new quality title
 * images and sente numbers from a FavorLvUpModel, and one award item in each award slot that has
 * an award. Awake builds one goods prefab per slot, and Open fills them from the model before
 * opening the panel. Tapping the shade closes the popup, but only once the opening animation has
 * nearly finished.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using Assets.Scripts.lib.gameObjectFactory;
using AssemblyCSharp;
using System;
using System.Collections.Generic;
namespace game.modules.firstly
{
    public class UIFirstlyFavorQualityUpConfirm : ViewBase
    {
        [UIChild("Text_xsz_num")]
        private Text m_SenteNum;

        [UIChild("Text_new_xsz_num")]
        private Text m_NewSenteNum;

        [UIChild("Image_title_icon")]
        private GameObject m_SenteImage;

        [UIChild("Image_new_title_icon")]
        private GameObject m_NewSenteImage;

        [UIChild("Image_title_icon")]
        private Image m_OldSenteImage;

        [UIList("Image_icon", 1, 2, false)]
        private List<Transform> m_AwardPosTrans;

        [UIChild("Image_shade")]
        private GameObject m_Mask;

        private Animator m_PrefabAnimator;
        private FavorLvUpModel m_ModelData;
        private GameObject[] m_ItemPrefArray;
        private UIItemHead[] m_ItemHeadArray;
        private int m_AwardNum;


        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_Mask).onClick = OnCloseBtnClicked;
            m_PrefabAnimator = gameObject.GetComponent<Animator>();
            // There is one award item per slot. InitView reads AwardArray up to this count, so the
            // model must supply at least that many awards.
            m_AwardNum = m_AwardPosTrans.Count;
            m_ItemPrefArray = new GameObject[m_AwardNum];
            m_ItemHeadArray = new UIItemHead[m_AwardNum];
            for (int i = 0; i < m_AwardNum; i++)
            {
                if (m_ItemPrefArray[i] == null)
                {
                    m_ItemPrefArray[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                    m_ItemPrefArray[i].transform.SetParent(m_AwardPosTrans[i]);
                    m_ItemPrefArray[i].transform.localPosition = Vector3.zero;
                    m_ItemPrefArray[i].transform.localScale = Vector3.one;
                    // The generic item component is removed, and a UIItemHead displays the award
                    // instead.
                    UIItem item = m_ItemPrefArray[i].GetComponent<UIItem>();
                    if (item != null)
                    {
                        UnityEngine.Object.Destroy(item);
                    }
                }
                m_ItemHeadArray[i] = m_ItemPrefArray[i].GetComponent<UIItemHead>();
                if (m_ItemHeadArray[i] == null)
                {
                    m_ItemHeadArray[i] = m_ItemPrefArray[i].AddComponent<UIItemHead>();
                }
            }
        }

        public override void Open(PanelModelBase model)
        {
            // Requires a FavorLvUpModel; with any other model the cast yields null.
            m_ModelData = model as FavorLvUpModel;
            InitView();
            base.Open(model);
        }

        private void InitView()
        {
            // Each title image is resized to its native size once its texture has loaded.
            TextureUtil.SetImageWithPng(m_SenteImage, FirstActionValueManager.Instance.GetQualityTitleImageName(m_ModelData.LastQuality), GameUIPath.LoadBg, () => {
                m_SenteImage.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
            });
            TextureUtil.SetImageWithPng(m_NewSenteImage, FirstActionValueManager.Instance.GetQualityTitleImageName(m_ModelData.CurrentQuality), GameUIPath.LoadBg, () => {
                m_NewSenteImage.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
            });
            m_SenteNum.text = m_ModelData.LastSenteNum.ToString();
            m_NewSenteNum.text = m_ModelData.CurrentSenteNum.ToString();

            for (int i = 0; i < m_AwardNum; i++)
            {
                // Slots whose award count is 0 are hidden, so an award array with only one
                // non-zero entry shows a single item.
                if (m_ModelData.AwardArray[i].num == 0)
                {
                    m_ItemPrefArray[i].SetActive(false);
                }else
                {                    
                    m_ItemPrefArray[i].SetActive(true);
                    m_ItemHeadArray[i].SetItemInfo(m_ModelData.AwardArray[i],true,true);
                }
            }

        }

        private void OnCloseBtnClicked(GameObject obj)
        {
            // Clicks are ignored until layer 0 of the animator is at least 99% through its current
            // state, so the opening animation cannot be cut short.
            if (m_PrefabAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.99f)
            {
                return;
            }
            Back();
        }

    }
}
