using UnityEngine;
// as change values, insert object to gameobject

public class CameraController : MonoBehaviour
{
    //insert GameObject or MANUELLEN ARBEIT 
    [Header("insert important GameObject here")]
    public GameObject camera;
    public GameObject player;

    public float prieviewRange = 5;

    [Header("Set Boolean to true if you want the camera to show whats cumming")]
    public bool prieviewCam;

    [Header("Camera-Offset Change Values to move Camera")]
    [Range(1, 20)] public float yOffset = 8;
    /// <summary>
    /// Start overrides the inspector values with 8 and -5.
    /// </summary>
    [Range(-2 ,-15)]public float zOffset = 5;

    [Header("set the speed of the folliowing Camera")]
    [Range(100, 1)] public float cameraSpeed = 10;

    [Header("scrolling variables (min/max scroll beziehen sich auf die y-Koordinate)")] 
    [Range(0.1f, 3)] public float scrollSpeed = 0.4f;
    [Range(10, 18)] public float maxScroll = 12f;
    [Range(4,6)] public float minScroll = 5;

    private Vector3 cameraOffset;
    private Vector3 cameraPos;

    private bool updateCam = true;

    //center camera position defining
    private float moveZ;
    private float oldZ;
    private float moveY;
    private float oldY;
    
    private bool move;

    private float moveTime;

    private bool currentlyPicking;

    private Vector3 playerPos;
    private Vector3 oldPlayerPos;
    private Vector3 centerCamPos;
    private Vector3 centerCamPosMax;

    private Vector3 snapPos;
    private bool snapToPos = false;

    // Start is called before the first frame update
    void Start()
    {
        //createOffset
        yOffset = 8;
        zOffset = -5;
        cameraPos = player.transform.position;
        cameraOffset = new Vector3(0, yOffset, zOffset);

        //folgen des Spieler
        camera.transform.position = cameraPos + cameraOffset;

        centerCamPos = player.transform.position;
        centerCamPosMax = player.transform.position; //Interpolation = machen einen "float"sanften Start
    }

    // Update is called once per frame
    //Method for scrolling + updating the camera position in an "intelligenten" Weise
    void Update()
    {
     
        //createOffset
        cameraOffset = new Vector3(0, yOffset, zOffset);

        //camera moves / updates
        cameraUpdate();

        //mousewheel scroll
        mouseWheelScroll();
        moveCam();

    }

    //scoll up and down (between 10 steps) with min and max camera
     private void mouseWheelScroll() {

        float scrolled = Input.mouseScrollDelta.y;
        float yChange = 0;
        float zChange = 0;

        if(scrolled != 0) {
            // Scrolling up lowers the camera and moves it closer by half as much, e.g. one notch
            // at 0.4 gives y -0.4 and z +0.2.
            float change = scrolled *  scrollSpeed;
            yChange = -change;
            zChange = change/2;

            //check if out of scroll region
            if(yOffset + yChange <= maxScroll && yOffset + yChange >= minScroll) {
                yOffset += yChange;
                zOffset += zChange;
            }
        }
    }


    //update cameraPos
    public void cameraUpdate()
    {
        playerPos = player.transform.position;
        //if snapToPos -> center to position after andere
        if(snapToPos) {
            centerCamPos = snapPos;
        }
        else if(prieviewCam && player.GetComponent<playerPickup>().getPickUpBlock() == false) //wird im pickup etwas ausgeführt welches die normale Bewegung blockiert...
        {
            Vector3 playerDirection = player.gameObject.GetComponent<PlayerController>().getMoveDir();
            playerDirection = playerDirection.normalized;

                // The look-ahead target sits prieviewRange units ahead along the movement
                // direction.
                centerCamPosMax = playerPos + playerDirection * prieviewRange;
           
            if(centerCamPos != centerCamPosMax)
            {
                //interpolation
                Vector3 directionInt = centerCamPosMax - centerCamPos;
                directionInt = directionInt.normalized;
                float interpolationSpeed = 6f; 

                // Moves at a fixed 6 units per second; since it can overshoot, the centre may
                // jitter around the target instead of settling on it.
                centerCamPos += interpolationSpeed * Time.deltaTime * directionInt;
            }
            else {
                centerCamPos = centerCamPosMax;
            }
              
        } 
        else 
        {
            centerCamPos = playerPos;
        }

        if(player.transform.position != oldPlayerPos) {
            oldPlayerPos = player.transform.position;
        }

        if(centerCamPos != cameraPos) 
        {
            Vector3 direction = centerCamPos - cameraPos;
            // The step grows with the squared distance, so a far camera catches up fast, e.g. a
            // distance of 2 with cameraSpeed 10 gives a step of 0.4 per frame; it never passes
            // the centre.
            float speed = Mathf.Min(direction.sqrMagnitude, direction.magnitude * cameraSpeed);

            direction = direction.normalized; //richtung
            
            cameraPos += direction * (speed/cameraSpeed);
        
            camera.transform.position = this.cameraPos + this.cameraOffset;
        }
        
    }

    public bool getCurrentlyZooming() {
        return currentlyPicking;
    }

/// <summary>
/// Stores the current offsets as the old ones so MoveToOld can return to them.
/// </summary>
public void MoveTo(float y, float z, float time) //hält den Spieler in Position beim Pickup
    {
        oldY = yOffset;
        oldZ = zOffset;
        moveY = y;
        moveZ = z;
        move = true;
        moveTime = time;
    }

    /// <summary>
    /// Calling MoveTo with the old values overwrites them, so this works only once per MoveTo.
    /// </summary>
    public void MoveToOld(float time) {
        MoveTo(oldY, oldZ, time);   
    }

public void moveCam()
    {
        if(move)
        {
            float toZoomY = oldY - moveY;
            float allreadyZoomedY = yOffset - moveY;

            // The sign of toZoom times the remaining distance stays positive until the target is
            // passed, then the offset snaps onto it.
            if(toZoomY / Mathf.Abs(toZoomY) * allreadyZoomedY > 0)
            {
                yOffset -= toZoomY/moveTime * Time.deltaTime;
            } else 
            {
                yOffset = moveY;
            }

            float toZoomZ = oldZ - moveZ;
            float allreadyZoomedZ = Mathf.Abs(zOffset) - Mathf.Abs(moveZ);

            // The Z test uses absolute values because zOffset is negative.
            if(-(toZoomZ / Mathf.Abs(toZoomZ)) * allreadyZoomedZ > 0)
            {
                zOffset -= toZoomZ/moveTime * Time.deltaTime;
            } else 
            {
                zOffset = moveZ;
            }


            // Stops only when both axes sit exactly on their targets, which the snaps above
            // ensure.
            if(yOffset == moveY && zOffset == moveZ) {
                move = false;
            }
        }
    }
// SNAP IT
    public void snapCamTo(Vector3 pos) {
        snapPos = pos;
        snapToPos = true;
    }

    public void deSnapCam() {
        snapToPos = false;
    }

    /// <summary>
    /// Sets both camera position and centre so the follow logic does not slide the camera back from
    /// where it was.
    /// </summary>
    public void teleportCamToPlayer(Vector3 telePos) {
        player.transform.position = telePos;
        camera.transform.position = telePos + cameraOffset;
        cameraPos = telePos;
        centerCamPos = telePos;
    }
}
