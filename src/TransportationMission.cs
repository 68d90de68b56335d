/*
 * Completes when every listed warehouse reports being filled and removes each warehouse from the
 * list as it does. It also totals the expected boxes and counts deliveries.
 */
using UnityEngine;
using System.Collections.Generic;

public class TransportationMission : Mission {

	public List<Warehouse>	warehouses;
	private int boxCount;
	private int deliveredBoxCount;
	
	void Start () {
		foreach(Warehouse warehouse in warehouses) {
			warehouse.onFilled += OnWarehouseFilled;
			warehouse.onBoxDelivered += OnBoxDelivered;
			boxCount += warehouse.boxCount;
		}
	}

	void OnBoxDelivered (Warehouse warehouse, SupportBox box) {
		deliveredBoxCount++;
	}
	void OnWarehouseFilled (Warehouse warehouse) {
		warehouse.onFilled -= OnWarehouseFilled;
		warehouses.Remove(warehouse);
		if(warehouses.Count <= 0) {
			Complete();
		}
	}
}
