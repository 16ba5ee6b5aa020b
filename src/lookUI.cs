/*
 * Shows a sprite tag (first child) that fades in and floats while the player is inside this
 * trigger and fades out when the player leaves. The tag follows the object horizontally each
 * frame. It has the same pickup timer and destroy timer as itemPickup, but its E press only reads
 * the player's pickup block and no sound is set up.
 */
using UnityEngine;

public class lookUI : MonoBehaviour
{
    //basic attributes
    private float blendSpeed = 1f;
    private float zoomTime = 0.7f; 
    private float itemTime = 0.5f; 

    private float upDownBorder = 0.1f;
    private float floatingSpeed = 0.2f;

    /// <summary>
    /// -100 marks the destroy timer as stopped; destroyInTime starts it.
    /// </summary>
    private float destroyTimer = -100f;

    private GameObject take;
    private GameObject player;

    public string itemType;

    private bool showTake;

    private float pickTimer;

    private Vector3 takePos;
    private float floatingValue;
    private bool floatingUp;

    private Vector3 tagOffset;

    private float itemValue;

    // Start is called before the first frame update
    void Start()
    {
        // The tag is the first child, so the object needs at least one child.
        take = gameObject.transform.GetChild(0).gameObject;
        takePos = take.transform.position;

        if(itemType == "") {
            itemType = "UnkownItem";
        }
        
        // Stored once, so the tag keeps the starting horizontal offset even when the object moves.
        tagOffset = transform.position - takePos;
        deBlockRig();
    }

    // Update is called once per frame
    void Update()
    {

        // The tag's position is rebuilt from takePos in Floating and then given the object's x and
        // z in LockTagToRig, so this order keeps both the float and the follow.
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
            // Alpha changes by one per second and is clamped to the range 0 to 1 below.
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
            // The float slows near its limits of plus or minus 0.1: the speed factor is 1.3 at the
            // middle and about 0.3 at the edges.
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
        if(showTake && Input.GetKeyDown(KeyCode.E)) 
        {
            player.GetComponent<playerPickup>().getPickUpBlock();
        }
        // When the countdown drops below zoomTime the pickup animation ends, the item is dropped
        // if the inventory is full, and the object is hidden.
        if(pickTimer > 0)
        {
            pickTimer -= Time.deltaTime;


            if(pickTimer < zoomTime)
            {
                pickTimer = 0;
                player.GetComponent<playerPickup>().SetPickUpAnimation(false, zoomTime);

                if(GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>().full) {
                    GameObject.FindGameObjectWithTag("Player").GetComponent<DropAndSell>().dropItem(gameObject);
                }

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
            // The player reference is kept after the exit, since the timers below still use it.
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

    private void blockRig() {
        
    }

    private void deBlockRig() {
    }

    //destroy "item" in time if picked up
    public void destroyInTime(float time) {
        destroyTimer = time;

    }

    private void updateDestroyTimer() {
        if(destroyTimer != -100) {
            destroyTimer -= Time.deltaTime;
            if(destroyTimer <= 0) {
                // Adds this object's itemValue field to the player's money before destroying the
                // object.
                player.GetComponent<Inventory>().addMoney(this.itemValue);
                Destroy(this.gameObject);
            }

        }
    }


}
