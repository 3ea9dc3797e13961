/*
 * Fills in and positions a skill tooltip for one hero. Awake finds the icon image and four text
 * children and caches the RectTransform. ShowSkillInfo picks one of the hero's three skill records
 * by skillNum and loads its icon. It fills the name, attack type, description and damage text from
 * TextCsv keys built from the skill ID and attack type, then moves the tooltip to one of two x
 * offsets. Values 4 to 6 only move it, and any other value changes nothing.
 */
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using game.data;
using UnityEngine;
using UnityEngine.UI;

public class UISkillInfoItem : MonoBehaviour {
    private Image _skillImage;
    private Text _skillName;
    private Text _skillType;
    private Text _skilldesc;
    private Text _skillDamage;
    private RectTransform rect;

    /// <summary>
    /// Awake replaces this with HeroDataManager's own dictionary, so the empty one made here is
    /// discarded.
    /// </summary>
    private Dictionary<int, HeroData> _heroDic = new Dictionary<int, HeroData>();

    private void Awake()
    {
        _skillImage = PublicTools.FindChild(gameObject, "Image_tips_skill1_icon").GetComponent<Image>();
        _skillName = PublicTools.FindChild(gameObject, "Text_tipst_skill1_name").GetComponent<Text>();
        _skillType = PublicTools.FindChild(gameObject, "Text_tips_skill1_type").GetComponent<Text>();
        _skilldesc = PublicTools.FindChild(gameObject, "Text_tipst_skill1_explain1").GetComponent<Text>();
        _skillDamage = PublicTools.FindChild(gameObject, "Text_tipst_skill1_explain2").GetComponent<Text>();
        _heroDic = HeroDataManager.Instance.HeroDataDic;
        rect = transform as RectTransform;
    }

    public void ShowSkillInfo(int id, int skillNum)
    {
        StringBuilder sb = new StringBuilder();
        StringBuilder sb1 = new StringBuilder();
        // 1, 2 and 3 pick the big, little and hold skill records; each case repeats the hero
        // lookup for every field it reads.
        switch (skillNum)
        {
            case 1:
                sb1.Remove(0, sb1.Length);
                // The skill's icon name is used as the PNG name inside the SkillIcon folder.
                sb1.Append(GetHeroData(id).skillBigData.skillObj.icon);
                TextureUtil.SetImageWithPng(_skillImage.gameObject, sb1.ToString(), game.modules.GameUIPath.SkillIcon);
                _skillName.text = TextCsv.Load("skill_name_" + GetHeroData(id).skillBigData.skillId);
                // The attack type is translated first, and its text becomes the argument of the
                // attack_type_ template. For example, attack_type 2 looks up skill_type_2.
                _skillType.text = TextCsv.Load("attack_type_",
                       TextCsv.Load("skill_type_" + GetHeroData(id).skillBigData.skillObj.attack_type));
                _skilldesc.text = TextCsv.Load("skill_desc_" + GetHeroData(id).skillBigData.skillId);

                sb.Remove(0,sb.Length);
                // Rate with one decimal plus flat value rounded to a whole number. For example,
                // rate 120 and value 35.6 give "120.0%+36", which is inserted into the skill_hurt
                // text.
                sb.Append(GetHeroData(id).skillBigData.Attack_rate.ToString("f1") + "%" + "+" +
                          GetHeroData(id).skillBigData.Attack_value.ToString("f0"));
                _skillDamage.text = TextCsv.Load("skill_hurt", sb.ToString());



                // Cases 1 and 3 put the tooltip at x 0 and case 2 at x −250. All of them use y −80
                // and z −20.
                rect.anchoredPosition3D = new Vector3(0, -80, -20);
                break;
            case 2:
                sb1.Remove(0, sb1.Length);
                sb1.Append(GetHeroData(id).skillLittleData.skillObj.icon);
                TextureUtil.SetImageWithPng(_skillImage.gameObject, sb1.ToString(), game.modules.GameUIPath.SkillIcon);
                _skillName.text = TextCsv.Load("skill_name_" + GetHeroData(id).skillLittleData.skillId);
                _skillType.text = TextCsv.Load("attack_type_",
                        TextCsv.Load("skill_type_" + GetHeroData(id).skillLittleData.skillObj.attack_type));
                _skilldesc.text = TextCsv.Load("skill_desc_" + GetHeroData(id).skillLittleData.skillId);

                sb.Remove(0, sb.Length);
                sb.Append(GetHeroData(id).skillLittleData.Attack_rate.ToString("f1") + "%" + "+" +
                          GetHeroData(id).skillLittleData.Attack_value.ToString("f0"));
                _skillDamage.text = TextCsv.Load("skill_hurt", sb.ToString());


                rect.anchoredPosition3D = new Vector3(-250, -80, -20);
                break;
            case 3:
                sb1.Remove(0, sb1.Length);
                sb1.Append(GetHeroData(id).skillHoldData.skillObj.icon);
                TextureUtil.SetImageWithPng(_skillImage.gameObject, sb1.ToString(), game.modules.GameUIPath.SkillIcon);
                _skillName.text = TextCsv.Load("skill_name_"+GetHeroData(id).skillHoldData.skillId);
                _skillType.text = TextCsv.Load("attack_type_", TextCsv.Load("skill_type_" + GetHeroData(id).skillHoldData.skillObj.attack_type));
                _skilldesc.text = TextCsv.Load("skill_desc_" + GetHeroData(id).skillHoldData.skillId);


                sb.Remove(0, sb.Length);
                sb.Append(GetHeroData(id).skillHoldData.Attack_rate.ToString("f1") + "%" + "+" +
                          GetHeroData(id).skillHoldData.Attack_value.ToString("f0"));
                _skillDamage.text = TextCsv.Load("skill_hurt",sb.ToString());

                rect.anchoredPosition3D = new Vector3(0, -80, -20);
                break;
            case 4:
                // Cases 4 to 6 only move the tooltip, so the icon and text keep what the last call
                // with 1 to 3 set.
                rect.anchoredPosition3D = new Vector3(-250, -80, -20);
                break;
            case 5:
                rect.anchoredPosition3D = new Vector3(-250, -80, -20);
                break;
            case 6:
                rect.anchoredPosition3D = new Vector3(0, -80, -20);
                break;
        }

    }

    private HeroData GetHeroData(int id)
    {
        return HeroDataManager.Instance.getHeroDataByConfigId(id);
    }


}
