/*
 * Runs the profile options panel: nickname editing through the on-screen keyboard, a sound toggle
 * saved in PlayerPrefs, a rating prompt, and a full progress reset behind a confirm dialog. While
 * the keyboard is open, Update filters the nickname live, trims it to nickMaxLength and writes it
 * to both the label and Player.nickname. Reset clears achievements, campaign data and plane
 * states, sets the plane type back to 0 and restarts the level.
 */
using UnityEngine;

public class PlayerProfileEditor : MonoBehaviour
{
    const string SOUND_KEY = "Sound";

    public UIButton nickButton;
    public UIButton resetButton;
    public UIButton soundButton;
    public UIButton rateMeButton;
    public RateMe rateMe;
    public UIText nickLabel;
    public int nickMaxLength = 8;

    TouchScreenKeyboard keyboard;
    string nick;

    UISoundButtonView soundButtonView;

    // Use this for initialization
    void Start()
    {
        nickLabel.text = Player.nickname;
        nickButton.onClicked += OnNickButtonClicked;
        resetButton.onClicked += OnResetButtonClicked;
        rateMeButton.onClicked += OnRateMeButtonClicked;

        soundButtonView = (UISoundButtonView)soundButton.view;
        soundButtonView.SetState(sound);
        soundButton.onClicked += OnSoundButtonClicked;
    }


    void OnRateMeButtonClicked(UIButton button)
    {
        rateMe.Rate();
    }

    void OnSoundButtonClicked(UIButton button)
    {
        // The saved setting, the button view and Game.sound are all set from the same new value.
        bool newState = !sound;
      
        sound = newState;  
        soundButtonView.SetState(newState);

        Game.sound = newState;
    }

    void OnResetButtonClicked(UIButton button)
    {
        ConfirmDialog dialog = ConfirmDialog.Show("Do you really want reset profile data?");

        // If no dialog is returned, the reset does nothing.
        if (dialog != null)
        {
            dialog.onClosed += OnDialogClosed;
        }
    }

    void OnDialogClosed(ConfirmDialog dialog, bool confirmed)
    {
        // Unsubscribes so this handler runs only once for the dialog that raised it.
        dialog.onClosed -= OnDialogClosed;

        if (confirmed)
        {
            AchievementsController achievementsController = AchievementsController.Find();

            if (achievementsController != null)
            {
                achievementsController.ResetAchievements();
            }

            CampaignData campaignData = CampaignData.Find();

            if (campaignData != null)
            {
                campaignData.ResetData();
            }

            AirplaneData.ClearPlanesState();
            Player.planeType = 0;

            Game.RestartLevel();
        }    
    }

    void OnNickButtonClicked(UIButton button)
    {
        // Opens a keyboard only when none is active, so repeated clicks don't reopen it.
        if (keyboard == null || !keyboard.active)
            keyboard = TouchScreenKeyboard.Open(Player.nickname);
    }

    void Update()
    {
        if (keyboard != null && keyboard.active)
        {
            string text = keyboard.text;

            // Filtering runs again only when the keyboard text differs from the last filtered
            // value, so writing the filtered text back below doesn't trigger it again.
            if (nick != text)
            {
                char[] chars = text.ToCharArray();

                string newValue = string.Empty;

                for (int i = 0; i < chars.Length; ++i)
                {
                    char character = chars[i];

                    // Keeps only ASCII characters above space, dropping spaces and control
                    // characters: "Ace Pilot!" becomes "AcePilot!" and then, with a maximum of 8,
                    // "AcePilot".
                    if (character > ' ' && character < 128)
                        newValue += string.Format("{0}", character);
                }

                if (newValue.Length > nickMaxLength)
                    newValue = newValue.Substring(0, nickMaxLength);

                nick = newValue;
                keyboard.text = newValue;

                // An empty result is stored in Player.nickname and the label as "Player", while
                // nick itself stays empty.
                nickLabel.text = Player.nickname = nick.Length > 0 ? nick : "Player";
            }
        }
    }

    public static bool sound
    {
        get
        {
            // Sound defaults to on when the key was never saved; any stored value above 0 means
            // on.
            return PlayerPrefs.HasKey(SOUND_KEY) ? PlayerPrefs.GetInt(SOUND_KEY) > 0 : true;
        }
        set
        {
            PlayerPrefs.SetInt(SOUND_KEY, value ? 1 : 0);
        }
    }
}
