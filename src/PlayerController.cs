/*
 * Moves the player by pushing its Rigidbody toward the input direction each frame and turns it
 * toward the raw input. FixedUpdate caps its speed, and the Walking animator flag is set on input
 * and cleared at low speed. Other scripts change the cap through changeMaxSpeed or read the last
 * input through getMoveDir.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public GameObject Player;
    public float forceAmount = 1;

    Vector3 movedir;

    public Animator PlayerAnimator;

    public Rigidbody rb;


    /// <summary>
    /// Static, so changeMaxSpeed affects every PlayerController and persists across instances.
    /// </summary>
    public static float maxSpeed = 2;

    public void changeMaxSpeed(float maxSpeedIn)
    {
        maxSpeed = maxSpeedIn;
    }


    // Start is called before the first frame update
    void Start()
    {
        PlayerAnimator = Player.GetComponent<Animator>();

        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        movedir = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));

        // Normalizing makes diagonal input push as hard as straight input, and forceAmount scales
        // the push; buyShit raises it to 40 for shoes.
        rb.AddForce(movedir.normalized * forceAmount);

        float xInput =  Input.GetAxisRaw("Horizontal");
        float zInput =  Input.GetAxisRaw("Vertical");
        Vector3 actualDir = new Vector3(xInput,0, zInput);
        if(actualDir != Vector3.zero){
            PlayerAnimator.SetBool("Walking", true);
            // A Slerp factor of 0.15 covers 15% of the remaining angle each frame, so turning
            // eases out and its speed depends on frame rate.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(actualDir), 0.15f);
        }   

    }

    void FixedUpdate()
    {
        // Clamping keeps the direction and rescales the length: with maxSpeed 2, a velocity of
        // (3,0,4), magnitude 5, becomes (1.2,0,1.6).
        if (rb.velocity.magnitude > maxSpeed)
        {
            rb.velocity = (rb.velocity.normalized * maxSpeed);
        }

        // Update sets Walking true on input, but it is cleared only here once speed falls to 0.8
        // or below, so the walk animation keeps running while the player slides to a stop.
        if (rb.velocity.magnitude <= 0.8)
        {
            PlayerAnimator.SetBool("Walking", false);
        }

    }

    public Vector3 getMoveDir()
    {
        return movedir;
    }

    void UpdateCamPosition()
    {
        gameObject.GetComponent<CameraController>().cameraUpdate();
    }
}
