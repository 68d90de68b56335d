/*
 * Shows campaign missions as a paged grid of buttons backed by CampaignData and loads a mission
 * when its button is clicked. Each time a page is set, the medal counter is updated with totals
 * for only the missions on that page. Start fetches CampaignData and subscribes to the page
 * controller, so it must run before elements are requested. Hidden missions and slots past
 * missionCount get hidden buttons; visible ones show a one-based number and their medals, and stay
 * disabled until the mission is open.
 */
using UnityEngine;

public class CampaignScreen : PageDataProvider
{
    public PageController pageController;
    public MedalsInfo medalsInfo;
    
    CampaignData campaignData;
    
    void Start()
    {
        campaignData = CampaignData.Find();

        pageController.onElementClicked += OnElementClicked;
        pageController.onPageSet += OnPageSet;
    }

    void OnPageSet(PageController pageController, int index)
    {
        // The page covers the range [start, end): with 6 elements per page, page 2 covers missions
        // 12 to 17. End is clamped to the array length so a short last page is counted correctly.
        int start = index * pageController.elementCount;
        int end = start + pageController.elementCount;

        if (end > campaignData.missionData.Length)
        {
            end = campaignData.missionData.Length;
        }

        int medalCount = campaignData.GetMedalCount(start, end);
        int maxMedalCount = campaignData.GetMaxMedalCount(start, end);

        medalsInfo.SetCount(medalCount, maxMedalCount);
    }

    void OnElementClicked(PageController pageController, int index)
    {
        campaignData.missionData[index].Load();
    }

    public override int GetElementCount()
    {
        return campaignData.missionCount;
    }

    public override void SetElementWithIndex(UIElement element, int index)
    {
        UIButton button = (UIButton)element;

        if (index < campaignData.missionCount)
        {
            MissionData missionData = campaignData.missionData[index];

            if (missionData.hidden)
            {
                button.show = false;
            }
            else
            {
                button.show = true;
                UIMissionButtonView missionButtonView = (UIMissionButtonView)button.view;

                // Titles are one-based, so index 0 shows as "1".
                missionButtonView.title = (index + 1).ToString();
                missionButtonView.medalCount = missionData.medalCount;

                button.disable = !missionData.open;
            }
        }
        else
        {
            button.show = false;
        }
    }

    public void Show()
    {
        pageController.Show();
    }
}
