/*
 * Queues achievement texts so only one popup shows at a time. ShowDialog enqueues the text while
 * the dialog is visible, and each onHidden dequeues the next text in FIFO order and shows it.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementDialogController : MonoBehaviour
{
	public AchievementDialog achievementDialog;
	
	public Queue<string> queue = new Queue<string>();
		
	void Start() {
		achievementDialog.onHidden += OnDialogHidden;
	}
	
	void OnDialogHidden(AchievementDialog dialog) {
		if (queue.Count > 0) {
			string text = queue.Dequeue();
			achievementDialog.text = text;
			achievementDialog.Show();
		}
	}
	
	public void ShowDialog(string text) {
		if (achievementDialog.show)
			queue.Enqueue(text);
		else {
			achievementDialog.text = text;
			achievementDialog.Show();
		}
	}
}
