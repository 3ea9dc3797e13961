/*
 * Plays one of three randomly chosen drop animations on a child Animator; Awake must run before
 * InitData so the Animator is found.
 */
using UnityEngine;
using Assets.Scripts.lib.publicTools;

namespace game.modules.dailyactivity.battle
{
    public class DailyDropItemScript : MonoBehaviour
    {

        private Animator _anim = null;
        private GameObject ObjAnim;
        private void Awake()
        {
            ObjAnim = PublicTools.FindChild(this.gameObject, "ObjAnim");
            _anim = PublicTools.FindChild(this.gameObject,"ObjAnim").GetComponent<Animator>();
        }

        public void InitData()
        {
            // Random.Range with int bounds excludes the maximum, so the trigger is down1, down2 or
            // down3.
            int animIndex = Random.Range(1, 4);
            _anim.SetTrigger("down" + animIndex);
        }
    }
}
