using UnityEngine;

/// <summary>
/// Base of the AI parts that take orders from a commander.
/// </summary>
public class Junior : AObject {
	public Commander commander;

	public virtual void InitComander(Commander commander) {
		this.commander = commander;
	}
}
