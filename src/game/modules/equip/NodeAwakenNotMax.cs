/*
 * Drives the awaken view for equipment below the top star. It shows current versus next-star
 * stats, the fate or skill unlocked at the next star and the required materials, and it sends the
 * awaken request. Awake binds child widgets and loads two prefabs, an equipment icon and a goods
 * slot, through callbacks that re-run SetData once those items exist. SetData may therefore run
 * before or after the loads: parts whose widgets are not built yet are skipped and filled on the
 * later call. On a successful server reply a short frame effect plays, and then OnAwakenSuccess is
 * raised with the current equipment data.
 */
using jalvonia.game.common.manager;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.info.data;
using jalvonia.game.common.network;
using game.modules.guild;
using MsgPb;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.superGraphicRaycast;
using utils;
using System.Collections;
using System;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using game.common;
using game.common.ui.events;

namespace game.modules.equip
{
    public class NodeAwakenNotMax : MonoBehaviour, INodeUpgradeBase
    {
        private EquipData m_equipData;
        /// <summary>
        /// Equipment advanced one star, fed to the next-star icon.
        /// </summary>
        private EquipData m_nextEquipData;
        [UIChild("Text_equip_desc")]
        private Text m_equipDesc;//描述
        [UIChild("btn_equip_exclusive_jx")]
        private GameObject m_btnAwaken;//按钮
        [UIChild("Image_equip_exclusive_gold")]
        private Image m_imgCurrency;//升星的消耗货币图片
        [UIChild("Text_equip_exclusive_gold_num")]
        private Text m_textCurrencyNum;//升星的消耗数量 。
        /// <summary>
        /// Parent slots for material items; one EquipNormalMaterialItem is instantiated under each
        /// when the goods prefab loads.
        /// </summary>
        [UIList("equip_quality_goods_", 1, 2)]
        private List<Transform> m_listMaterialsTrans;

        [UIChild("Text_equip_1")]
        private Text m_textEquipNow1;
        [UIChild("Text_equip_2")]
        private Text m_textEquipNext1;
        [UIChild("Text_equip_1_2")]
        private Text m_textEquipNow2;
        [UIChild("Text_equip_2_2")]
        private Text m_textEquipNext2;
        [UIChild("comp_property2")]
        private GameObject m_compProperty2;//第二行属性控制
        /// <summary>
        /// Filled only by the goods prefab callback in Awake, so it stays empty until then and the
        /// material loop in SetData does nothing.
        /// </summary>
        private List<EquipNormalMaterialItem> m_listMaterials = new List<EquipNormalMaterialItem>();
        [UIChild("Text_equip_desc_name")]
        private Text m_textFate;
        /// <summary>
        /// Current and next-star icons. They are null until the equipment prefab has loaded, which
        /// SetData checks before using them.
        /// </summary>
        private UIEquipItem m_equipNow;
        private UIEquipItem m_equipNext;
        [UIChild("equip_1")]
        private Transform m_equipNowTrans;//当前装备parent
        [UIChild("equip_2")]
        private Transform m_equipNextTrans;//下一个star存储的parent。
        [UIChild("Text_equip_exclusive_name1")]
        private Text m_textCurrentName;
        [UIChild("Text_equip_exclusive_name2")]
        private Text m_textNextName;
        [UIChild("eff_youkuang_01")]
        private GameObject m_effectFrame; // 成功升星后的文本提示
        /// <summary>
        /// Backing field for OnAwakenSuccess, invoked only from PlayEffect after the success frame
        /// hides.
        /// </summary>
        private event EquipCommonUse.DOnAwakenSuccess m_onAwakenSuccess;
        public event EquipCommonUse.DOnAwakenSuccess OnAwakenSuccess
        {
            add { m_onAwakenSuccess += value; }
            remove { m_onAwakenSuccess -= value; }
        }

