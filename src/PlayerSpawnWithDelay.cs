/*
 * Lets the player spawn from a spawn screen. After each death, the screen is shown again once
 * delay seconds have passed. Init must be called with the spawner whose units are tracked.
 */
using UnityEngine;

public class PlayerSpawnWithDelay : PlayerSpawnController
{
    public float delay = 3.0f;

    private SpawnScreen spawnScreen;

    public override void Init(PlayerSpawner playerSpawner)
    {
        playerSpawner.onUnitSpawned += OnPlayerSpawned;

        spawnScreen = SpawnScreen.Find();
        if(spawnScreen != null)
        {
            // The spawn button hides the screen and then spawns, so a later spawn must come from
            // the screen reopening after a death.
            spawnScreen.onSpawnClicked += () => { spawnScreen.Hide(); playerSpawner.SpawnPlayer(Player.planeType); };
            spawnScreen.Show();
        }
    }

    private void OnPlayerSpawned(Target target)
    {
        target.onDestroyed += OnTargetDestroyed;
    }

    private void OnTargetDestroyed(Target target)
    {
        // Unsubscribes the destroyed unit so each unit schedules the screen only once.
        target.onDestroyed -= OnTargetDestroyed;

        Invoke("ShowSpawnScreen", delay);
    }

    private void ShowSpawnScreen()
    {
        if(spawnScreen != null)
            spawnScreen.Show();
    }
}
