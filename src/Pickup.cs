using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a pickup close-up while the player is inside this trigger; E starts it and space ends it.
/// </summary>
public class Pickup : MonoBehaviour
{
    public bool CanPickup;
    public bool isPickingUp;
    public GameObject PickupCam;
    public GameObject Player;
    public Animator PlayerAnimator;
    public GameObject PickupUI;
    public GameObject PickedUpItem;
    public GameObject PlayerScriptObject;
    public PlayerController Controller;
    private bool shown = true;
    

    // Start is called before the first frame update
    void Start()
    {
        PlayerAnimator = Player.GetComponent<Animator>();
        Controller = PlayerScriptObject.GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        //detect for input
        if(Input.GetKeyDown("e") && CanPickup == true)
        {
            isPickingUp = true;
        }

        // Runs every frame while picking up, so the camera, item and disabled controller are kept
        // in that state.
        if(isPickingUp == true)
        {
            PlayerAnimator.SetBool("Pickup", true);

            Controller.enabled = false;
            shown = true;

            PickupCam.SetActive(true);

            PickedUpItem.SetActive(true);

            // Space is the only exit; leaving the trigger does not end a pickup already in
            // progress.
            if(Input.GetKeyDown("space") == true)
            {
                isPickingUp = false;
            }
        }

        // Runs once when a pickup ends (and on the first frame), so an idle close-up leaves the
        // controller and animator to the item pickups.
        if(isPickingUp == false && shown)
        {
            shown = false;
            PlayerAnimator.SetBool("Pickup", false);

            PickupCam.SetActive(false);

            PickedUpItem.SetActive(false);

            Controller.enabled = true;

        }
    }

    void PickupAction()
    {
    }

    //collider
    void OnTriggerEnter(Collider target)
    {
        if(target.tag == "Player")
        {
            CanPickup = true;

            PickupUI.SetActive(true);
        }
    }

    void OnTriggerExit(Collider target)
    {
        if(target.tag == "Player")
        {
            CanPickup = false;

            PickupUI.SetActive(false);
        }
    }
}