        /// <summary>
        /// Part of INodeUpgradeBase; the owning widget uses it to show or hide this node.
        /// </summary>
        public void Active(bool isActive)
        {
            gameObject.SetActive(isActive);
        }
        /// <summary>
        /// Fills the whole node from equipData. A second EquipData built from the same message data
        /// and advanced one star supplies the values for every next-star column.
        /// </summary>
        public void SetData(EquipData equipData)
        {
            m_equipData = equipData;
            EquipData nextStarData = new EquipData(equipData.MsgData);
            nextStarData.SetNextStar();
            //计算第二行属性的显示隐藏
            bool lengthOfMyEquipProperty = EquipCommonUse.GetEquipPropertyLenth(equipData) > 1 ? true : false;
            m_compProperty2.SetActive(lengthOfMyEquipProperty);
            switch (equipData.Type)
            {
                case EEquipType.Weapon:
                case EEquipType.Shoe:
                case EEquipType.Clouthes:
                    // Weapon, shoe and clothes pass true as the third argument to
                    // GetShowAttributeValue, while medal and manual below use the call without it,
                    // so the two groups are formatted differently.
                    m_textEquipNow1.text = EquipCommonUse.GetShowAttributeValue((EEquipAttributeType)equipData.EquipObj.attribute_type[0],
                    EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 0),true);
                    m_textEquipNext1.text = EquipCommonUse.GetShowAttributeValue((EEquipAttributeType)nextStarData.EquipObj.attribute_type[0],
                    EquipTools.GetNomalEquipProperty(nextStarData, nextStarData.Level, 0),true);
                    if (lengthOfMyEquipProperty)
                    {
                        m_textEquipNow2.text = EquipCommonUse.GetShowAttributeValue((EEquipAttributeType)equipData.EquipObj.attribute_type[1],
                            EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 1),true);
                        m_textEquipNext2.text = EquipCommonUse.GetShowAttributeValue((EEquipAttributeType)nextStarData.EquipObj.attribute_type[1],
                        EquipTools.GetNomalEquipProperty(nextStarData, nextStarData.Level, 1),true);
                    }
                    break;
                case EEquipType.Medal:
                case EEquipType.Manual:
                    m_textEquipNow1.text = EquipCommonUse.GetShowAttributeValue((EEquipAttributeType)equipData.EquipObj.attribute_type[0],
                    EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 0));
                    m_textEquipNext1.text = EquipCommonUse.GetShowAttributeValue((EEquipAttributeType)nextStarData.EquipObj.attribute_type[0],
                        EquipTools.GetNomalEquipProperty(nextStarData, nextStarData.Level, 0));
                    if (lengthOfMyEquipProperty)
                    {
                        m_textEquipNow2.text = EquipCommonUse.GetShowAttributeValue((EEquipAttributeType)equipData.EquipObj.attribute_type[1],
                            EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 1));
                        m_textEquipNext2.text = EquipCommonUse.GetShowAttributeValue((EEquipAttributeType)nextStarData.EquipObj.attribute_type[1],
                        EquipTools.GetNomalEquipProperty(nextStarData, nextStarData.Level, 1));
                    }
                    break;
                // Exclusive equipment shows no current value. The next column holds only the new
                // exclusive property gained at the next star, and the second-row texts are
                // cleared.
                case EEquipType.Exclusive:
                    EquipmentStarObj data = StaticData.GetData<EquipmentStarObj>(nextStarData.EquipStarId);
                    List<string[]> attribute = GuildCommonUse.TransConfig(data.wakeup_property);
                    m_textEquipNow1.text = string.Empty;
                    m_textEquipNext1.text = EquipCommonUse.GetShowNewExclusivePropety(nextStarData, true);
                    if (lengthOfMyEquipProperty)
                    {
                        m_textEquipNow2.text = string.Empty;
                        m_textEquipNext2.text = string.Empty;
                    }
                    break;
            }
            // 缘分 
            m_textFate.gameObject.SetActive(StaticConfig.AllEquipFate.ContainsKey(nextStarData.EquipStarId));

            // 文字变灰的问题
            m_textFate.gameObject.SetActive(true);
            // Default fate caption, kept when the next star has no fate entry.
            m_textFate.text = TextCsv.Load("UI_equipment_wakeup_1");
            // 新的缘分从开启技能或者增加属性的方式增加，操作比较复杂
            if (StaticConfig.AllEquipFate.ContainsKey(nextStarData.EquipStarId))
            {
                // Only the first fate id listed for the next star's id is used.
                int fateId = StaticConfig.AllEquipFate[nextStarData.EquipStarId][0];
                HeroFateObj heroFate = StaticData.GetData<HeroFateObj>(fateId);
                m_textFate.text = TextCsv.Load(heroFate.fate_name);

                // 传奇英雄的描述
                if (heroFate.open_skill > 0)
                {
                    // A positive open_skill means the fate unlocks a skill, so the description
                    // names its buff. Otherwise the wakeup_6 text shows the fate result type and
                    // value.
                    BuffObj buffObj = StaticData.GetData<BuffObj>(heroFate.open_skill);
                    m_equipDesc.text = TextCsv.Load("UI_equipment_wakeup_5",
                    equipData.EquipName,
                    EquipCommonUse.GetChineseNum(nextStarData.Star),
                    TextCsv.Load(buffObj.buff_name));
                }
                else
                {
                    m_equipDesc.text = TextCsv.Load("UI_equipment_wakeup_6",
                    equipData.EquipName,
                    EquipCommonUse.GetChineseNum(nextStarData.Star),
                    TextCsv.Load(heroFate.fate_result_type_test),
                    heroFate.fate_result);
                }
            }
            else
            {
                // With no fate at the next star, the description is left blank.
                m_equipDesc.text = string.Empty;
            }

            m_nextEquipData = new EquipData(m_equipData.MsgData);
            m_nextEquipData.SetNextStar();
            // Both icons are created together in the prefab callback, so checking one covers both.
            if (m_equipNow != null)
            {
                m_equipNow.SetData(equipData);
                m_equipNext.SetData(m_nextEquipData);
            }
            // Costs come from the current star's row, not the next star's.
            EquipmentStarObj equipStarObj = StaticData.GetData<EquipmentStarObj>(m_equipData.EquipStarId);
            // 消耗物品
            List<string[]> needItems = GuildCommonUse.TransConfig(equipStarObj.consume_item);
            // TransConfig yields one string array per entry, read here as [0] item id and [1]
            // required count. Slots past the entry count are hidden; for example, one entry with
            // two slots shows slot 0 and hides slot 1.
            for (int i = 0; i < m_listMaterials.Count; i++)
            {
                m_listMaterials[i].gameObject.SetActive(i < needItems.Count);
                if (i < needItems.Count)
                {
                    // A new ItemData pairs the owned amount from the bag with the required amount,
                    // so the slot can compare them; the item returned by the bag is not modified
                    // here.
                    ItemData itemData = BagManager.Instance.GetItemDataByTid(int.Parse(needItems[i][0]));
                    ItemData newItemData = new ItemData(itemData.itemid, itemData.num);
                    newItemData.needNum = int.Parse(needItems[i][1]);
                    newItemData.uid = itemData.uid;
                    m_listMaterials[i].SetData(newItemData);
                }
            }
            // Both names include the star: the current equipment, then another copy advanced one
            // star.
            m_textCurrentName.text = EquipCommonUse.GetEquipNameWithStar(equipData);

            EquipData nextEquipData = new EquipData(equipData.MsgData);
            nextEquipData.SetNextStar();
            m_textNextName.text = EquipCommonUse.GetEquipNameWithStar(nextEquipData);
        }
        private void Awake()
        {
            this.InitAllChildren();
            // The effect and currency widgets start hidden, and this class does not show the
            // currency pair again.
            m_effectFrame.SetActive(false);//关闭成功的特效
            m_imgCurrency.gameObject.SetActive(false);
            m_textCurrencyNum.gameObject.SetActive(false);
            #region 创建界面的基本的信息
            // Each prefab load reports back through a callback. Each callback re-runs SetData if
            // data arrived earlier, because SetData skipped the icons or materials that did not
            // exist yet.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIEquipPrefabNewNew.prefab", (go) =>
            {
                UIEquipItem model = go.GetComponent<UIEquipItem>();
                // One prefab component serves as the template for both icons.
                m_equipNow = CreateItem(model, m_equipNowTrans);
                m_equipNext = CreateItem(model, m_equipNextTrans);
                if (m_equipData != null)
                {
                    SetData(m_equipData);
                }
            }, false);
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (go) =>
            {
                for (int i = 0; i < m_listMaterialsTrans.Count; i++)
                {
                    // Each material slot gets its own instance, reset to unit scale and zero local
                    // position so it sits at the slot's origin.
                    GameObject obj = GameObject.Instantiate(go);
                    EquipNormalMaterialItem matItem = obj.GetComponent<EquipNormalMaterialItem>();
                    if (matItem == null)
                    {
                        // Adds the component when the prefab lacks it, so the list never receives
                        // null.
                        matItem = obj.AddComponent<EquipNormalMaterialItem>();
                    }
                    matItem.transform.SetParent(m_listMaterialsTrans[i]);
                    matItem.transform.localScale = Vector3.one;
                    matItem.transform.localPosition = Vector3.zero;
                    m_listMaterials.Add(matItem);
                    // Expects a UIItem on the prefab; the corner marker is hidden for material
                    // slots.
                    matItem.GetComponent<UIItem>().HideCorner();
                }
                if (m_equipData != null)
                {
                    SetData(m_equipData);
                }
            }, false);
            #endregion
            UIEventListener.Get(m_btnAwaken).onClick = OnBtnAwakenClicked;
        }
        /// <summary>
        /// Instantiates the template under parent, then resets scale and position, because
        /// SetParent keeps world-space values by default.
        /// </summary>
        private UIEquipItem CreateItem(UIEquipItem model, Transform parent)
        {
            UIEquipItem equipNow = GameObject.Instantiate(model);
            equipNow.transform.SetParent(parent);
            equipNow.transform.localScale = Vector3.one;
            equipNow.transform.localPosition = Vector3.zero;
            return equipNow;
        }
        /// <summary>
        /// Server return codes for the awaken request, cast from ret.retcode. A code outside these
        /// four matches no case, and the reply is then ignored.
        /// </summary>
        private enum EAwakenEquipRetType
        {
            Success = 0,    //操作成功
            NotEnoughMoney = 1,//金钱不足
            NotEnoughMaterials = 2, //材料不足  
            IsMaxStar = 3//装备当前已经最大星级了
        }
        private void NeedRefreshCallback()
        {
            SetData(m_equipData);
        }
        /// <summary>
        /// Sends the awaken request for this equipment's item id. The outcome arrives only in the
        /// reply callback.
        /// </summary>
        private void OnBtnAwakenClicked(GameObject obj)
        {
            // 升星开始播放的音效
            SoundPlay.Instance.PlayEffectByID(56);
            ReqEquUpStar req = new ReqEquUpStar();
            req.typeid = m_equipData.EquipItemId;
            DOAService.Instance.CallRemote(Command.REQ_UPEQUIP_STAR, req, Command.RET_UPEQUIP_STAR, bytes =>
            {
                RetUpQua ret = ProtobufHelper.DeSerialize<RetUpQua>(bytes);
                switch ((EAwakenEquipRetType)ret.retcode)
                {
                    case EAwakenEquipRetType.Success://觉醒成功
                        // Success starts the effect coroutine through StartCoroutineManager; the
                        // success event fires only after that coroutine ends.
                        StartCoroutineManager.Start(PlayEffect());
                        break;
                    case EAwakenEquipRetType.NotEnoughMoney://金钱不足
                        AlertPup.Instance().Alert(TextCsv.Load("Tips_gold_lack_1"));
                        // 升星失败的音效被播放出来
                        SoundPlay.Instance.PlayEffectByID(56);
                        break;
                    case EAwakenEquipRetType.NotEnoughMaterials://材料不足
                        // 升星失败的音效被播放出来
                        SoundPlay.Instance.PlayEffectByID(56);
                        AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_starup_lack_1"));
                        break;
                    case EAwakenEquipRetType.IsMaxStar://装备已经最大星级
                        // 升星失败的音效被播放出来
                        SoundPlay.Instance.PlayEffectByID(56);
                        AlertPup.Instance().Alert(TextCsv.Load("Tips_equip_level_lack"));
                        break;
                }
            });
        }
        //播放升星成功的特效
        private IEnumerator PlayEffect()
        {
            // 屏蔽镜头的点击事件
            SuperGraphicRaycast.SetIsOpen(false, EquipTypeConst.EFFECT_PLAY_EQUIP_AWAKE);
            m_effectFrame.SetActive(true);
            // The frame stays visible for half a second before it hides and listeners are told.
            yield return Yielders.WaitForSeconds(0.5f);
            m_effectFrame.SetActive(false);
            // Listeners receive the stored current-star data, not a next-star copy.
            if (m_onAwakenSuccess != null)
            {
                m_onAwakenSuccess(m_equipData);
            }
        }
    }
}
