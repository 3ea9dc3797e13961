/*
 * Tags an action target as main UI (0), other functions (1), or Both (2).
 */
namespace game.common {
    public enum EFinishPlayActionType {

		MainUIAction = 0,

		OtherFuncAction = 1,


		Both = 2,
	}

   
}
