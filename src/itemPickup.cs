/*
 * Makes a world item pickable: while the player is inside its trigger, a sprite tag (second child)
 * fades in and floats above it. Pressing E locks the player's pickup, stores the item in the
 * Inventory, plays the pickup animation with a camera zoom and holds the item over the player's
 * head. When the timer runs out, the player is released, the item is dropped again if the
 * inventory is full, and the object is hidden but kept as the inventory's reference. A separate
 * destroy timer adds the item's value as money and destroys it.
 */
using UnityEngine;

public class itemPickup : MonoBehaviour
{
    //basic attributes
    public AudioClip pickupSound;
    public AudioSource pickUpAS;

    private float blendSpeed = 1f;
    private float zoomTime = 0.7f; 
    private float itemTime = 0.5f; 

    private float upDownBorder = 0.1f;
    private float floatingSpeed = 0.2f;

    /// <summary>
    /// -100 means the destroy timer is not running.
    /// </summary>
    private float destroyTimer = -100f;

    /// <summary>
    /// Needs at least two children.
    /// </summary>
    private GameObject take;
    private GameObject player;

    public string itemType;

    private bool showTake;

    private float pickTimer;

    private Vector3 takePos;
    private float floatingValue;
    private bool floatingUp;

    private Vector3 tagOffset;

    /// <summary>
    /// Cached from the itemValue component's sellingValue, read later when the item is sold.
    /// </summary>
    private float itemValue;

    // Start is called before the first frame update
    void Start()
    {
        pickUpAS.clip = pickupSound;

        take = gameObject.transform.GetChild(1).gameObject;
        takePos = take.transform.position;

        if(itemType == "") {
            itemType = "UnkownItem";
        }
        
        // Horizontal offset between the item and its tag, used by LockTagToRig to keep the tag
        // beside the item.
        tagOffset = transform.position - takePos;
        deBlockRig();
        this.itemValue = GetComponent<itemValue>().sellingValue;    
    }

    // Update is called once per frame
    void Update()
    {

        // Floating must run before LockTagToRig: it sets the whole tag position from takePos, and
        // LockTagToRig then replaces x and z so the tag follows the item while keeping the
        // floating height.
        UpdateTag();
        Floating();
        UpdatePickUp();
        LockTagToRig();
        updateDestroyTimer();

    }

    public void SetShowTake(bool inp) 
    {
        showTake = inp;
    }

    private void UpdateTag()
    {   
        Color blendValue = take.GetComponent<SpriteRenderer>().color;
        if(showTake && blendValue.a < 1) 
        {
            // Fades at blendSpeed per second, so a full fade in or out takes one second; the
            // checks below clamp the overshoot.
            blendValue.a = take.GetComponent<SpriteRenderer>().color.a + blendSpeed * Time.deltaTime;
            take.GetComponent<SpriteRenderer>().color = blendValue;
        } else if(!showTake && blendValue.a > 0) 
        {
            blendValue.a = take.GetComponent<SpriteRenderer>().color.a - blendSpeed * Time.deltaTime;
            take.GetComponent<SpriteRenderer>().color = blendValue;
        }

        if(blendValue.a > 1) 
        {
            blendValue.a = 1;
            take.GetComponent<SpriteRenderer>().color = blendValue;
        }
        if(blendValue.a < 0) 
        {
            blendValue.a = 0;
            take.GetComponent<SpriteRenderer>().color = blendValue;
        }

    }
    
    private void LockTagToRig() 
    {
        
        Vector3 tagPos = new Vector3(transform.position.x-tagOffset.x , take.GetComponent<SpriteRenderer>().transform.position.y, transform.position.z-tagOffset.z);
        take.GetComponent<SpriteRenderer>().transform.position = tagPos;
    }

