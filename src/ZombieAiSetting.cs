/*
 * Copies the zombie tuning values set on this component into the state machine of the FSM
 * behaviour on the same GameObject, keyed by name, once when Start runs. A second method can set
 * one more variable on that machine later. The machine only sees these values after Start has run.
 */
using UnityEngine;

public class ZombieAiSetting : MonoBehaviour {
	public int ZombieId;
	public float SensorRadius = 8f;
	public float HitRange = 1.8f;
	public float CloseRange = 30f;
	public GameObject PatrolWay;
	public float ActiveToIdleDuration = 15f;
	public float IdleDuration = 2f;
	public float WalkSpeed = 0.4f;
	public float RunSpeed = 3f;
	public float HitEverySecond = 3f;
	public Object NormalZombieSound;
	public Object ThreatSound;
	public Object AttackSound;
	public Object GetHitSound;
	public Object DieSound;
	public GameObject DeathSpawnObject;
	public float RangeNearShooting;

	// Use this for initialization
	void Start () {
		ICode.ICodeBehaviour Behaviour = ICode.FsmUtility.GetBehaviour(gameObject);
		// When no behaviour is found on this GameObject, nothing is copied and the machine keeps
		// the values it already had.
		if(Behaviour != null){

			Behaviour.stateMachine.SetVariable("ZombieId",ZombieId);


			Behaviour.stateMachine.SetVariable("SensorRadius",SensorRadius);
			Behaviour.stateMachine.SetVariable("HitRange",HitRange);
			Behaviour.stateMachine.SetVariable("CloseRange",CloseRange);
			Behaviour.stateMachine.SetVariable("PatrolWay",PatrolWay);
			Behaviour.stateMachine.SetVariable("ActiveToIdleDuration",ActiveToIdleDuration);
			Behaviour.stateMachine.SetVariable("IdleDuration",IdleDuration);
			Behaviour.stateMachine.SetVariable("WalkSpeed",WalkSpeed);
			Behaviour.stateMachine.SetVariable("RunSpeed",RunSpeed);
			Behaviour.stateMachine.SetVariable("HitEverySecond",HitEverySecond);
			// The key here is "NormalSound", not the field's name, so the machine's variable must
			// be named to match this key.
			Behaviour.stateMachine.SetVariable("NormalSound",NormalZombieSound);
			Behaviour.stateMachine.SetVariable("ThreatSound",ThreatSound);
			Behaviour.stateMachine.SetVariable("AttackSound",AttackSound);
			Behaviour.stateMachine.SetVariable("GetHitSound",GetHitSound);
			Behaviour.stateMachine.SetVariable("DieSound",DieSound);
			Behaviour.stateMachine.SetVariable("DeathSpawnObject",DeathSpawnObject);
			Behaviour.stateMachine.SetVariable("RangeNearShooting",RangeNearShooting);
		}
	}

	void MintaTolong(float tolong){
		// Only an argument of exactly 1f sets the variable; any other value, such as 0.9999f,
		// leaves it unchanged.
		if(tolong == 1f){
			ICode.ICodeBehaviour Behaviour = ICode.FsmUtility.GetBehaviour(gameObject);
			Behaviour.stateMachine.SetVariable("PernahKetemuPlayer",1f);
		}
	}

}
