using UnityEngine;

public class ShopItem : MonoBehaviour {

    // ShopItem - Represents item stats in the shop. While instantiated in ShopController-> items[index]

    public int price = 100;                             // Item price
    public bool available = false;                      // If was bought

    public int itemIndex = 0;                           // Saves id to PlayerPrefs
    public GameObject itemObject;                       // Car prefab object
    
	
    // Get available var from PlayerPrefs
	void Start () {

        // Only a stored 1 counts as owned; a missing key defaults to 0, which means not owned.
        available = PlayerPrefs.GetInt("shopitem_" + itemIndex, 0) == 1;
	}


    // Update is called once per frame
    void Update()
    {
    }


    // Mark Item as bought
    public void BuyItem()
    {
        available = true;
        PlayerPrefs.SetInt("shopitem_" + itemIndex, 1);
    }
}
