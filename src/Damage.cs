/// <summary>
/// Per-armor-type damage amounts plus a weaponId. The single-value constructor puts the same amount
/// in all four fields, and the four-value one sets weaponId to 0. The rate constructor scales all
/// four, so structure 10 at rate 0.5 becomes 5.
/// </summary>
public struct Damage
{
	public float structure;
	public float infantry;
	public float vehicles;
	public float aircraft;
	public int weaponId;
	
	public Damage(float damage) : 
		this(damage, damage, damage, damage)
	{}

	public Damage(float structure, float infantry, float vehicles, float aircraft) 
	{
		this.structure = structure;
		this.infantry = infantry;
		this.vehicles = vehicles;
		this.aircraft = aircraft;
		this.weaponId = 0;
	}

	public Damage(float structure, float infantry, float vehicles, float aircraft, int weaponId) :
		this(structure, infantry, vehicles, aircraft)
		{ this.weaponId = weaponId; }

	public Damage(float structure, float infantry, float vehicles, float aircraft, int weaponId, float rate)
	{
		this.structure = structure * rate;
		this.infantry = infantry * rate;
		this.vehicles = vehicles * rate;
		this.aircraft = aircraft * rate;
		this.weaponId = weaponId;
	}
}
