/*
 * Shows a settlement popup from GuildBossBattleSettlementModel: damage and damage percent as text,
 * plus one reward icon per award. Each icon is loaded asynchronously from a prefab and placed
 * under the content transform. The close button closes the alert, then calls the model's
 * ClickClose with false.
 */
namespace game.modules.guild.guildbosslevel
{
    using Assets.Scripts.lib.gameObjectFactory;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using game.common.info.data;
    using game.common.ui.events;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class GuildBossBattleSettlementView : ViewBase
    {
        [UIChild("Text_zcsh_num")]
        private Text m_textDamage;
        [UIChild("Text_sx_num")]
        private Text m_textPersent;
        [UIChild("btn_close")]
        private GameObject m_btnClose;
        [UIChild("Content")]
        private Transform m_transAwards;
        private GuildBossBattleSettlementModel m_model;
        private List<BossRuleItem> m_listAwards = new List<BossRuleItem>();

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.m_btnClose).onClick = new Action<GameObject>(this.OnBtnCloseClicked);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Open expects a GuildBossBattleSettlementModel; the as-cast yields null for any other
            // model type.
            this.m_model = model as GuildBossBattleSettlementModel;
            // Icons from the previous Open are destroyed first, so reopening does not stack
            // rewards.
            for (int j = 0; j < this.m_listAwards.Count; j++)
            {
                UnityEngine.Object.Destroy(this.m_listAwards[j].gameObject);
            }
            this.m_listAwards.Clear();
            this.m_textDamage.text = this.m_model.Damage.ToString();
            // Default double formatting plus a percent sign: 12.5 shows as 12.5%.
            this.m_textPersent.text = this.m_model.DamagePercent + "%";
            for (int i = 0; i < this.m_model.Awards.Count; i++)
            {
                // A copy made per iteration, so each load callback reads its own award; the for
                // variable is shared and could already hold Awards.Count when a callback runs.
                int index = i;
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", delegate (GameObject go) {
                    BossRuleItem item = go.AddComponent<BossRuleItem>();
                    item.transform.SetParent(this.m_transAwards);
                    // Keeps x and y from the prefab, zeroes z and shrinks the icon to 0.8 scale.
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0f);
                    item.transform.localScale = Vector3.one * 0.8f;
                    item.SetData(this.m_model.Awards[index]);
                    this.m_listAwards.Add(item);
                }, true);
            }
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.guildBossBattleSettlement);
            if (this.m_model.ClickClose != null)
            {
                this.m_model.ClickClose(false);
            }
        }
    }
}
