/*
 * Base for sprite animations; Play and Stop do nothing unless overridden.
 */
using UnityEngine;

public class SpriteAnimation : MonoBehaviour
{
	public Sprite sprite;

	public virtual void Play() { }
	public virtual void Stop() { }
}
