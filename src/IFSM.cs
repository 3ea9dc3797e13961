/// <summary>
/// A state machine over states of IState&lt;T&gt; (FSMManager&lt;T&gt;).
/// </summary>
public interface IFSM<T>
{
}
