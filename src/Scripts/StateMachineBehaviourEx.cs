using UnityEngine;

/// <summary>
/// State machine behaviour ex.
/// </summary>
public abstract class StateMachineBehaviourEx<T> : StateMachineBehaviourEx
{
    public T activeState
    {
        get
        {
            return (T)this.currentState;
        }
        set
        {
            this.currentState = value;
        }
    }
}
