using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class ShopController : MonoBehaviour {

    // Shop controller - controls shopping interface and car prefebs inventory.

    public static ShopController Instance;                          // Singelton instance

    public int currentItem = 0;                                     // Selected car ID 

    // Interface elements references
    public GameObject mainMenuContainer;                            
    public GameObject shopContainer;
    public GameObject prevButton;
    public GameObject nextButton;
    public GameObject buyButton;
    public GameObject itemPriceContainer;
    public GameObject showControlsButton;
    public UILabel userCashLabel;
    public UILabel itemPriceLabel;

    // Car items collection
    public ShopItem[] items;

    // Helper vars
    public int userCash = 0;                                        // In game currency amount
    private GameSettings gameSettings;                              // GameSettings instance

    // Adjust defautl items available PlayerPrefs
	void Awake() 
    {
        Instance = this;                                                // Singelton 
        // Item 0 is always marked as owned, so there is at least one playable car.
        PlayerPrefs.SetInt("shopitem_0", 1);                            // Default item index 
    }

	
	// Use this for initialization
	void Start () {

        // Get GameSettings and cashCurrency
	    if (GameSettings.Instance)
	    {
	        gameSettings = GameSettings.Instance;
            // Saved current distance doubles as the money, so a purchase lowers the distance shown
            // in the next game.
            userCash = PlayerPrefs.GetInt(GameSettings.Instance.currentDistancePrefName);
	    }

        prevButton.SetActive(false);
	    UpdateUserCashLabel();
        ShowNewItem();
    }


    // Update is called once per frame
    void Update()
    {
    
    }


    // Show shop and hide main menu when "Shop" button is clicked
    // CheckItemAvalairble() to show prices to not ve visible cars
	public void OpenShop() 
    {

        mainMenuContainer.SetActive(false);
		shopContainer.SetActive(true);

        GameSettings.Instance.ShowInterstitialBanner();
		
        CheckItemAvailable();

	}

    
    // Switch back to main menu and hide Buuy button 
    // (CheckItemAvailable() still gets called)
    // If some car has already been bought it will contain
    // proper controls button (Accelerometer / Simple) to switch
    // to game 
    public void CloseShop()
    {
        mainMenuContainer.SetActive(true);
		shopContainer.SetActive(false);

        itemPriceContainer.SetActive(false);
        buyButton.SetActive(false);
    }

    // Buy item if user has enough cash
    public void BuyItem()
    {
        // The price is taken only when the balance stays at or above zero; an exact balance is
        // allowed.
        if (userCash - items[currentItem].price >= 0)
        {
            items[currentItem].BuyItem();
            userCash -= items[currentItem].price;

            UpdateUserCashLabel();

            itemPriceContainer.SetActive(false);
            buyButton.SetActive(false);
            showControlsButton.SetActive(true);

            // Written back under the same key that GameController loads, so the spend carries over
            // into the game.
            PlayerPrefs.SetInt(gameSettings.currentDistancePrefName, userCash);
        }
    }


    // Show previous car
	public void PrevItem()
    {

        currentItem--;

        // The Prev and Next buttons are hidden at the ends to keep currentItem in range.
        if (currentItem == 0)
        {
            currentItem = 0;
            prevButton.SetActive(false);
        }

        if (!nextButton.activeSelf)
        {
            nextButton.SetActive(true);
        }

        CheckItemAvailable();

        GameSettings.Instance.ReloadNormalBanner();

        // The browsed car becomes the selection even if it isn't owned, but the play controls are
        // only shown for owned cars.
        gameSettings.selectedCar = currentItem;

    }


    // Show next car
    public void NextItem()
    {

        currentItem++;

        if (currentItem == items.Length-1)
        {
            currentItem = items.Length-1;
            nextButton.SetActive(false);
        }

        if (!prevButton.activeSelf)
        {
            prevButton.SetActive(true);
        }

        CheckItemAvailable();

        GameSettings.Instance.ReloadNormalBanner();

        gameSettings.selectedCar = currentItem;

    }

    // Chek if item is available. 
    // Show controls if true, else shop UI
    private void CheckItemAvailable()
    {
        if (!items[currentItem].available)
        {
            UpdateShopItemPrice();
            buyButton.SetActive(true);
            itemPriceContainer.SetActive(true);
            showControlsButton.SetActive(false);
        }
        else
        {
            buyButton.SetActive(false);
            itemPriceContainer.SetActive(false);
            showControlsButton.SetActive(true);
        }

        ShowNewItem(); 
    }


    // Hide all items from the scene and then
    // show the current selected car
    private void ShowNewItem()
    {
        foreach (ShopItem item in items)
        {
            item.itemObject.SetActive(false);
        }

        items[currentItem].itemObject.SetActive(true);
    }


    // Used to update player cash at UI
    private void UpdateUserCashLabel()
    {
        userCashLabel.text = userCash.ToString();
    }


    // Update item price UI
    private void UpdateShopItemPrice()
    {
        itemPriceLabel.text = items[currentItem].price.ToString(); 
    }
}
