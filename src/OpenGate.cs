using UnityEngine;

/// <summary>
/// Turns the gate between two Z rotations when E is pressed inside the trigger area.
/// </summary>
public class OpenGate : MonoBehaviour
{
    //create Booleans
    public bool CanOpenGate;
    public bool GateIsOpen; //Boolean that can only be true or false

    // now create GameObjects
    public GameObject Gate;
    
    //create floats (gates rotation)
    public float RotationOpen;
    public float RotationClosed;
    public float NormX;
    public float NormY;
    
    //auftauchende E-Press-Interact leiste
    public GameObject InteractionUI;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //press "e" and the gate gets open
        if(Input.GetKeyDown("e") && CanOpenGate)
        {
            GateIsOpen = !GateIsOpen; //! = inverter, inverted false = true

        }

        
        //gate open/closed
        if(GateIsOpen)
        {
            // The rotation is set every frame, so the gate snaps into place with no animation.
            Gate.transform.rotation = Quaternion.Euler(NormX, NormY, RotationOpen);
        }
        
        if(!GateIsOpen)
        {
            Gate.transform.rotation = Quaternion.Euler(NormX, NormY, RotationClosed);
        }
    }

    //open gate area

    private void OnTriggerEnter(Collider target)// Collider = marks the space of an objekt(eg 17m area)
    {
        // Only colliders tagged "Player" enable the interaction and show its hint.
        if(target.tag == "Player")
        {
            CanOpenGate = true;
            InteractionUI.SetActive(true);
        }
    }


    //leaving gate area can cause a bug -> is why we mark the target tag as "player"

    private void OnTriggerExit(Collider target)
    {
        if(target.tag == "Player")
        {
            CanOpenGate = false;
            InteractionUI.SetActive(false);
            
        }

    }
}
