using UnityEngine;

/// <summary>
/// An element that groups others under it; showing or hiding it shows or hides them.
/// </summary>
public class UIContainer : UIElement
{
}
