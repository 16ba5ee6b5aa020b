/*
 * Runs a shop stand. While the player is inside its trigger and has enough money, E buys the item
 * once: an effect chosen by itemType is applied, the price is charged, and the price sign is
 * swapped for a sold sign. Start fetches the Inventory from the object tagged Player, so that
 * object must exist at that point.
 */
using UnityEngine;

public class buyShit : MonoBehaviour
{
    public int price;
    bool standingInFront;
    Inventory inventory;
    public GameObject itemToTurnOn;
    public GameObject itemToTurnOff;
    public GameObject shopItem;
    public GameObject priceShield;
    public GameObject soldShield;

    public string itemType;
    bool sold;

    // Start is called before the first frame update
    void Start()
    {
        inventory = GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            standingInFront = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            standingInFront = false;
        }
    }

    /// <summary>
    /// Each itemType applies its own effect; an itemType that matches no case still charges the
    /// price and marks the stand sold.
    /// </summary>
    void onBuy()
    {
        switch (itemType)
        {
            // Buying a shirt swaps the worn shirt through styleManager instead of toggling objects
            // here.
            case "shirt":
                GameObject.FindGameObjectWithTag("Player").GetComponent<styleManager>().changeShirt(itemToTurnOn);
                break;
            case "kesha":
                itemToTurnOn.SetActive(true);
                itemToTurnOff.SetActive(false);
                GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>().gotKesha = true;
                break;
            case "backpack":
                itemToTurnOn.SetActive(true);
                itemToTurnOff.SetActive(false);
                shopItem.SetActive(false);
                // The backpack sets the inventory size to 8 and clears the full flag.
                GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>().invSize = 8;
                GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>().full = false;
                break;
            case "shoes":
                itemToTurnOn.SetActive(true);
                itemToTurnOff.SetActive(false);
                shopItem.SetActive(false);
                // Shoes raise the push force that PlayerController applies each frame; top speed
                // is still capped by maxSpeed.
                GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().forceAmount = 40;
                break;
        }
        // The price is subtracted by adding its negative; the money check in Update keeps the
        // balance at zero or above.
        inventory.addMoney(-price);

        priceShield.SetActive(false);
        soldShield.SetActive(true);
        sold = true;
    }

    // Update is called once per frame
    void Update()
    {
        // A stand sells its item once.
        if (standingInFront && Input.GetKeyUp(KeyCode.E) && inventory.money >= price && !sold)
        {
            // GetKeyUp fires on key release, so one press makes one purchase attempt.
            onBuy();
        }
    }
}
