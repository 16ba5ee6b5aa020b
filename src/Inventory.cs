using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    public float money;
    public int invSize = 6;
    public Text moneyDisplay;
    public GameObject[] invSlots;
    public GameObject inventoryUI;
    private bool showingInv;
    public bool gotKesha;

    public List<GameObject> inv;

    private int counter;
    private int invCount;

    /// <summary>
    /// Read by itemPickup before adding and after the pickup animation, to decide whether the item
    /// is dropped instead.
    /// </summary>
    public bool full;
    private List<GameObject> achive;
    public GameObject House;


    void Start() {
        inv = new List<GameObject>();
        achive = new List<GameObject>();
    }

    public List<GameObject> getInv() 
    {
        return inv;
    }

    public void removeItem(GameObject theItem){
        //set inactive because it is just visuel and has not to be in scene = tag:Items
        
        theItem.SetActive(true);
        // The item is activated first so the copy that dropItem instantiates spawns active; the
        // stored object is then hidden again.
        GameObject.FindGameObjectWithTag("Player").GetComponent<DropAndSell>().dropItem(theItem);
        theItem.SetActive(false);

        for(int i = 0;i < inv.Count;i++){
            // Items match by the name on their itemValue component, and only the first match is
            // changed.
            if(inv[i] != null && theItem.GetComponent<itemValue>().name == inv[i].GetComponent<itemValue>().name) {


                inv[i].GetComponent<itemValue>().amount--;
                if(inv[i].GetComponent<itemValue>().amount > 0) {
                    break;
                }

                foreach(GameObject slot in invSlots)
                {
                    if(slot.GetComponent<ItemSlot>().thisItem != null && slot.GetComponent<ItemSlot>().thisItem.GetComponent<itemValue>().name == theItem.GetComponent<itemValue>().name) {
                        slot.GetComponent<ItemSlot>().clear();
                    }
                }
                inv.Remove(inv[i]);
                invCount --;

                // full stays set while invCount still reaches invSize after the removal.
                if(invCount > invSize - 1) {
                    break;
                }
                full = false;

                break;
            }
        }
        updateInv();
    }

    public void addItem(GameObject whatItem, int amount){
        counter = -1;


        // full is set only when an add is tried with invCount already at invSize, and that item is
        // not stored.
        if(invCount < invSize) {
          inv.Add(whatItem);
            invCount ++;
        } else {
            full = true;
        }

        // achive holds one entry per distinct sprite, so each new sprite is sent to the house only
        // once.
        if(!achiveContains(whatItem)) {
            achive.Add(whatItem);
            Debug.Log(whatItem.transform.name);
            House.gameObject.GetComponent<house>().addSprite(whatItem.gameObject.GetComponent<itemValue>().getSprite());
        }
    }

    private bool achiveContains(GameObject con) {
        for(int i = 0;i < achive.Count;i++) {
            if(achive[i].gameObject.GetComponent<itemValue>().getSprite().Equals(con.gameObject.GetComponent<itemValue>().getSprite())) {
                return true;
            }
        }
        return false;
    }

    private bool containInv(GameObject whatItem) {
        foreach(GameObject item in inv)
        {
            counter ++;
            if(item.GetComponent<itemValue>().name == whatItem.GetComponent<itemValue>().name) {
               return true;
            }
        }
        return false;
    }
    
    
    private void toggleInventory()
    {
        showingInv = !showingInv;

        inventoryUI.SetActive(showingInv);

        if(showingInv) {
            updateInv();
        }
    }

    /// <summary>
    /// Needs invSlots to hold at least invSize entries and at least as many as inv.
    /// </summary>
    public void updateInv()
    {
        int i = 0;
        foreach(GameObject item in inv)
        {
            invSlots[i].GetComponent<ItemSlot>().setItemSlot(item);
            i ++;
        }

        // Continues from the first unused slot, e.g. with 2 items slots 2 to 5 are cleared when
        // invSize is 6.
        for (; i < invSize; i++)
        {
            invSlots[i].GetComponent<ItemSlot>().clear();
        }
    }

    void Update() {
        if(Input.GetKeyUp(KeyCode.I))
        {
            toggleInventory();
        }  
    }

    public void addMoney(float toAdd) {
        money += toAdd;
        moneyDisplay.GetComponent<Text>().text = "money: " + money;
    }
}
