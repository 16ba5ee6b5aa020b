/*
 * Holds an item's inventory sprite, selling value, stack count and name for the inventory, slots
 * and pickup code.
 */
using UnityEngine;

public class itemValue : MonoBehaviour
{
    public Sprite invSprite;
    public int sellingValue;
    public int amount;
    
    public string name;

    void Start()
    {
   
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public Sprite getSprite()
    {
        return invSprite;
    }

    public string getName()
    {
        return name;
    }
}
