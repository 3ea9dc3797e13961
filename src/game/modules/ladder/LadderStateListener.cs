
/*
 * Callback contract for ladder state changes; each method receives the state held before the
 * change.
 */
namespace game.modules.ladder
{
    public interface LadderStateListener
    {
        void OnMainStateChanged(MsgPb.LadderState old);
        void OnSubStateChanged(MsgPb.LadderSubState old);
    }
}
