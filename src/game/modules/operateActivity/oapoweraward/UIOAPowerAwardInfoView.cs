/*
 * Shows the rewarded hero's introduction and a list of skill cells. InitInfo only stores the hero
 * id and the skill string, and OnEnable is what applies them. On enable it copies the pending id
 * into the current one and rebuilds both parts, so InitInfo has to be called before the view is
 * enabled to take effect.
 */
using game.data;
using UnityEngine;
using UnityEngine.Assertions;
using Coroutine = Assets.Scripts.game.common.ui.StartCoroutineManager;

namespace game.modules.operateactivity.oapoweraward
{
    public class UIOAPowerAwardInfoView : MonoBehaviour
    {
        [UIChild("Text_content")]
        private UnityEngine.UI.Text m_CharaIntro = null;

        [UIChild("Content")]
        private Transform m_SkillCellParent = null;

        [UIChild("Panel_chara_skill_cell")]
        private GameObject m_SkillCellObj = null;

        private int m_AwardCharaId = 0000;

        private int m_NextAwardCharaId = 0000;

        private bool m_IsInitialized = false;

        private string m_SkillInfoStr = string.Empty;

        private GameObject[] m_SkillCellObjList = null;

        private void Awake()
        {
            this.InitAllChildren();
        }

        private void OnEnable()
        {
            // The pending id becomes current only here, so a later InitInfo call does not change
            // what is shown until the next enable.
            this.m_AwardCharaId = this.m_NextAwardCharaId;

            this.SetCharaIntroduction();
            this.SetCharaSkillInfo();
        }

        public void InitInfo(int heroId, string skillInfo)
        {
            this.m_NextAwardCharaId = heroId;
            this.m_SkillInfoStr = skillInfo;
            this.m_IsInitialized = true;
        }
        
        private void SetCharaIntroduction()
        {
            HeroData hData = new HeroData(this.m_AwardCharaId);

            // The introduction is the card_detail text key from the hero's static record.
            this.m_CharaIntro.text = TextCsv.Load(hData.heroObj.card_detail);
        }

        private void SetCharaSkillInfo()
        {
            // Clones from the previous enable are destroyed before new ones are made, so repeated
            // enables don't pile up cells.
            if (this.m_SkillCellObjList != null)
            {
                int list_len = this.m_SkillCellObjList.Length;

                for (int i = 0; i < list_len; i++)
                {
                    Destroy(this.m_SkillCellObjList[i]);
                }
            }
    
            // Skills are separated by '$'. Example: "a%b%c$d%e%f" yields two cells, each given one
            // segment.
            string[] skills_info = this.m_SkillInfoStr.Split('$');

            int num = skills_info.Length;

            this.m_SkillCellObjList = new GameObject[num];

            for (int i = 0; i < num; i++)
            {
                // The template itself is left untouched. Each clone is activated, parented under
                // the content, and reset to zero position and unit scale.
                this.m_SkillCellObjList[i] = Instantiate(this.m_SkillCellObj);
                this.m_SkillCellObjList[i].SetActive(true);
                Transform obj_trans = this.m_SkillCellObjList[i].transform;
                obj_trans.SetParent(this.m_SkillCellParent);
                obj_trans.localPosition = Vector3.zero;
                obj_trans.localScale = Vector3.one;
                
                this.m_SkillCellObjList[i].GetComponent<UIOAPowerAwardInfoCell>().SetData(skills_info[i]);
            }
        }
    }
}
