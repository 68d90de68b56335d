/*
 * Shows an arrow over the player support only while the current airplane's bomb launcher reports
 * zero bombs. Start subscribes to airplane changes, and OnAirplaneSet moves the ammo subscription
 * to the new launcher. Each ammo update either pops an arrow and registers with MarkController, or
 * returns the arrow to the pool and unregisters.
 */
using UnityEngine;

public class SupportMark : Mark
{

    public PlayerSupport playerSupport;
    public AObject arrowPrefab;
    public MarkController markController;
    public Vector3 offset = Vector3.up;
    public Vector3 animateVector = Vector3.up;
    public float animateSpeed = 1f;

    AObject arrow;
    BombLauncher bombLauncher;
    
    void Start()
    {
        markController = MarkController.Find();
        playerSupport.onAirplaneSet += OnAirplaneSet;
    }

    void OnAirplaneSet(Airplane airplane)
    {
        if (airplane != null)
        {
            bombLauncher = airplane.bombLauncher;
            bombLauncher.onAmmoCountUpdated += OnAmmoCountUpdated;
        }
        else
        {
            // A null airplane unsubscribes from the launcher kept from the previous call, so an
            // airplane must have been set before one is cleared.
            bombLauncher.onAmmoCountUpdated -= OnAmmoCountUpdated;
            bombLauncher = null;
        }
    }

    void OnAmmoCountUpdated(BombLauncher bombLauncher, int bombCount)
    {
        if (bombCount == 0)
        {
            // The arrow is taken only when the count reaches zero, at the mark's current position.
            arrow = Instantiate(arrowPrefab, position, rotation);
            markController.AddMark(this);
        }
        else if (arrow != null)
        {
            // The arrow is set only while the mark is registered, so this branch only undoes a
            // zero-count registration. Nulling the field afterwards marks the mark as
            // unregistered.
            markController.RemoveMark(this);
            Remove(arrow);
            arrow = null;
        }
    }

    public override void SetVisibility(bool visible)
    {
        if (!visible)
        {
            // PingPong runs from 0 to 1, so the arrow bobs within half of animateVector either
            // side of position + offset.
            arrow.position = position + offset + animateVector * (-0.5f + Mathf.PingPong(Time.time * animateSpeed, 1f));
            arrow.forward = -offset;
        }
    }

    public override void UpdatePosition(Vector3 point, Vector3 direction)
    {
        arrow.position = point;
        arrow.forward = direction.z > 0f ? Vector3.forward : Vector3.back;
    }

    public override Vector3 GetPosition()
    {
        // Returns the midpoint between the support and the arrow's rest point.
        return position + offset / 2f;
    }

    AObject Instantiate(AObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject go = SceneResources.Pop(prefab.gameObject, position, rotation);
        go.SetActiveRecursively(true);
        return go.GetComponent<AObject>();
    }

    void Remove(AObject element)
    {
        element.gameObject.SetActiveRecursively(false);
        SceneResources.Push(element.gameObject);
    }
}
