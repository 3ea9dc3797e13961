/*
 * Holds one block's place index and hands the block back to MainGamePool when disposed. Init must
 * run first: it stores the index, looks up the BoxCollider and registers the click listener that
 * Dispose removes. Dispose then picks the locked or unlocked pool list according to whether the
 * battle function for this place is unlocked.
 */
namespace game.modules.gamemain
{
	using UnityEngine;
    using Assets.Scripts.lib.superFunction;
    using jalvonia.game.common.manager;
    using game.common;    
	public class MainBlock : MonoBehaviour {

        BoxCollider box;
        private int _placeIndex;
        private EFuncUnlockType[] unlockArr;

        public void Init(int placeIndex)
        {
            _placeIndex = placeIndex;
            box = gameObject.GetComponent<BoxCollider>();
            SuperFunction.Instance.AddEventListener(box.gameObject, "GetMouseClick", clickRole);
            unlockArr = new EFuncUnlockType[]{ EFuncUnlockType.FuncGoIntoBattleOne,  EFuncUnlockType.FuncGoIntoBattleTwo,
                EFuncUnlockType.FuncGoIntoBattleThree,  EFuncUnlockType.FuncGoIntoBattleFour,  EFuncUnlockType.FuncGoIntoBattleFive,
                EFuncUnlockType.FuncGoIntoBattleSix};
        }
        void clickRole(SuperEvent e)
        {
        }
        public int PlaceIndex
        {
            get { return _placeIndex; }
            set { _placeIndex = value; }
        }
        public void Dispose()
        {
            SuperFunction.Instance.RemoveEventListener(box.gameObject, "GetMouseClick", clickRole);
            // Place indices run from 1 to 6 and map onto the six battle unlock entries; index 1
            // checks FuncGoIntoBattleOne.
            if (UserManager.Instance.CheckFuncUnlock(unlockArr[_placeIndex - 1]) == false)
            {
                MainGamePool.Instance.PushMainBlockLock(gameObject);
            }
            else
            {
                MainGamePool.Instance.PushMainBlockUnlock(gameObject);
            }
        }
	}
}
