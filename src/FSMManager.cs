/*
 * Generic MonoBehaviour host for a state machine. ChangeState swaps in a new state and runs its
 * Execute. Unity's Start and per-frame Update, and also Stop, are passed on to whichever state is
 * current, and are skipped while no state is set.
 */
using UnityEngine;

public class FSMManager<T> : MonoBehaviour, IFSM<T>
{
  public IState<T> CurrentState { get; protected set; }
  public IState<T> DefaultState { get; protected set; }

  public virtual void ChangeState(IState<T> state)
  {
    // This is a reference comparison, so asking for the current state again does not run its
    // Execute a second time.
    if (CurrentState == state)
    {
      return;
    }
    // CurrentState is assigned before Execute, so an Execute that itself calls ChangeState is
    // checked against the new state, not the old one.
    CurrentState = state;
    CurrentState.Execute();
  }

  public virtual void Start()
  {
    if (CurrentState == null)
    {
      return;
    }
    CurrentState.Start();
  }

  public virtual void Stop()
  {
    if (CurrentState == null)
    {
      return;
    }
    CurrentState.Stop();
  }

  public virtual void Update()
  {
    if (CurrentState == null)
    {
      return;
    }
    CurrentState.Update();
  }
}
