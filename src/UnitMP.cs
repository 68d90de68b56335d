/*
 * Networked ground unit with the server as authority. Commands become RPCs sent to every peer,
 * this one included, and their handlers call the plain Unit behavior. Only the server applies hits
 * and triggers explosions. A client asks for state on start, and the server replies with depth,
 * visibility and motion.
 */
using UnityEngine;

public class UnitMP : Unit {
	public NetworkView network;
	public SphereCollider sphereCollider;

	public bool source { get; private set; }
	public override bool alive { get { return view.show; } }

	private void Start () {
		RegisterMovement ();
		
		if (Network.isClient) {
			// Only clients ask for state; the server is the peer that answers.
			network.RPC ("RPCGetState", RPCMode.Others, Network.player);
		} 
	}
	
	public override Unit Instantiate (Vector3 position, Quaternion rotation) {
		GameObject clone = NetworkSceneResources.Pop (gameObject, position, rotation);	
		Unit unit = clone.GetComponent<Unit> ();
		unit.Init (position, rotation);
		return unit;
	}
	
	public override void Init (Vector3 position, Quaternion rotation) {
		network.RPC ("RPCInit", RPCMode.All, position, rotation);
	}
	
	public override void Aim (Vector3 vector) {
		// The aim travels as a single float, so only pitch and facing survive, and any yaw other
		// than 180 decodes as 0.
		network.RPC ("RPCAim", RPCMode.All, CompressDirection (vector));
	}
	
	public override void Move (Vector3 direction) {
		// Any direction whose z is not positive, including zero, moves the unit back.
		if (direction.z > 0f) {
			network.RPC ("RPCMoveForward", RPCMode.All);
		} else {
			network.RPC ("RPCMoveBack", RPCMode.All);
		}
	}
	
	public override void Stop () {
		network.RPC ("RPCStop", RPCMode.All);
	}
	
	public override void Fire () {		
		if (weapon.ready) {
			network.RPC ("RPCFire", RPCMode.All);
		}
	}

	public override void Hit (Damage damage, Vector3 point) {	
		if (Network.isServer) { 
			base.Hit (damage, point);
		}
	}

	public override void Explode () {
		if (Network.isServer) { network.RPC ("RPCExplode", RPCMode.All); }
	}

	/// <summary>
	/// The unit is hidden and its collider disabled rather than deactivated, because alive reads
	/// view.show.
	/// </summary>
	public override void Remove () {
		armor.ResetInjury ();
		movement.Stop ();
		view.show = false;
		sphereCollider.enabled = false;

		NetworkSceneResources.Push (gameObject);
	}
	
	[RPC]
	public void RPCInit (Vector3 position, Quaternion rotation) {
		this.position = position;
		this.rotation = rotation;
				
		view.show = true;
		sphereCollider.enabled = true;
	}
	
	[RPC]
	public void RPCMoveForward () {
		base.Move (Vector3.forward);
	}
	
	[RPC]
	public void RPCMoveBack () {
		base.Move (Vector3.back);
	}
	
	[RPC]
	public void RPCFire () {
		base.Fire ();
	}
	
	[RPC]
	public void RPCStop () {
		base.Stop ();
	}

	[RPC]
	public void RPCAim (float direction) {
		base.Aim (DecompressDirection (direction));
	}

	[RPC]
	public void RPCExplode () {
		base.Explode ();
	}

	[RPC]
	public void RPCGetState (NetworkPlayer networkPlayer) {
		if (Network.isServer) {
			// The direction sent is 0 when stopped and otherwise the sign of forward.z, for
			// example -1 when moving toward world back.
			network.RPC ("RPCSetState", RPCMode.Others, 
				networkPlayer, position.z, view.show ? 1 : 0, 
				movement.activeState == Movement.State.Stop ? 0f : Mathf.Sign (forward.z));
		}
	}

	[RPC]
	public void RPCSetState (NetworkPlayer networkPlayer, float z, int visible, float direction) {
		// Every peer receives the reply, but only the one that asked applies it, and only z of the
		// position is restored.
		if (Network.player == networkPlayer) {
			Vector3 currentPosition = position;
			currentPosition.z = z;
			position = currentPosition;

			bool show = visible > 0;
			view.show = show;
			sphereCollider.enabled = show;
			
			if (direction == 0f) {
				base.Stop ();
			} else {
				base.Move (Vector3.forward * direction);
			}			
		}
	}

	/// <summary>
	/// Packs a direction into a single float: the pitch angle, negated when the yaw is 180, meaning
	/// the direction faces backward. A pitch of 0 goes as 360, so that backward it is below zero.
	/// </summary>
	private float CompressDirection (Vector3 direction) {
		Vector3 eulerAngles = Quaternion.FromToRotation (Vector3.forward, direction).eulerAngles;
		// For example, a pitch of 30 with a yaw of 180 packs to -30, which decodes to Euler (30,
		// 180, 180).
		return (eulerAngles.x == 0f ? 360f : eulerAngles.x) * (((int)eulerAngles.y) == 180 ? -1f : 1f);
	}

	/// <summary>
	/// Negative input means yaw and roll of 180, else 0. The absolute value is restored as the pitch.
	/// </summary>
	private Vector3 DecompressDirection (float direction) {	
		Vector3 eulerAngles = Vector3.zero;
		if (direction < 0f) {
			eulerAngles = Vector3.one * 180;
		}
		eulerAngles.x = Mathf.Abs (direction);
		return Quaternion.Euler (eulerAngles) * Vector3.forward;
	}
}
