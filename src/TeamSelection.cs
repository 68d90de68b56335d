/*
 * Tagged team selection screen. Clicking a button raises onTeamSelected with that button's
 * position in the list, and SetTeamsSize writes each team's count into the matching label.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamSelection : UIController
{
    const string TAG = "TeamSelection";

    public System.Collections.Generic.List<UIButton> buttons;
    public event System.Action<int> onTeamSelected;

    public UIText[] labels;

    public static TeamSelection Find()
    {
        GameObject gameObject = GameObject.FindWithTag(TAG);

        return gameObject != null ? gameObject.GetComponent<TeamSelection>() : null;
    }

    void Start()
    {
        foreach (UIButton button in buttons)
        {
            button.onClicked += OnButtonClicked;
        }
    }

    public void Show()
    {
        UIStatesController root = rootControler as UIStatesController;

        root.Show(TAG);
    }

    public void SetTeamsSize(int[] array)
    {
        // Stops at the shorter of the two arrays, so extra sizes or extra labels are left alone.
        for (int i = 0; (i < array.Length) && (i < labels.Length); ++i)
        {
            labels[i].text = array[i].ToString();
        }
    }

    void OnButtonClicked(UIButton button)
    {
        if (onTeamSelected != null)
            onTeamSelected(buttons.IndexOf(button));
    }
}
