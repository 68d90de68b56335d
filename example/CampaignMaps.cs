// The campaign's maps, indexed by Scenario.Map: the world's box and the landscape with its height
// map, and on some maps the road, the height generator and the generated scenery.
using UnityEngine;

public static class CampaignMaps {
	/// <summary>Half the world's width along z: the main camera shows all of it.</summary>
	public const float HALF_WIDTH = 12;

	/// <summary>Map1: flat ground (the tutorial and the final mission).</summary>
	public static GameObject Map1() {
		GameObject map = Kit.Prefab("Map1");
		Landscape landscape = Landscape(map.transform, new[] {0f, 0f, 0f});
		Space(map.transform, landscape);
		landscape.CalculateHeightMap();
		return map;
	}

	/// <summary>Map2: hills with a road along them, and trees and rocks set by the scene object generator.</summary>
	public static GameObject Map2() {
		GameObject map = Kit.Prefab("Map2");
		Landscape landscape = Landscape(map.transform, new[] {0f, 0.3f, 0f, -0.2f, 0f});
		Road(landscape);
		Space(map.transform, landscape);
		landscape.CalculateHeightMap();
		SceneObjectGenerator scenery = Kit.Make<SceneObjectGenerator>("Scenery", map.transform);
		scenery.prefabs = new[] {Decor("Tree"), Decor("Rock")};
		scenery.rotateVector = Vector3.up;
		scenery.area = 2 * HALF_WIDTH;
		scenery.density = 0.5f;
		scenery.offset = new Interval(1, 3);
		// Generate finds the landscape in the live scene only, where the editor runs it: a live copy
		// stands there while it runs.
		GameObject ground = Object.Instantiate(landscape.gameObject);
		scenery.Generate();
		Object.DestroyImmediate(ground);
		return map;
	}

	/// <summary>Map3: ground whose middle points the height generator raises at random when the map starts.</summary>
	public static GameObject Map3() {
		GameObject map = Kit.Prefab("Map3");
		Landscape landscape = Landscape(map.transform, new[] {0f, 0f, 0f, 0f, 0f});
		RoadBulder road = Road(landscape);
		Space(map.transform, landscape);
		landscape.CalculateHeightMap();
		HeightGenerator generator = landscape.gameObject.AddComponent<HeightGenerator>();
		generator.interval = new Interval(0, 0.5f);
		generator.landscape = landscape;
		generator.roadBulder = road;
		generator.ignorePoints = new System.Collections.Generic.List<Transform> {
			landscape.transform.GetChild(0), landscape.transform.GetChild(4)
		};
		generator.generateAtStart = true;
		return map;
	}

	/// <summary>Map4: a valley.</summary>
	public static GameObject Map4() {
		GameObject map = Kit.Prefab("Map4");
		Landscape landscape = Landscape(map.transform, new[] {0.5f, 0f, -0.3f, 0f, 0.5f});
		Space(map.transform, landscape);
		landscape.CalculateHeightMap();
		return map;
	}

	/// <summary>
	/// The landscape (tag Landscape): points evenly spread along z at the given heights; each is a
	/// road point too, so a road on the landscape follows it.
	/// </summary>
	static Landscape Landscape(Transform parent, float[] heights) {
		GameObject go = Kit.Make("Landscape", parent, "Landscape");
		float step = 2 * (HALF_WIDTH + 2) / (heights.Length - 1);
		for (int i = 0; i < heights.Length; i++) {
			GameObject point = Kit.Make("Point" + i, go.transform);
			point.transform.position = new Vector3(0, heights[i], -HALF_WIDTH - 2 + i * step);
			point.AddComponent<RoadPoint>();
		}
		return go.AddComponent<Landscape>();
	}

	/// <summary>The road mesh through the landscape's points, built when the map starts.</summary>
	static RoadBulder Road(Landscape landscape) {
		landscape.gameObject.AddComponent<MeshFilter>();
		landscape.gameObject.AddComponent<MeshRenderer>();
		RoadBulder road = landscape.gameObject.AddComponent<RoadBulder>();
		road.height = 1;
		road.width = 1;
		return road;
	}

	/// <summary>The world's box (tag GameWorldSpace): planes are kept in it; jumpers wrap round its portal borders.</summary>
	static GameWorldSpace Space(Transform parent, Landscape landscape) {
		GameWorldSpace space = Kit.Make<GameWorldSpace>("GameWorldSpace", parent, "GameWorldSpace");
		space.area = new Vector2(HALF_WIDTH, 6);
		space.center = new Vector2(0, 3);
		space.portalBorder = HALF_WIDTH - 0.5f;
		space.landscape = landscape;
		return space;
	}

	static GameObject Decor(string name) {
		GameObject go = Kit.Prefab(name);
		go.AddComponent<MeshRenderer>();
		return go;
	}
}
