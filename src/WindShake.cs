using UnityEngine;

/// <summary>
/// Sways a tree back and forth, swapping direction after WindTimerMax seconds.
/// </summary>
public class WindShake : MonoBehaviour
{
    public bool isLeft; //which way tree is going to seem blown by wind
    public bool isRight = true;
    public float WindTimer = 4.0f; //how long leaves will swing.
    public float WindTimerMax = 2.0f; //max time until wind switches

    // Start is called before the first frame update
    void Start()
    {
        // Integer overload, so the period is 4 to 7 seconds.
        WindTimerMax = Random.Range(4, 8);
    }

    // Update is called once per frame
    void Update()
    {
        if (isLeft == true && WindTimer <= WindTimerMax) //rotation for swinging one way
        {
            // Rotates a quarter degree per second.
            transform.Rotate(Vector3.right, Time.deltaTime / 4.0f);

            WindTimer += Time.deltaTime;
        }

        if (isRight == true && WindTimer <= WindTimerMax) //rotation for swinging back the other way
        {
            transform.Rotate(Vector3.left, Time.deltaTime / 4.0f);

            WindTimer += Time.deltaTime;
        }

        //if timer runs out
        if (WindTimer >= WindTimerMax && isLeft == true)
        {
            WindTimer = 0.0f;

            isLeft = false; //unhook leaves from first direction
            isRight = true; //attach leaves to next direction
        }

        // Runs after the block above in the same frame, but the timer was just reset, so it cannot
        // flip back immediately.
        if (WindTimer >= WindTimerMax && isRight == true)
        {
            WindTimer = 0.0f;

            isLeft = true; //unhook leaves from first direction
            isRight = false; //attach leaves to next direction
        }

    }
}
