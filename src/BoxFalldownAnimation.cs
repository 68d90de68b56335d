/*
 * Drops a pooled object straight down until the world height check at its offset center fails,
 * then spawns an optional explosion effect and returns the object to the SceneResources pool.
 */
using UnityEngine;

public class BoxFalldownAnimation : AObject {
    public float gravity = 9.8f;
    public Vector3 centerOffset = Vector3.zero;
    public Effect explosionEffect;

    GameWorldSpace gameWorldSpace;
    
    void Start()
    {        
        gameWorldSpace = GameWorldSpace.Find();
    }

	void Update () {
        if (gameWorldSpace.CheckHeight(position + centerOffset))
        {
            float dt = Time.deltaTime;

            // The gravity value is used as a constant speed with no accumulated velocity, so at
            // 9.8 and a 0.02 s frame the box falls 0.196 units that frame.
            position += Vector3.down * gravity * dt;
        }
        else
        {
            if (explosionEffect != null)
                explosionEffect.Instantiate(position, rotation);

            Remove();
        }
	}

    public void Instantiate(Vector3 position, Quaternion rotation)
    {
        GameObject go = SceneResources.Pop(gameObject, position, rotation);

        go.SetActiveRecursively(true);
    }

    public void Remove()
    {
        // The object is deactivated before being pushed back, so it stays inert until Instantiate
        // pops and reactivates it.
        gameObject.SetActiveRecursively(false);
        SceneResources.Push(gameObject);
    }
}
