/*
 * Packs a plane's depth, height and pitch into one 32-bit int and unpacks them. Bits 0–11 hold the
 * depth magnitude and bit 12 its sign, bits 13–21 the height and bit 22 its sign, and bits 23–31
 * the angle. The fields do not overlap, so callers join them by addition.
 */
using UnityEngine;

public class CompressUtils {
	private const float Int2Deg = 360f / 512;
	private const float Deg2Int = 512 / 360f;	
	private const float Int2Y = 5f / 256f;
	private const float Y2Int = 256f / 5f;
	private const float Int2Z = 50f / 4096f;
	private const float Z2Int = 4096f / 50f;
		
	private const int POSITION_MASK = 0xFFF;
	private const int POSITION_SIGN_MASK = 0x1000;
	private const int POSITION_SIGN_SHIFT = 12;
	
	private const int HEIGHT_SHIFT = 13;
	private const int HEIGHT_MASK = 0x1FF;
	private const int HEIGHT_SIGN_MASK = 0x200;
	private const int HEIGHT_SIGN_SHIFT = 9;
	
	private const int ANGLE_SHIFT = 23;
	
	public static int CompressPosition (float value) {
		int position = 0;
		if (Mathf.Sign (value) < 0f) {
			position += POSITION_SIGN_MASK;
		}
		
		// Rounds |value| × 81.92 to the nearest step: -10 gives 0x1000 + 819, which decodes to
		// -9.998. The field holds up to 4095 steps, about 49.99 units.
		position += (int)(Mathf.Abs (value) * Z2Int + 0.5f);
		return position;
	}
	
	
	public static float DecompressPosition (int value) {
		float sign = (value & POSITION_SIGN_MASK) > 0f ? -1f : 1f;
		float position = (value & POSITION_MASK) * Int2Z * sign;		
		return position;
	}
	
	public static int CompressHeight (float value) {
		int height = 0;
		if (Mathf.Sign (value) < 0f) {
			height += HEIGHT_SIGN_MASK;
		}
		
		// A height step is 1/51.2 of a unit, and 511 steps (about 9.98 units) fit below the sign
		// bit.
		height += (int)(Mathf.Abs (value) * Y2Int + 0.5f);
		return height << HEIGHT_SHIFT;
	}
	
	public static float DecompressHeight (int value) {
		int location = value >> HEIGHT_SHIFT;
		float sign = (location & HEIGHT_SIGN_MASK) > 0f ? -1f : 1f;
		float height = (location & HEIGHT_MASK) * Int2Y * sign;
		return height;
	}
	
	public static int CompressAngle (Vector3 eulerAngles, Transform transform, bool reverse) {
		float angle = GetAngleFromAulerAngles (eulerAngles, transform, reverse);
		// Degrees become 512ths of a turn, so 270 gives 384. 360 rounds to 512, which shifts out
		// to 0, the same heading.
		int angleIntValue = (int)(angle * Deg2Int + 0.5f);
		return angleIntValue << ANGLE_SHIFT;
	}
	
	public static Vector3 DecompressAngle (int value, bool reverse) {
		int location = value >> ANGLE_SHIFT;
		// Values of 256 or more set the top bit, so the arithmetic shift returns a negative
		// number. Adding 512 restores it: -128 becomes 384, which is 270 degrees.
		if (location < 0) {
			location += HEIGHT_SIGN_MASK;	
		}
		
		float angle = location * Int2Deg;	
		return GetAulerAnglesFromAngle (angle, reverse);
	}
	
	public static float GetAngleFromAulerAngles (Vector3 eulerAngles, Transform transform, bool reverse) {
		// Vector3.Angle covers only 0–180. When the plane's up points along world forward (world
		// back if reversed), the result becomes 360 minus the angle.
		float angle = Vector3.Angle (Vector3.forward, transform.forward);
		
		if (reverse) {
			if (Vector3.Dot (Vector3.back, transform.up) > 0f) {
				angle = 360f - angle;
			}
		} else {
			if (Vector3.Dot (Vector3.forward, transform.up) > 0f) {
				angle = 360f - angle;
			}
		}
	
		return angle;
	}
	
	public static Vector3 GetAulerAnglesFromAngle (float angle, bool reverse) {
		Vector3 eulerAngles = Vector3.zero;
		
		// Rebuilds Euler angles for each quarter turn: 45 gives (315, 0, 0), 135 gives (315, 180,
		// 180) and 200 gives (20, 180, 180).
		if (angle < 90f) {
			eulerAngles.x = 360f - angle;
		} else if (angle < 180f) {
			eulerAngles = Vector3.one * 180f;
			eulerAngles.x = 360f - (180f - angle);
		} else if (angle < 270f) {
			eulerAngles = Vector3.one * 180f;
			eulerAngles.x = 90f - (270f - angle);
		} else {
			eulerAngles.x = 360f - angle;
		}
		
		if (reverse) {
			eulerAngles.z = eulerAngles.z > 0f ? 0f : 180f;
		}
		
		return eulerAngles;
	}
}
