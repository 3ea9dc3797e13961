/*
 * Deserializes one HeroFashionObj row from a BinaryReader, then calls Fix. Reads go in type
 * groups: int, int[], float, float[], string, string[]. Within each group they follow field names
 * compared ignoring case, not declaration order. The stream has no field tags, so each value's
 * meaning comes only from its position. Inserting, removing or reordering any read shifts
 * everything after it and must be matched by the data being read.
 */
using System.IO;
using UnityEngine;

public class HeroFashionObj_c
{
	public static void Init(HeroFashionObj _csv, BinaryReader _br)
	{
		// Twelve Int32 reads cover the eleven declared ints plus ID. ID lands between hero_nor_cv
		// and is_sell because names are compared ignoring case.
		_csv.fashion_lv = _br.ReadInt32();
		_csv.fashion_pose_effect = _br.ReadInt32();
		_csv.forever_item = _br.ReadInt32();
		_csv.gacha_card_voice = _br.ReadInt32();
		_csv.hero_id = _br.ReadInt32();
		_csv.hero_nor_cv = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.is_sell = _br.ReadInt32();
		_csv.model = _br.ReadInt32();
		_csv.nameId = _br.ReadInt32();
		_csv.position_amend = _br.ReadInt32();
		_csv.sound = _br.ReadInt32();
		// Every array is an Int32 count followed by that many elements. A count of 0 gives an
		// empty array, and a negative count makes the allocation throw OverflowException.
		int doubleAttackEffectCount = _br.ReadInt32();
		_csv.double_attack_effect = new int[doubleAttackEffectCount];
		for (int i = 0; i < doubleAttackEffectCount; i++)
		{
			_csv.double_attack_effect[i] = _br.ReadInt32();
		}
		int doublePoseEffectCount = _br.ReadInt32();
		_csv.double_pose_effect = new int[doublePoseEffectCount];
		for (int i = 0; i < doublePoseEffectCount; i++)
		{
			_csv.double_pose_effect[i] = _br.ReadInt32();
		}
		int minskillEffectCount = _br.ReadInt32();
		_csv.fashion_minskill_effect = new int[minskillEffectCount];
		for (int i = 0; i < minskillEffectCount; i++)
		{
			_csv.fashion_minskill_effect[i] = _br.ReadInt32();
		}
		int uniqueskillsEffectCount = _br.ReadInt32();
		_csv.fashion_uniqueskills_effect = new int[uniqueskillsEffectCount];
		for (int i = 0; i < uniqueskillsEffectCount; i++)
		{
			_csv.fashion_uniqueskills_effect[i] = _br.ReadInt32();
		}
		int uniPositionCount = _br.ReadInt32();
		_csv.hero_fashion_uni_position = new int[uniPositionCount];
		for (int i = 0; i < uniPositionCount; i++)
		{
			_csv.hero_fashion_uni_position[i] = _br.ReadInt32();
		}
		int mainSpeCvCount = _br.ReadInt32();
		_csv.hero_main_spe_cv = new int[mainSpeCvCount];
		for (int i = 0; i < mainSpeCvCount; i++)
		{
			_csv.hero_main_spe_cv[i] = _br.ReadInt32();
		}
		int speCvCount = _br.ReadInt32();
		_csv.hero_spe_cv = new int[speCvCount];
		for (int i = 0; i < speCvCount; i++)
		{
			_csv.hero_spe_cv[i] = _br.ReadInt32();
		}
		// Interaction_sound_effects sorts among the lowercase names when case is ignored, which
		// places it after hero_spe_cv and before select_position1.
		int interactionSoundCount = _br.ReadInt32();
		_csv.Interaction_sound_effects = new int[interactionSoundCount];
		for (int i = 0; i < interactionSoundCount; i++)
		{
			_csv.Interaction_sound_effects[i] = _br.ReadInt32();
		}
		int selectPosition1Count = _br.ReadInt32();
		_csv.select_position1 = new int[selectPosition1Count];
		for (int i = 0; i < selectPosition1Count; i++)
		{
			_csv.select_position1[i] = _br.ReadInt32();
		}
		// select_position1 and select_position2 are separate counted arrays, so nothing here makes
		// their lengths agree.
		int selectPosition2Count = _br.ReadInt32();
		_csv.select_position2 = new int[selectPosition2Count];
		for (int i = 0; i < selectPosition2Count; i++)
		{
			_csv.select_position2[i] = _br.ReadInt32();
		}
		int tasteItemCount = _br.ReadInt32();
		_csv.taste_item = new int[tasteItemCount];
		for (int i = 0; i < tasteItemCount; i++)
		{
			_csv.taste_item[i] = _br.ReadInt32();
		}
		int hitEffectCount = _br.ReadInt32();
		_csv.uniqueskills_hit_effect = new int[hitEffectCount];
		for (int i = 0; i < hitEffectCount; i++)
		{
			_csv.uniqueskills_hit_effect[i] = _br.ReadInt32();
		}
		// card_detail_scale and model_rate are the only single floats, four bytes each, read
		// before the two float arrays.
		_csv.card_detail_scale = _br.ReadSingle();
		_csv.model_rate = _br.ReadSingle();
		int bossPicSizeCount = _br.ReadInt32();
		_csv.fight_boss_pic_size = new float[bossPicSizeCount];
		for (int i = 0; i < bossPicSizeCount; i++)
		{
			_csv.fight_boss_pic_size[i] = _br.ReadSingle();
		}
		int mainPositionCount = _br.ReadInt32();
		_csv.hero_main_position = new float[mainPositionCount];
		for (int i = 0; i < mainPositionCount; i++)
		{
			_csv.hero_main_position[i] = _br.ReadSingle();
		}
		// Twenty length-prefixed strings follow in name order. UR_special_effect is last because
		// the comparison ignores case.
		_csv.card_detail_pic = _br.ReadString();
		_csv.card_library_pic = _br.ReadString();
		_csv.card_photo_bg = _br.ReadString();
		_csv.fashion_icon = _br.ReadString();
		_csv.fight_boss_name = _br.ReadString();
		_csv.fight_boss_pic = _br.ReadString();
		_csv.fight_user_pic = _br.ReadString();
		_csv.gacha_photo_effect = _br.ReadString();
		_csv.hero_fashion_name = _br.ReadString();
		_csv.hero_fashion_text = _br.ReadString();
		_csv.hero_nor_cv_act = _br.ReadString();
		_csv.icon = _br.ReadString();
		_csv.icon2 = _br.ReadString();
		_csv.image2 = _br.ReadString();
		_csv.name_mylook = _br.ReadString();
		_csv.plan = _br.ReadString();
		_csv.pose_camera_anim = _br.ReadString();
		_csv.share_bg = _br.ReadString();
		_csv.skill_name_bopian = _br.ReadString();
		_csv.UR_special_effect = _br.ReadString();
		// Four string arrays close the row, each an Int32 count followed by that many strings.
		int cameraAnimCount = _br.ReadInt32();
		_csv.camera_anim = new string[cameraAnimCount];
		for (int i = 0; i < cameraAnimCount; i++)
		{
			_csv.camera_anim[i] = _br.ReadString();
		}
		int attributeCount = _br.ReadInt32();
		_csv.fashion_attribute = new string[attributeCount];
		for (int i = 0; i < attributeCount; i++)
		{
			_csv.fashion_attribute[i] = _br.ReadString();
		}
		int mainSpeCvActCount = _br.ReadInt32();
		_csv.hero_main_spe_cv_act = new string[mainSpeCvActCount];
		for (int i = 0; i < mainSpeCvActCount; i++)
		{
			_csv.hero_main_spe_cv_act[i] = _br.ReadString();
		}
		int speCvActCount = _br.ReadInt32();
		_csv.hero_spe_cv_act = new string[speCvActCount];
		for (int i = 0; i < speCvActCount; i++)
		{
			_csv.hero_spe_cv_act[i] = _br.ReadString();
		}
		// Fix runs only after every field, including the last string array, has been read.
		_csv.Fix();
	}
}
