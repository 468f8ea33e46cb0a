using System.Collections;
using System.Reflection;
using UnityEngine;

/// <summary>
/// State machine behaviour: setting currentState runs the old state's &lt;State&gt;_ExitState and the new
/// state's &lt;State&gt;_EnterState; Update and OnTriggerEnter run the current state's own, found by name.
/// </summary>
public abstract class StateMachineBehaviourEx : MonoBehaviour
{
    private object state;

    public object currentState
    {
        get
        {
            return state;
        }
        set
        {
            // The old state's exit hook runs before the field changes. Assigning the current state
            // again reruns its exit and enter hooks.
            if (state != null)
                StartState("ExitState");
            state = value;
            StartState("EnterState");
        }
    }

    void Awake()
    {
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }

    void Update()
    {
        CallState("Update");
    }

    void OnTriggerEnter(Collider other)
    {
        CallState("OnTriggerEnter", other);
    }

    private void StartState(string hook)
    {
        // A hook returning IEnumerator runs as a coroutine, so its code up to the first yield runs
        // inside the setter. Other return values are dropped.
        IEnumerator routine = CallState(hook) as IEnumerator;
        if (routine != null)
            StartCoroutine(routine);
    }

    private object CallState(string hook, params object[] args)
    {
        // The method name is the state's ToString, "_" and the hook, e.g. Spawn_EnterState. A
        // state without that method is skipped. The method's parameters must match args.
        MethodInfo method = GetType().GetMethod(state + "_" + hook, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return method == null ? null : method.Invoke(this, args);
    }
}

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
