/*
 * Snaps the player's camera to the house while the player is inside its trigger and releases it on
 * exit. It also places each sprite passed to addSprite on the next free slot in spritePositions,
 * and ignores further calls once every slot is filled.
 */
using UnityEngine;

public class house : MonoBehaviour
{
    public GameObject[] spritePositions;
    int currentPosition;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The CameraController lives on the player object, so the player's own component is
            // called with this house's position.
            other.gameObject.GetComponent<CameraController>().snapCamTo(gameObject.transform.position);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<CameraController>().deSnapCam();
        }
    }

    public void addSprite(Sprite inSp)
    {
        if (currentPosition < spritePositions.Length)
        {
            GameObject newObj = new GameObject();

            //set image position
            newObj.transform.position = spritePositions[currentPosition].gameObject.transform.position;
            newObj.transform.rotation = spritePositions[currentPosition].gameObject.transform.rotation;
            // The 0.01 offset along -x is rotated by the slot's yaw only; a slot turned 90 degrees
            // therefore shifts the sprite 0.01 along +z.
            Vector3 offset = new Vector3(-0.01f, 0, 0);
            offset = Quaternion.Euler(0, spritePositions[currentPosition].gameObject.transform.eulerAngles.y, 0) * offset;
            newObj.transform.position += offset;

            //set rotation
            newObj.transform.eulerAngles = new Vector3(0, 90, -90) + newObj.transform.rotation.eulerAngles;

            // Assigning parent keeps the world pose, so the 0.3 scale set beforehand holds in
            // world space under the slot.
            newObj.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            newObj.transform.parent = spritePositions[currentPosition].gameObject.transform;
            newObj.AddComponent<SpriteRenderer>();
            newObj.GetComponent<SpriteRenderer>().sprite = inSp;

            // The index advances after each placement, so a slot is never reused.
            currentPosition += 1;
        }
    }
}
