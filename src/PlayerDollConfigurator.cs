/*
 * Sets up an AirplaneMP whose source flag is false. On the server it registers the plane with the
 * Fraction matching its tag, and it assigns the marks material and the falldown animation. It
 * destroys the plane when a disconnecting player's number equals its id.
 */
using UnityEngine;

public class PlayerDollConfigurator : MonoBehaviour
{
	public AirplaneMP airplane;
	public bool addToFraction = true;

	public MeshRenderer marks;
	public Material material;
	public PlaneExploseClip planeExploseClip;
	public BoxFalldownAnimation falldownAnimation;

	Fraction fraction;

	void OnEnable()
	{
		if (addToFraction && Network.isServer && !airplane.source)
		{
			// The Fraction is looked up once and reused across re-enables.
			if (fraction == null)
			{
				fraction = Fraction.Find(airplane.tag);
			}
			if (fraction != null)
			{
				fraction.AddUnit(airplane);
			}
		}
	}

	void Start()
	{
		if (!airplane.source)
		{
			marks.material = material;
			planeExploseClip.falldownAnimation = falldownAnimation;
		}
	}

	void OnPlayerDisconnected(NetworkPlayer player)
	{
		// Parse throws if the player string is not an integer.
		if (addToFraction && airplane.id == System.Int32.Parse(player.ToString()))
		{
			airplane.Destroy();
		}
	}
}
