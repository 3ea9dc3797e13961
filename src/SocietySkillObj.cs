/*
 * Holds one skill level row and, in Build, appends it to StaticConfig.dict_Skill under its
 * skill_type cast to EGuildSkillType, so rows sharing a type end up in one list.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using game.modules.guild;

public class SocietySkillObj : CsvBase {

		public	int	skill_type;
		public	int	skill_level;
		public	string	skill_name;
		public	string	badge_name_mylook;
		public	string	skill_icon;
		public	int	unlock_condition;
		public	string	skill_desc;
		public	string	skill_desc_mylook;
		public	float[]	skill_value;
		
	public SocietySkillObj() {
	}

	public override void Build() {
		// The cast accepts any int, even one with no named EGuildSkillType member, so every row
		// gets a key; rows sharing a type collect in one list in call order.
		if(!StaticConfig.dict_Skill.ContainsKey ((EGuildSkillType)skill_type))
		{
			List<SocietySkillObj> mList = new List<SocietySkillObj>();
			StaticConfig.dict_Skill.Add((EGuildSkillType)skill_type,mList);
		}
		StaticConfig.dict_Skill [(EGuildSkillType)skill_type].Add(this);
	}
}
public class SocietySkillObj_c {
	
	public SocietySkillObj_c() {}
	
	public static void Init(SocietySkillObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.skill_level = _br.ReadInt32();
			_csv.skill_type = _br.ReadInt32();
			_csv.unlock_condition = _br.ReadInt32();
			// skill_value is a length-prefixed list of 4-byte floats; the five strings follow it
			// in this fixed order.
			int skill_value_1_i = _br.ReadInt32();
			_csv.skill_value = new float[skill_value_1_i];
			for(int i = 0; i < skill_value_1_i; i++)
			{
				_csv.skill_value[i] = _br.ReadSingle();
			}
			
			_csv.badge_name_mylook = _br.ReadString();
			_csv.skill_desc = _br.ReadString();
			_csv.skill_desc_mylook = _br.ReadString();
			_csv.skill_icon = _br.ReadString();
			_csv.skill_name = _br.ReadString();
			
		_csv.Fix();
	}
}
