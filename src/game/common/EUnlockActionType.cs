/*
 * Two action targets, main UI 0 and other functions 1, matching EFinishPlayActionType's first two
 * values.
 */
namespace game.common
{
    public enum EUnlockActionType
    {

        MainUIAction = 0,

        OtherFuncAction = 1,
    }


}
