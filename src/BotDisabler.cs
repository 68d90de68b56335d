/*
 * Keeps the bot's AI running only on the server; clients disable it.
 */
using UnityEngine;

public class BotDisabler : MonoBehaviour {
    public Junior bot;

    void Start() {
        bot.enabled = Network.isServer;
    }
}
