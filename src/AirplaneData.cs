/*
 * Holds the plane catalogue, found on a tagged scene object or on a Resources prefab when the
 * scene has none. Each plane's state is an int in PlayerPrefs under a key built from its index in
 * airplaneList. Unset states read as 0, and clearing deletes the key for every listed index.
 */
using UnityEngine;

public class AirplaneData : MonoBehaviour {

    private const string TAG = "AirplaneData";
    /// <summary>
    /// Index 3 gives the key "Plane3Notifier".
    /// </summary>
    private const string FORMAT = "Plane{0}Notifier";

    public AirplaneInfo[] airplaneList;

    public static AirplaneData Find() {
        GameObject go = GameObject.FindWithTag(TAG);
        if (go == null) {
            go = (GameObject)Resources.Load(TAG);
        }
        return go != null ? go.GetComponent<AirplaneData>() : null;
    }

    /// <summary>
    /// The loop keeps overwriting planeType, so the result is the highest index whose price fits
    /// medalCount and whose state equals state, or -1 if none match. Example: prices 0, 5, 10,
    /// medalCount 7, all states 0 gives 1.
    /// </summary>
    public static int FindPlaneWithState(int medalCount, int state) {
        AirplaneData data = Find();
        int planeType = -1;
        for (int i = 0; i < data.airplaneList.Length; i++) {
            if (data.airplaneList[i].price <= medalCount && GetPlaneState(i) == state) {
                planeType = i;
            }
        }
        return planeType;
    }
    
    public static void SetPlaneState(int planeType, int state) {
        PlayerPrefs.SetInt(string.Format(FORMAT, planeType), state);
    }
    
    public static int GetPlaneState(int planeType) {
        string key = string.Format(FORMAT, planeType);
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : 0;
    }
    
    public static void ResetPlaneState(int planeType) {
        string key = string.Format(FORMAT, planeType);
        if (PlayerPrefs.HasKey(key)) {
            PlayerPrefs.DeleteKey(key);
        }
    }
    
    public static void ClearPlanesState() {
        AirplaneData data = Find();
        for (int i = 0; i < data.airplaneList.Length; i++) {
            ResetPlaneState(i);
        }
    }

    [System.Serializable]
    public class AirplaneInfo {
        public string name;
        public int price;
        public int armor;
        public int speed;
        public int attack;
    }
}
