/*
 * Fills a paged grid of achievement buttons from the scene's AchievementsController and, when one
 * is clicked, shows a dialog with that achievement's title and description. Start looks up the
 * controller, subscribes to clicks and sets the medal counter, so the other methods depend on
 * Start having run first. The page controller calls GetElementCount and SetElementWithIndex to lay
 * out the buttons.
 */
using UnityEngine;

public class AchievementsScreen : PageDataProvider
{
    public PageController pageController;
    public MedalsInfo medalsInfo;

    AchievementsController achievementsController;

    void Start()
    {
        achievementsController = AchievementsController.Find();

        pageController.onElementClicked += OnElementClicked;
        medalsInfo.SetCount(achievementsController.medalCount, achievementsController.achievements.Length);
    }

    void OnElementClicked(PageController pageController, int index)
    {
        Achievement achievement = achievementsController.achievements[index];
        InfoDialog.Show(achievement.title, achievement.description);
    }

    public override void SetElementWithIndex(UIElement element, int index)
    {
        UIButton button = (UIButton)element;

        // Slots past the end of the achievements array stay visible but are disabled rather than
        // hidden.
        if (index < achievementsController.achievements.Length)
        {
            button.disable = false;
            Achievement achievement = achievementsController.achievements[index];

            UIAchievementButtonView achievementButtonView = (UIAchievementButtonView)button.view;

            // Completed achievements show their title and icon; the others show only their
            // progress.
            if (achievement.completed)
            {
                achievementButtonView.SetComplete(achievement.title, achievement.icon);
            }
            else
            {
                achievementButtonView.SetProgress(achievement.progress);
            }
        }
        else
        {
            button.disable = true;
        }
    }

    public override int GetElementCount()
    {
        return achievementsController.achievements.Length;
    }

    public void Show()
    {
        pageController.Show();
    }
}
