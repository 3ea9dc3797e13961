/// <summary>
/// One state of an FSMManager&lt;T&gt;: Execute runs when the machine enters it, and Start, Update
/// and Stop follow the machine's own messages.
/// </summary>
public interface IState<T>
{
    void Execute();
    void Start();
    void Stop();
    void Update();
}
