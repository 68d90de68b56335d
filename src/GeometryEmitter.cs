/*
 * Emit resets every GEComponent and starts stepping them on each fixed update; stepping stops once
 * no component reports itself active, or when Stop is called.
 */
using UnityEngine;

public class GeometryEmitter:AObject
{	
	public GEComponent[] components;
	public bool emitOnEnable;
	
	public bool emit 
	{
		get;
		private set;
	}

	void OnEnable()
	{
		if (emitOnEnable) {
			Emit();
		}
	}

	void FixedUpdate ()
	{
		if (emit) {
			float deltaTime=Time.deltaTime;
			int count=0;
			for (int i=0; i<components.Length; i++) {
				if (components[i].UpdateComponent(deltaTime)){
					count++;
				}
			}
			if (count == 0){
				emit=false;
			}
		}
	}

	public void Emit()
	{
		emit = true;
		for (int i=0; i<components.Length; i++) {
			components[i].ResetComponent();
		}
	}
	
	public void Stop()
	{
		emit = false;
	}


}
