using UnityEngine;

public class LandscapeMovement : Movement
{
	public Transform unit;

	public bool autoRotate;
	public bool pitch;

	Landscape landscape;
	
	// Direction
	Vector3 direction;
	
	// Previous position (ie. last frame) used to calculate pitch movement
	Vector3 previousPosition;
	
	// Current move state
	State state;
	public override State activeState {
		get {return state;}
	}
	
	// Movement speed can differ per unit
	public float speed = 1;
	
	// Use this for initialization
	void Start ()
	{
		// Looked up once; if none is found, Update never moves the unit.
		landscape = Landscape.Find();
	}
	
	// Occurs when this object becomes enabled and active
	void OnEnable ()
	{
		previousPosition = unit.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Don't do anything unless we are moving
		if(landscape != null && state == State.Move){
			// Get frame time
			float time = Time.deltaTime;

			// Calculate our position update
			Vector3 newPosition = unit.position + direction * speed * time;
			// Height always comes from the terrain, so any vertical part of direction is dropped.
			newPosition.y = landscape.GetHeight(newPosition);
			// Set our new position
			unit.position = newPosition;

			if(pitch){
				// Using frame time as the blend factor closes about 1/60 of the gap per frame at
				// 60 fps.
				unit.forward = Vector3.Slerp( unit.forward, unit.position - previousPosition, time );
				previousPosition = unit.position;
			}
		}
	}
	
	// Move in that direction
	public override void Move (Vector3 direction)
	{
		// Save our direction
		this.direction = direction;

		// A negative dot product means more than 90 degrees off, so a half turn faces the other
		// way.
		if(autoRotate) {
			// If our direction is opposite to our forward...
			if(Vector3.Dot(direction, unit.forward) < 0) {
				// flip our forward
				unit.Rotate(normal * 180, Space.Self);
			}
		}

		// Toggle to our moving state
		state = State.Move;
		
		// Base move
		base.Move(direction);
	}
	
	// Stop movement
	public override void Stop ()
	{
		// Toggle to our stopped state
		state = State.Stop;

		base.Stop();
	}
}
