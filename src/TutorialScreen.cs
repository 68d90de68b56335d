/*
 * Tagged tutorial overlay that shows its view on a given slide index and hides it again. Find
 * locates it by tag.
 */
using UnityEngine;

public class TutorialScreen : UIController {
    const string TAG = "TutorialScreen";
    public UIIndicator slides;
    public UIAnimationClip buttonUpAnimation;
    public UIAnimationClip buttonDownAnimation;
    public UIAnimationClip buttonFireAnimation;
    public UIAnimationClip buttonBombAnimation;

    public static TutorialScreen Find()
    {
        GameObject gameObject = GameObject.FindWithTag(TAG);

        return gameObject != null ? gameObject.GetComponent<TutorialScreen>() : null;
    }

    public void Show(int slide)
    {
        // Sets the view directly instead of going through the root state controller the other
        // screens use.
        view.show = true;
        slides.SetState(slide);
    }

    public void Hide()
    {
        view.show = false;
    }        
}
