/*
 * Plays the player's pickup animation with a camera zoom and holds the pickup block that
 * itemPickup checks. The block is set from outside, and updateTimer clears it a short time after
 * the animation is switched off.
 */
using UnityEngine;

public class playerPickup : MonoBehaviour
{
    private Animator playerAnimator;
    private PlayerController controller;

    private float timer;
    private bool count;

    private bool pickUpBlock;


    // Start is called before the first frame update
    void Start()
    {
       playerAnimator = gameObject.GetComponentInChildren<Animator>();
       
       controller = GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        updateTimer();
    }

    private void updateTimer()
    {
        if(count)
        {
            timer -= Time.deltaTime;
            if(timer <= 0)
            {
                timer = 0;
                count = false;
                pickUpBlock = false;
                
            }

        }
    
    }

    public void SetPickUpAnimation(bool inp, float time) 
    {
        Debug.Log("set");
        if(inp == true) 
        {
            // Turns the player to a fixed yaw of 180 and zooms the camera offsets to y 4 and z -3
            // over the given time.
            gameObject.transform.rotation = Quaternion.Euler(0, 180, 0);

            gameObject.GetComponent<CameraController>().MoveTo(4f, -3f, time);
        } else 
        {
            gameObject.GetComponent<CameraController>().MoveToOld(time);
            // The extra 0.1 s keeps the block a little past the zoom-out, e.g. 0.8 s for a
            // zoomTime of 0.7.
            timer = time + 0.1f;
            count = true;
        }

        playerAnimator.SetBool("Pickup", inp);
        // Movement control is disabled for as long as the pickup animation is on.
        controller.enabled = !inp;
    }


    public void setPickUpBlock(bool inP)
    {
        pickUpBlock = inP;
    }   

    public bool getPickUpBlock() 
    {
        return pickUpBlock;
    }
}