    private void Floating()
    {
        if(showTake){
            // ratio is 1.3 at the rest height and about 0.3 at the border, so the tag slows near
            // its turning points, e.g. at 0.05 above rest it moves at 0.2 * 0.8 = 0.16 per second.
            float ratio = Mathf.Abs((take.transform.position - takePos).y / upDownBorder);
            ratio = 1.3f - ratio;

            if(floatingUp) {
                floatingValue += floatingSpeed * Time.deltaTime * ratio;
                if(floatingValue > upDownBorder) {
                    floatingUp = false;
                }
            } else
            {
                floatingValue -= floatingSpeed * Time.deltaTime * ratio;
                if(floatingValue < -upDownBorder) {
                    floatingUp = true;
                }
            }
            Vector3 updateFloating = new Vector3(0, floatingValue, 0);
            take.transform.position = takePos + updateFloating;
        }
    }

    private void UpdatePickUp()
    {
        // player is set only by OnTriggerEnter, so this needs the player to have entered the
        // trigger.
        if(showTake && Input.GetKeyDown(KeyCode.E) && player.GetComponent<playerPickup>().getPickUpBlock() == false) 
        {
            
            //add item to collection
            bool addItem = true;
            // Insects are taken only when the Inventory's gotKesha flag is set.
            if(itemType == "insect") {
                if(GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>().gotKesha) {
                    addItem = true;
                } else {
                    addItem = false;
                }
            }

            if(addItem) {
                // Blocks other pickups until playerPickup's timer releases it after the animation.
                player.GetComponent<playerPickup>().setPickUpBlock(true);

                if(!GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>().full) {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>().addItem(gameObject, 1);
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>().updateInv();

                    pickUpAS.Play();
                }

                player.GetComponent<playerPickup>().SetPickUpAnimation(true, zoomTime);

                Vector3 pickUpOffset = new Vector3(0, 1.8f, 0);
                transform.position = player.transform.position + pickUpOffset;
                setAlpha(0);
                showTake = false;
                
                // 0.7 * 2 + 0.5 = 1.9 s; the branch below ends the pickup once fewer than 0.7 s
                // remain, so the item is held for about 1.2 s.
                pickTimer = zoomTime * 2 + itemTime;
                // A picked-up item is no longer for sale, so a selling shop's timer stops.
                destroyTimer = -100;
                // Keeps the player in place while the animation plays.
                player.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezePosition;
                blockRig();
            }

        }

        if(pickTimer > 0)
        {
            pickTimer -= Time.deltaTime;


            if(pickTimer < zoomTime)
            {
                pickTimer = 0;
                player.GetComponent<playerPickup>().SetPickUpAnimation(false, zoomTime);
                // The second assignment replaces the first, leaving only rotation frozen.
                player.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.None;
                player.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezeRotation;

                if(GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>().full) {
                    // Throws a copy of this item back out when the inventory had no room.
                    GameObject.FindGameObjectWithTag("Player").GetComponent<DropAndSell>().dropItem(gameObject);
                }

                // Hidden instead of destroyed, because the Inventory list keeps this object.
                gameObject.SetActive(false);
            }
        }
    }

    private void setAlpha(float inp) 
    {
        Color alphaSave = take.GetComponent<SpriteRenderer>().color;
        alphaSave.a = inp;
        take.GetComponent<SpriteRenderer>().color = alphaSave;
    }

    //player enter item Radius
    private void OnTriggerEnter(Collider target)
    {
    
        //set visible
        if(target.tag == "Player") {
            showTake = true;
            player = target.gameObject;
        }
    }


    //player leave item Radius
    private void OnTriggerExit(Collider target)
    {
        //set invisible
         if(target.tag == "Player") {
            showTake = false;
         }
    }

    //blockRigConstree kind of
    private void blockRig() {
            // Freezes both position and rotation, so the item stays held above the player.
            gameObject.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
        
    }

    //Opposite of the function above
    private void deBlockRig() {
        // As in the player's reset, the second assignment replaces the first, so the item falls
        // freely but cannot rotate.
        gameObject.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.None;
        gameObject.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.FreezeRotation;
    }

    //destroy "item" in time if picked up
    public void destroyInTime(float time) {
        destroyTimer = time;

    }



    private void updateDestroyTimer() {
        if(destroyTimer != -100) {
            destroyTimer -= Time.deltaTime;
            if(destroyTimer <= 0) {
                // Uses the player set on trigger enter, who receives the cached selling value as
                // money.
                player.GetComponent<Inventory>().addMoney(this.itemValue);
                Destroy(this.gameObject);
            }

        }
    }


}
