/*
 * Holds a quality level number set in the inspector, with a default of 1.
 */
using UnityEngine;

public class QualityConfigure : MonoBehaviour
{
	public int goodQualityLevel = 1;
}
