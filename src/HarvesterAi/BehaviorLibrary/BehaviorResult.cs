/// <summary>
/// The three results a behaviour step can report, and the delegate that runs one for an agent.
/// </summary>
public delegate BehaviorLibrary.BehaviorResult Execute(Agent agent, object data);

namespace BehaviorLibrary
{
    public enum BehaviorResult
    {
        Running = 0,
        Success = 1,
        Failure = 2,
    }

    public delegate BehaviorResult Execute(Agent agent, object Data);
}
