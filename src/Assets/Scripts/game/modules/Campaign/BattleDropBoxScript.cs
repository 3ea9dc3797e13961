/*
 * Plays a random drop animation on a spawned reward box. When the animation signals it has
 * finished, the script announces a box count change and destroys the box.
 */
using UnityEngine;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
//掉落宝箱
namespace Assets.Scripts.game.modules.Campaign
{
    public class BattleDropBoxScript : MonoBehaviour
    {
        private Animator _anim;
        //标识符
        private GameObject ObjAnim;
        void Awake()
        {
            ObjAnim = PublicTools.FindChild(gameObject, "ObjAnim");
            SuperFunction.Instance.AddEventListener(ObjAnim, "DropOver", DropOver);
            _anim = PublicTools.FindChild(gameObject, "ObjAnim").GetComponent<Animator>();
        }

        void DropOver(SuperEvent se)
        {
            EventBus.Instance.Dispatch("UPDATE_BOX_NUM");
            Destroy(gameObject);
        }

        public void InitData()
        {
            // Integer Range excludes 4, so one of the triggers down1 to down3 fires.
            int randomnum = Random.Range(1, 4);
            _anim.SetTrigger("down" + randomnum);
        }
    }
}
