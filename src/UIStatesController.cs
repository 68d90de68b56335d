using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named states of the UI, each showing its screens. Show hides the screens of the current state
/// and shows those of the named one; Back returns to the state shown before. The first state is
/// shown when the scene starts, unless a screen asked for another one first.
/// </summary>
public class UIStatesController : UIController
{
	[System.Serializable]
	public class State
	{
		public string name;
		public UIController[] controllers = new UIController[0];
	}

	public State[] states = new State[0];

	List<string> history = new List<string>();

	/// <summary>
	/// The name of the state shown now; null before the first one.
	/// </summary>
	public string currentState {
		get; private set;
	}

	void Start() {
		if (currentState == null && states.Length > 0)
			Show(states[0].name);
	}

	/// <summary>
	/// Showing the current state again shows its screens that were hidden on their own. A state
	/// asked for before the first one was shown goes back to the first one.
	/// </summary>
	public void Show(string name) {
		State next = Find(name);
		if (next == null) {
			Debug.LogError("UIStatesController: no state " + name);
			return;
		}

		if (currentState == null) {
			if (name != states[0].name)
				history.Add(states[0].name);
		}
		else if (currentState != name) {
			history.Add(currentState);
		}
		Change(next);
	}

	/// <summary>
	/// Does nothing when there is no state to go back to.
	/// </summary>
	public void Back() {
		if (history.Count > 0) {
			string name = history[history.Count - 1];
			history.RemoveAt(history.Count - 1);
			Change(Find(name));
		}
	}

	/// <summary>
	/// Screens in both states stay as they are. The coming screens are told ViewWillAppear, then the
	/// leaving ones are hidden and the coming ones shown, then they are told ViewDidDisappear and
	/// ViewDidAppear. The first change hides the screens of all other states without a call.
	/// </summary>
	void Change(State next) {
		State previous = currentState != null ? Find(currentState) : null;
		List<UIController> leaving = new List<UIController>();
		List<UIController> coming = new List<UIController>();

		if (previous == null) {
			foreach (State state in states) {
				foreach (UIController c in state.controllers) {
					if (!Holds(next, c))
						c.show = false;
				}
			}
			coming.AddRange(next.controllers);
		}
		else {
			foreach (UIController c in previous.controllers) {
				if (!Holds(next, c))
					leaving.Add(c);
			}
			foreach (UIController c in next.controllers) {
				if (!Holds(previous, c) || !c.show)
					coming.Add(c);
			}
		}

		foreach (UIController c in coming)
			c.ViewWillAppear();

		currentState = next.name;

		foreach (UIController c in leaving)
			c.show = false;
		foreach (UIController c in coming)
			c.show = true;

		foreach (UIController c in leaving)
			c.ViewDidDisappear();
		foreach (UIController c in coming)
			c.ViewDidAppear();
	}

	State Find(string name) {
		foreach (State state in states) {
			if (state.name == name)
				return state;
		}
		return null;
	}

	static bool Holds(State state, UIController controller) {
		return System.Array.IndexOf(state.controllers, controller) >= 0;
	}
}
