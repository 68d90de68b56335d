/*
 * Startup scene: copies the sound setting and build flags into Game, and applies each patch in
 * array order so saved data is migrated before loading sceneName.
 */
using UnityEngine;

public class Boot : MonoBehaviour {
    public Patch[] patches;
    public string sceneName;
    public bool freeVersion;
    public bool debugMode;

    void Start() {
        Game.sound = PlayerProfileEditor.sound;
        Game.freeVersion = freeVersion;
        Game.debugMode = debugMode;
        for (int i = 0; i < patches.Length; ++i) {
            patches[i].Apply();
        }
        LoadLevel(sceneName);
    }
    
    public void LoadLevel(string levelName) {
        Application.LoadLevel(levelName);
    }
}
