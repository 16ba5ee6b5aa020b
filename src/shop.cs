/*
 * Reacts to the player and items entering the shop trigger. With camAndRoof set, entry hides the
 * roof, snaps the camera and blocks pickups, and exit undoes all three. When sell is set, each
 * object tagged Item that enters gets a 1.2-second timed destroy.
 */
using UnityEngine;

public class shop : MonoBehaviour
{
    bool palyerInside;
    public GameObject roof;
    public Transform camPosition;
    public bool camAndRoof;

    public bool sell;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            palyerInside = true;

            // Entry and exit test the same flag, so each change made on entry is reversed on exit.
            if (camAndRoof)
            {
                roof.SetActive(false);
                other.gameObject.GetComponent<CameraController>().snapCamTo(camPosition.position);
                other.gameObject.GetComponent<playerPickup>().setPickUpBlock(true);
            }
        }else if (other.gameObject.tag == "Item" && sell == true)
        {
            // The destroy goes through itemPickup's timer, so the item is removed after 1.2
            // seconds rather than at once.
            other.gameObject.GetComponent<itemPickup>().destroyInTime(1.2f);
        }


    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            palyerInside = false;

            if (camAndRoof)
            {
                roof.SetActive(true);
                other.gameObject.GetComponent<CameraController>().deSnapCam();
                other.gameObject.GetComponent<playerPickup>().setPickUpBlock(false);
            }
        }
    }
}
