/*
 * Drives a mob through Spawn, Sleep and Chase. After a one-second spawn delay it sleeps, and any
 * trigger contact makes it chase that object. It moves straight at the target until it is farther
 * than ResetDistance, then sleeps again.
 */
using UnityEngine;
using System.Collections;

public class MobFSM : StateMachineBehaviourEx
{
	public enum MobStates
	{
		Spawn,
		Sleep,
		Chase
	}

	private Transform _Target;
	public GameObject Target;

	public float ResetDistance;

	private CharacterController cc;

	public float Speed = 2.0f;

	#region Awake/Start
	protected override void OnAwake()
	{
		_Target = null;
		Target = null;
		cc = this.GetComponent<CharacterController>();
	}

	// Use this for initialization
	void Start ()
	{
		currentState = MobStates.Spawn;
	}
	#endregion

	void Spawned()
	{
		currentState = MobStates.Spawn;
	}

	#region Spawn
	IEnumerator Spawn_EnterState()
	{
		yield return new WaitForSeconds(1.0F);
		currentState = MobStates.Sleep;
	}
	#endregion

	#region Sleep
	IEnumerator Sleep_EnterState()
	{
		_Target = null;
		Target = null;
		yield return new WaitForSeconds(1.0F);
		
	}

	void Sleep_OnTriggerEnter(Collider hit)
	{
	
			// Target is set after the switch, but Chase_Update first runs on a later frame.
			currentState = MobStates.Chase;
			Target = hit.gameObject;
		
	}
	#endregion

	#region Chase
	void Chase_Update()
	{
		Vector3 dir = Target.transform.position - transform.position;
		cc.Move(dir.normalized * Speed * Time.deltaTime);
		if ((transform.position - Target.transform.position).magnitude > ResetDistance)
		{
			currentState = MobStates.Sleep;
		}
	}
	#endregion
}
