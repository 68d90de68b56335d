/*
 * Tagged purchase screen whose slider moves through info, connecting, thanks and failed slides as
 * a purchase runs. Show stores the product ID and opens the screen through the root state
 * controller. Upgrade passes that ID to PurchaseLogic and shows the connecting slide, and the
 * success or failure events then switch to the thanks or failed slide. Cancel, close and Escape
 * all raise onCanceled and continue raises onContinue; none of these handlers close the screen
 * themselves, so listeners decide, for example by calling Close.
 */
using UnityEngine;

public class PurchaseScreen : UIController {
    public UIButton cancelButton;
    public UIButton upgradeButton;
    public UIButton closeButton;
    public UIButton continueButton;
    public UISlide slider;
    public PurchaseLogic purchaseLogic;

    public event System.Action<PurchaseScreen> onPurchased;
    public event System.Action<PurchaseScreen> onContinue;
    public event System.Action<PurchaseScreen> onCanceled;

    /// <summary>
    /// Slide indexes passed to the slider; ViewWillAppear resets it to INFO.
    /// </summary>
    const int INFO = 0;
    const int CONNECTING = 1;
    const int THANKS = 2;
    const int FAILED = 3;

    const string TAG = "PurchaseScreen";

    bool isFocused;

    string productID = string.Empty;

    public static PurchaseScreen Find()
    {
        GameObject gameObject = GameObject.FindWithTag(TAG);

        return gameObject != null ? gameObject.GetComponent<PurchaseScreen>() : null;
    }

    void Start()
    {
        upgradeButton.onClicked += OnUpgradeButtonClicked;
        cancelButton.onClicked += OnCancelButtonClicked;
        closeButton.onClicked += OnCancelButtonClicked;
        continueButton.onClicked += OnContinueButtonClicked;

        purchaseLogic.onPurchased += OnPurchased;
        purchaseLogic.onFailed += OnFailed;
    }

    void OnContinueButtonClicked(UIButton button)
    {
        if (onContinue != null)
            onContinue(this);
    }

    void OnCancelButtonClicked(UIButton button)
    {
        if (onCanceled != null)
            onCanceled(this);
    }

    void OnUpgradeButtonClicked(UIButton button)
    {
		// Uses the productID from the last Show call, which is empty until Show has run.
		purchaseLogic.Purchase(productID);
        slider.SetSlide(CONNECTING);
    }

    void OnFailed(PurchaseLogic purchaseLogic)
    {
        slider.SetSlide(FAILED);
    }

    void OnPurchased(PurchaseLogic purchaseLogic)
    {
        // Listeners are told about the purchase before the thanks slide appears.
        if (onPurchased != null)
            onPurchased(this);

        slider.SetSlide(THANKS);
    }

    public override void ViewWillAppear()
    {
        slider.SetSlide(INFO);
    }

    public void Show(string productID)
    {
        UIStatesController root = rootControler as UIStatesController;

        root.Show(TAG);
        this.productID = productID;
    }

    public void Close()
    {
        UIStatesController root = rootControler as UIStatesController;

        root.Back();
    }

    void Update()
    {
        if (show)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                isFocused = true;
            }

            // Escape must go down and then come up while the screen is shown before onCanceled
            // fires.
            if (isFocused && Input.GetKeyUp(KeyCode.Escape))
            {
                isFocused = false;
                
                if (onCanceled != null)
                    onCanceled(this);
            }
        }
    }
}
