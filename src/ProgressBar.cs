/*
 * Abstract base for progress displays, declaring only SetProgress for subclasses to implement.
 */
using UnityEngine;

public abstract class ProgressBar : AObject
{
	public abstract void SetProgress(float progress);
}
