using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One inventory slot: shows an item's sprite and removes that item from the player's inventory
/// when clicked.
/// </summary>
public class ItemSlot : MonoBehaviour, IPointerClickHandler
{
    public Sprite ItemImg;
    public GameObject thisItem;

    // Start is called before the first frame update
    void Start() 
    {
    }

    public void clear() {
       GetComponent<Image>().sprite = null;
       thisItem = null;
       GetComponentInChildren<Text>().text = "";
    }

    public void setItemSlot(GameObject whatItem)
    {
        thisItem = whatItem;
        // Falls back to the slot's ItemImg when the item has no inventory sprite.
        if(whatItem.GetComponent<itemValue>().invSprite != null) 
        {
             GetComponent<Image>().sprite = whatItem.GetComponent<itemValue>().invSprite;
        } else 
        {
            GetComponent<Image>().sprite = ItemImg;
        }
    }

    public void OnPointerClick(PointerEventData eventData) {
        if(thisItem != null) {
            // Hands the stored item back to Inventory, which drops a copy and refreshes the slots.
            GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>().removeItem(thisItem);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
