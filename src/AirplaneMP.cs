/*
 * Networked airplane in which only the copy flagged as source has authority: it applies hits,
 * sends damage buckets and streams its packed location. The other copies interpolate through a
 * rally point and ask for state when they start. Commands become RPCs sent to all peers, so the
 * owner runs the same handlers as everyone else. Removal hides the view and collider instead of
 * deactivating the object, and alive follows view.show.
 */
using UnityEngine;

public class AirplaneMP : Airplane {
	private const int LOCATION_UPDATE_DELAY = 5;

	public NetworkView network;
	public BoxCollider planeCollider;
	
	public bool source { get; private set; }
	public override bool alive { get { return view.show; } }
	
	// Starts at the full rate's bucket, so a first hit into any lower bucket is sent.
	private int damageRate = 4;
	
	public override Airplane Instantiate (Vector3 position, Quaternion rotation) {
		GameObject clone = NetworkSceneResources.Pop (gameObject, position, rotation);	
		Airplane airplaneTarget = clone.GetComponent<Airplane> ();
		airplaneTarget.Init (position, rotation);
		return airplaneTarget;
	}
	
	private void OnNetworkInstantiate (NetworkMessageInfo info) {
		// The copy is the source when the instantiating sender is this player or its sender string
		// reads "-1".
		source = info.sender == Network.player || info.sender.ToString().Equals ("-1");
	}

	private void Start () {
		if (!source) {
			// Non-source copies ask every peer for state, but only the source answers in
			// RPCGetState. Interpolation makes later locations move a rally point that the visible
			// plane eases toward.
			network.RPC ("RPCGetState", RPCMode.All, Network.player);
			movement.Interpolation (true);
		} else {
			armor.onUpdated += OnArmorUpdated;
		}
	}
	
	private void FixedUpdate () {
		// Only the source streams its packed location, and only on ticks that GetTick lets
		// through.
		if (source && GetTick (LOCATION_UPDATE_DELAY)) {
			network.RPC ("RPCSetLocation", RPCMode.All, movement.location);
		}
	}
	
	private void OnArmorUpdated (Armor armor) {
		// Buckets armor.rate by quarters: 1 gives 4, 0.8 gives 3, 0.6 gives 2, 0.3 gives 1 and 0.1
		// gives 0. Only a change of bucket sends an RPC, and bucket 4 sends none. Receivers then
		// set the rate to 1, 0.75, 0.5 or 0.25 for buckets 3 down to 0.
		int currentDamageRate = (int)(armor.rate / 0.25f);
		
		if (currentDamageRate != damageRate) {
			damageRate = currentDamageRate;
			
			switch (damageRate) {
			case 0:
				network.RPC ("RPCHighDamage", RPCMode.Others);
				break;
			case 1:
				network.RPC ("RPCMediumDamage", RPCMode.Others);
				break;
			case 2:
				network.RPC ("RPCLowDamage", RPCMode.Others);
				break;
			case 3:
				network.RPC ("RPCNoDamage", RPCMode.Others);
				break;
			}
		}
	}

	public override void Init (Vector3 position, Quaternion rotation) {
		network.RPC ("RPCInit", RPCMode.All, position, rotation);
	}

	public override void Move (Vector3 direction) {
		// Sends only when the direction changes. Zero means fly straight, a positive y climbs, and
		// any other vector dives.
		if (movement.direction != direction) {
			if (direction == Vector3.zero) {
				network.RPC ("RPCMoveForward", RPCMode.All);
			} else if (direction.y > 0f) {
				network.RPC ("RPCMoveUp", RPCMode.All);
			} else {
				network.RPC ("RPCMoveDown", RPCMode.All);
			}
		}
	}

	public override void Fire () {		
		if (machineGun.ready) {
			network.RPC ("RPCFire", RPCMode.All);
		}
	}
	
	public override void DropBomb () {
		if (bombLauncher.ready) {
			network.RPC ("RPCDropBomb", RPCMode.All);
		}
	}

	public override void Explode () {
		// Non-source copies ignore Explode; the source's RPC destroys every copy, including
		// itself.
		if (source) { network.RPC ("RPCExplode", RPCMode.All); }
	}
	
	public override void Hit (Damage damage, Vector3 point) {	
		if (source) { 
			base.Hit (damage, point);
		}
	}
	
	/// <summary>
	/// The object stays active and is only hidden, because alive and the state replies both read
	/// view.show.
	/// </summary>
	public override void Remove () {
		movement.Stop ();
		armor.ResetInjury ();
		view.show = false;
		planeCollider.enabled = false;

		NetworkSceneResources.Push (gameObject);
	}
	
	[RPC]
	public void RPCInit (Vector3 position, Quaternion rotation) {
		this.position = position;
		this.rotation = rotation;
		
		movement.Stop ();
		movement.SetLocation (position, rotation);
		
		view.show = true;
		planeCollider.enabled = true;
	}

	[RPC]
	public void RPCMoveUp () {
		movement.Move (Vector3.up);
	}
	[RPC]
	public void RPCMoveDown () {
		movement.Move (Vector3.down);
	}
	[RPC]
	public void RPCMoveForward () {
		movement.Move (Vector3.zero);
	}

	[RPC]
	public void RPCSetLocation (int location, NetworkMessageInfo info) {
		// The age is the delay from sending to receiving, and it is used to push the decoded
		// location forward along the current move.
		float messageAge = (float)(Network.time - info.timestamp);
		movement.SetLocation (location, messageAge);

		if (!source) {
			Latency.SetValue (messageAge);
		}
	}

	[RPC]
	public void RPCFire () {
		machineGun.Fire ();
		if (view != null) { view.Fire (); }
	}

	[RPC]
	public void RPCDropBomb () {
		bombLauncher.Fire ();
	}

	[RPC]
	public void RPCLowDamage () {
		armor.SetRate (0.75f);
	}
	[RPC]
	public void RPCMediumDamage () {
		armor.SetRate (0.5f);
	}
	[RPC]
	public void RPCHighDamage () {
		armor.SetRate (0.25f);
	}
	[RPC]
	public void RPCNoDamage () {
		armor.SetRate (1f);
	}

	[RPC]
	public void RPCExplode () {
		Destroy ();
		if (view != null) { view.Explode (); }
	}

	[RPC]
	public void RPCGetState (NetworkPlayer networkPlayer) {
		if (source) {
			// The requester's player travels with the reply, so RPCSetState acts only on that
			// peer.
			network.RPC ("RPCSetState", RPCMode.Others, networkPlayer, id, movement.location, view.show ? 1 : 0);
		}
	}
	
	[RPC]
	public void RPCSetState (NetworkPlayer networkPlayer, int id, int location, int visible) {
		if (Network.player == networkPlayer) {
			this.id = id;
			
			machineGun.weaponId = id;
			bombLauncher.weaponId = id;
			
			movement.SetLocation (location);
			
			bool show = visible > 0;
			view.show = show;
			planeCollider.enabled = show;
		}
	}
}
