/*
 * Singleton that turns numeric ids from the SoundObj table into asset paths under
 * Assets/Prefabs/Sound/ and hands them to AudioPlay. The music, effect and voice methods each play
 * a path and then set that channel's volume, scaling the table's 1–1000 value to a 0–1 float. The
 * hero methods pick a random role from the current battle data and play that hero's configured
 * entry or victory sound through PlayEffectByID.
 */
using game.data;
using System;
using System.Collections.Generic;
using UnityEngine;

using Assets.Scripts.lib.audio;
using AssemblyCSharp;

public class SoundPlay
{
	private Dictionary<string, int> _audioEffectDic = new Dictionary<string, int>();

	private static SoundPlay _instance;
	public static SoundPlay Instance
	{
		get
		{
			if(_instance == null){
				_instance = new SoundPlay();
			}
			return _instance;
		}
	}

	/// <summary>
	/// 播放背景音乐
	/// </summary>
	/// <param name="id">编号</param>
	public void PlayMusicByID(int id)
	{
		// Ids of zero or below mean "no sound" and skip the table lookup.
		if (id <= 0)
		{
			return;
		}
		
		SoundObj soundObj = StaticData.GetData<SoundObj>(id);

		 // Name and format are joined with no separator, for example name "bgm" and format ".ogg"
		 // give "Assets/Prefabs/Sound/bgm.ogg".
		 string path = "Assets/Prefabs/Sound/" + soundObj.name + soundObj.format;
		AudioPlay.Instance.PlayMusic(path);
		// Dividing by the float 1000f keeps the fraction: a table volume of 500 gives 0.5, where
		// integer division would give 0.
		AudioPlay.Instance.SetMusicVolume(soundObj.volume / 1000f);		//音效表中配置是1~1000

	}

	/// <summary>
	/// 播放音效
	/// </summary>
	/// <param name="id">编号</param>
	public void PlayEffectByID(int id)
	{
		if (id <= 0)
		{
			return;
		}
		SoundObj soundObj = StaticData.GetData<SoundObj>(id);
		
		string path = "Assets/Prefabs/Sound/" + soundObj.name + soundObj.format;
		AudioPlay.Instance.PlayEffect(path);
		AudioPlay.Instance.SetEffectVolume(soundObj.volume / 1000f);
	}
	
	public void PlayAvgVoice(int id, AvgVoiceType avgVoiceType)
	{
		if(id <= 0)
		{
			return;
		}
		SoundObj soundObj = StaticData.GetData<SoundObj>(id);
		
		string path = "Assets/Prefabs/Sound/" + soundObj.name + soundObj.format;
		AudioPlay.Instance.PlayAvgVoice(path, avgVoiceType);
		AudioPlay.Instance.SetAvgVoiceVolume(soundObj.volume / 1000f);
	}
	
	/// <summary>
	/// isCross selects the AudioPlay stop method StopAvgVoice; the default false selects
	/// StopAvgVoiceNow.
	/// </summary>
	public void StopAvgVoice(AvgVoiceType avgVoiceType, bool isCross = false)
	{
		if (isCross)
		{
			AudioPlay.Instance.StopAvgVoice(avgVoiceType);
		}
		else
		{
			AudioPlay.Instance.StopAvgVoiceNow(avgVoiceType);
		}
	}
	
	public void SetMusicVolume(int volume)
	{
		// Uses the same 1–1000 scale as the table, so 250 sets the music volume to 0.25.
		AudioPlay.Instance.SetMusicVolume(volume / 1000f);
	}

	/// <summary>
	/// 通过id获取其音效资源的相对路径
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public string GetSoundPathById(int id)
	{
		SoundObj soundObj = StaticData.GetData<SoundObj>(id);
		// Always appends ".mp3", not the row's format field, so the path can differ from the one
		// the play methods use.
		string path = "Assets/Prefabs/Sound/" + soundObj.name + ".mp3";
		
		return path;
	}
	
	private void AddAudioToDic(string path)
	{
		if (!_audioEffectDic.ContainsKey(path))
		{
			_audioEffectDic.Add(path, 1);
		}
		else
		{
			_audioEffectDic[path]++;
		}
	}
	
	public void RandomPlayHeroEntrySound()
	{
		var heros = new List<BaseRoleData>(BattleRoleDataManager.Instance.MyRoleDataDic.Values);
		// Copies the dictionary values and drops null entries; at least one role must remain for
		// the index below.
		var onlyBattleRoles = heros.FindAll(x => x != null);
		var count = onlyBattleRoles.Count;
		// The int overload of Random.Range excludes its upper bound, so number lies in 0..count-1.
		var number = UnityEngine.Random.Range(0, count);
		var heroSoundEntyId = StaticData.GetData<HeroObj>(onlyBattleRoles[number].ID).sound_entry_id;
		
		// A sound id of 0 means the hero has no entry sound configured.
		if(heroSoundEntyId > 0)
		{
			PlayEffectByID(heroSoundEntyId);
		}
	}
	
	public void RandomPlayHeroWinSound()
	{
		var heros = new List<BaseRoleData>(BattleRoleDataManager.Instance.MyRoleDataDic.Values);
		// Only non-null roles that still have HP are candidates for the victory line.
		var onlyBattleRoles = heros.FindAll(x => x != null && !x.hasNoHp);
		
		var number = UnityEngine.Random.Range(0, onlyBattleRoles.Count);
		var heroSoundVictoryId = StaticData.GetData<HeroObj>(onlyBattleRoles[number].ID).sound_victory_id;
		
		if (heroSoundVictoryId > 0)
		{
			PlayEffectByID(heroSoundVictoryId);
		}
	}
}
