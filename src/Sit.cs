/*
 * Lets the player sit while touching this object. E toggles Sits, and while Sits is true the
 * player is moved to SitPosition every frame and the animator is forced into the sit state with
 * Walking and Pickup cleared.
 */
using UnityEngine;

public class Sit : MonoBehaviour
{
    public bool CanSitDown;
    public bool Sits;
    public GameObject SitPosition;
    public GameObject Player;
    public GameObject PlayerVisuals;
    public Animator PlayerAnimator;

    // Start is called before the first frame update
    void Start()
    {
        PlayerAnimator = PlayerVisuals.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        //checks input
        if(Input.GetKeyDown("e") && CanSitDown == true)
        {
            Sits = !Sits;
            PlayerAnimator.SetBool("Sit", Sits);
        }

        if(Sits == true)
        {
            // Setting the position every frame overrides any movement from physics, so the player
            // stays on the seat until E is pressed again.
            Player.transform.position = SitPosition.transform.position;

            PlayerAnimator.SetBool("Walking", false);

            PlayerAnimator.SetBool("Pickup", false);

            PlayerAnimator.SetBool("Sit", true);

            
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "Player")
        {
            CanSitDown = true;
        }
    }

    void OnCollisionExit(Collision col)
    {
        if(col.gameObject.tag == "Player")
        {
            CanSitDown = false;
            // Leaving the collider clears only the animator's Sit flag; the Sits field keeps its
            // value.
            PlayerAnimator.SetBool("Sit", false);
        }
    }
}
