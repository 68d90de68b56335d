/*
 * Gives a bot a title with a nickname from its team's pool, and returns the name to the pool when
 * the bot is destroyed.
 */
using UnityEngine;

public class BotGenerator : MonoBehaviour {
    public Target target;

    private TitleManager titleManager;
    private BotPilotList pilotList;
    private string nickname;

    void OnEnable() {
        // Still null on the first enable, which runs before Start, so the first name comes from
        // Start and later enables, such as reuse, draw fresh ones.
        if (titleManager != null) {
            nickname = pilotList.GetNickname(target.gameObject.tag);
            titleManager.AddTitleTo(target, nickname);
        }
    }

    void Start() {
        this.titleManager = TitleManager.Find();
        this.pilotList = BotPilotList.Find();
        if (titleManager != null) {
            nickname = pilotList.GetNickname(target.gameObject.tag);
            titleManager.AddTitleTo(target, nickname);
        }
        target.onDestroyed += OnTargetDestroyed;
    }

    private void OnTargetDestroyed(Target target) {
        pilotList.PutNickname(nickname, target.gameObject.tag);
    }
}
