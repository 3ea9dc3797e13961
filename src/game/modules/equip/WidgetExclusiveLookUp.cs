/*
 * Panel listing what an exclusive equipment grants at each star from 1 to 5. Awake clones a row
 * template five times, and Open stores the model and rebuilds the rows by stepping an equipment
 * copy through one star per row. Stars already reached show plain text; later stars get the
 * alternate fate text or grey colouring. Clicking the backdrop closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using game.common.ui.events;
using jalvonia.game.common.ui;

namespace game.modules.equip
{
    public class WidgetExclusiveLookUp : ViewBase
    {
        [UIChild("Image_click")]
        private GameObject m_imgBack;
        [UIChild("Panel_content")]
        private Transform m_transParent;
        [UIChild("single_model")]
        private WidgetSingleProperty m_singleModel;
        private ExclusiveLookUpModel m_model;
        private List<WidgetSingleProperty> m_listData = new List<WidgetSingleProperty>();
        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_imgBack).onClick = OnImageBackClicked;
            CreateUIData();
            // Clones are made while the template is active, so they start visible; the template
            // itself is then hidden.
            m_singleModel.gameObject.SetActive(false);
        }
        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            m_model = model as ExclusiveLookUpModel;
            RefreshUI();
        }
        // 创建相关数据
        private void CreateUIData()
        {
            // Five rows, one per star. RefreshUI walks this list, so its count sets how many stars
            // are listed.
            for (int i = 0; i < 5; i++)
            {
                WidgetSingleProperty singlePro = GameObject.Instantiate(m_singleModel);
                singlePro.transform.SetParent(m_transParent);
                singlePro.transform.localPosition = Vector3.zero;
                singlePro.transform.localScale = Vector3.one;
                m_listData.Add(singlePro);
            }
        }
        // 刷新相关数据
        private void RefreshUI()
        {
            // Rows step a new EquipData, built from the model's message data, through stars 1 to
            // 5, and each row compares its star with the model's own star.
            EquipData equipData = new EquipData(m_model.EquipData.MsgData);
            for (int i = 0; i < m_listData.Count; i++)
            {
                equipData.SetStar(i + 1);
                string propertyStr = null;                
                // For example, with the model at star 3, rows 1 to 3 count as reached. Rows 4 and
                // 5 get the not-yet text: wakeup_10 for fate stars, and grey colour for property
                // stars.
                if (StaticConfig.AllEquipFate.ContainsKey(equipData.EquipStarId))
                {
                    int fateId = StaticConfig.AllEquipFate[equipData.EquipStarId][0];
                    HeroFateObj heroFate = StaticData.GetData<HeroFateObj>(fateId);

                    // 传奇英雄的羁绊
                    if (m_model.EquipData.Star >= i + 1)
                    {

                        propertyStr = TextCsv.Load("UI_equipment_wakeup_9", TextCsv.Load(heroFate.fate_name));
                    }
                    else // 下一个的羁绊
                    {
                        propertyStr = TextCsv.Load("UI_equipment_wakeup_10", TextCsv.Load(heroFate.fate_name));
                    }
                }
                else
                {
                    if (m_model.EquipData.Star >= i + 1)
                    {
                        propertyStr = EquipCommonUse.GetShowNewExclusivePropety(equipData, true);
                    }
                    else // 下一个的属性提取
                    {
                        // The grey colour tag marks properties not yet unlocked.
                        propertyStr = "<color=#B4B4B4FF>" + EquipCommonUse.GetShowNewExclusivePropety(equipData, true) + "</color>";
                    }
                    // 自己的属性
                    m_listData[i].SetData(i + 1, propertyStr);
                }
                // 自己的属性
                m_listData[i].SetData(i + 1, propertyStr);
                // Rows with null or empty text are hidden.
                m_listData[i].gameObject.SetActive(!string.IsNullOrEmpty(propertyStr));
            }
        }
        private void OnImageBackClicked(GameObject obj)
        {
            Back();
        }

    }
}
