/*
 * Plays the sound effect with id 45 whenever PlayerSound is called.
 */
using UnityEngine;
using game.modules;
using game.modules.firstStart;
namespace game.modules
{
public class LoginRoleAnimTrigger:MonoBehaviour
{


	public void PlayerSound()
	{
		SoundPlay.Instance.PlayEffectByID(45);
	}
}
}
