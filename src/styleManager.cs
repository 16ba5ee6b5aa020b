using UnityEngine;

public class styleManager : MonoBehaviour
{
    public GameObject currentShirt;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// currentShirt must be set beforehand, since it is deactivated before the swap.
    /// </summary>
    public void changeShirt(GameObject newShirt)
    {
        currentShirt.SetActive(false);
        currentShirt = newShirt;
        newShirt.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
