/*
 * Base for the control schemes that PlayerControlController binds to a plane with Init and unbinds
 * with Release.
 */
using UnityEngine;

public abstract class PlayerControl : MonoBehaviour
{
	public abstract void Init(Airplane airplane);

	public abstract void Release();
}
