/*
 * Teleports the player and camera to a fixed point when E is pressed while the player stands in
 * this trigger. The trigger callbacks keep touchPlayer current, and the move goes through the
 * CameraController on the Player object.
 */
using UnityEngine;

public class EnterCave : MonoBehaviour
{
    public GameObject Player;
    public GameObject Camera;

    private bool touchPlayer;

    void Start()
    {
        
    }

    void Update()
    {
        if(Input.GetKeyDown("e") && touchPlayer)
        {
            Vector3 camToPlayer = new Vector3(76f, 4f, 381f);


            Player.gameObject.GetComponent<CameraController>().teleportCamToPlayer(camToPlayer);
        }
    }

    private void OnTriggerEnter(Collider target) {
        Debug.Log(target.gameObject.tag);
        if(target.gameObject.tag == "Player"){
            touchPlayer = true;
        }
    }
    private void OnTriggerExit(Collider target) {
        if(target.gameObject.tag == "Player"){
            touchPlayer = false;
        }
    }
}
