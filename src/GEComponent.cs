using UnityEngine;

/// <summary>
/// Base for an effect part: reset when the emitter fires, then stepped every tick.
/// </summary>
public abstract class GEComponent:AObject  {

	//Рестарт обекта
	public abstract void ResetComponent();
	//Обновление состояния части, возвращает true еслии часть все еще активна
	public abstract bool UpdateComponent(float deltaTime);
}
