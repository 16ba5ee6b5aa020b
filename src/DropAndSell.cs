/*
 * Spawns a copy of an item one unit in front of this object and pushes it forward and upward with
 * a physics force. Inventory and itemPickup call the public dropItem on the object tagged Player.
 */
using UnityEngine;

public class DropAndSell : MonoBehaviour
{
    public GameObject itemToThrow;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        checkKeys();  
    }

    private void checkKeys()
    {
    }

    private void dropItem()
    {   
        Vector3 throwCor = transform.position;

        Vector3 throwP = new Vector3(1, 0 ,0);
        // Rotating +x by the yaw minus 90 gives the facing direction: at yaw 0 it becomes (0, 0,
        // 1).
        throwP = Quaternion.AngleAxis(transform.rotation.eulerAngles.y - 90, Vector3.up) * throwP;

        GameObject itemThrown = Instantiate(itemToThrow, throwCor + throwP, Quaternion.identity);


        Vector3 forceP = new Vector3(1, 2, 0);
        // The force works out to 100 along the facing direction and 200 upward.
        forceP = Quaternion.AngleAxis(transform.rotation.eulerAngles.y - 90, Vector3.up) * forceP * 100;

        itemThrown.GetComponent<Rigidbody>().AddForce(forceP);
    }

    public void dropItem(GameObject dropItem)
    {   
        Vector3 throwCor = transform.position;

        // Set on the source, so the copy made below is not kinematic and the force can move it.
        dropItem.GetComponent<Rigidbody>().isKinematic = false;

        Vector3 throwP = new Vector3(1, 0 ,0);
        throwP = Quaternion.AngleAxis(transform.rotation.eulerAngles.y - 90, Vector3.up) * throwP;

        GameObject itemThrown = Instantiate(dropItem, throwCor + throwP, Quaternion.identity);


        Vector3 forceP = new Vector3(1, 2, 0);
        forceP = Quaternion.AngleAxis(transform.rotation.eulerAngles.y - 90, Vector3.up) * forceP * 100;

        itemThrown.GetComponent<Rigidbody>().AddForce(forceP);

    }
}
