/*
 * Marks a renderer whose material GEColorComponent replaces with its shared fading copy.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class GEColorParticle : MonoBehaviour {

	public Color color=Color.white;

}
