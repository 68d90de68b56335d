using System;
using UnityEngine;

/// <summary>
/// Delivery point of a transportation mission. While the mission runs it puts out one supply box at
/// a time in spawnArea, to be carried here; a lost box is replaced, and after boxCount deliveries
/// the warehouse is filled.
/// </summary>
public class Warehouse : AObject, MissionListener {
	public SupportBox boxPrefab;
	public SpawnArea spawnArea;
	public int boxCount = 3;
	/// <summary>
	/// Seconds from the mission start, a delivery or a loss to the next box.
	/// </summary>
	public float spawnDelay = 1f;

	public event Action<Warehouse, SupportBox> onBoxSpawned;
	public event Action<Warehouse, SupportBox> onBoxDelivered;
	public event Action<Warehouse> onFilled;

	int deliveredBoxCount;
	bool deactivate = true;

	public void MissionStarted() {
		deactivate = false;
		Invoke("SpawnBox", spawnDelay);
	}

	public void MissionFinished() {
		deactivate = true;
		CancelInvoke("SpawnBox");
	}

	void SpawnBox() {
		if (!deactivate) {
			Transform t = spawnArea.GetSpawnLocation();
			SupportBox box = boxPrefab.Instantiate(t.position, t.rotation);
			box.destinationPoint = goTransform;
			box.onDelivered += OnBoxDelivered;
			box.onExploded += OnBoxExploded;
			if (onBoxSpawned != null) {
				onBoxSpawned(this, box);
			}
		}
	}

	/// <summary>
	/// Unsubscribes so a pooled box that comes back is not counted twice.
	/// </summary>
	void OnBoxDelivered(SupportBox box) {
		box.onDelivered -= OnBoxDelivered;
		box.onExploded -= OnBoxExploded;
		deliveredBoxCount++;
		if (onBoxDelivered != null) {
			onBoxDelivered(this, box);
		}
		if (deliveredBoxCount >= boxCount) {
			deactivate = true;
			if (onFilled != null) {
				onFilled(this);
			}
		} else {
			Invoke("SpawnBox", spawnDelay);
		}
	}

	void OnBoxExploded(SupportBox box) {
		box.onDelivered -= OnBoxDelivered;
		box.onExploded -= OnBoxExploded;
		Invoke("SpawnBox", spawnDelay);
	}
}
