/*
 * Lets the player record this point's journal page once. Pressing E inside its trigger shows the
 * popup, adds journalPost to the chapter named by type, hides the first child and disables lookUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class pointOfInterest : MonoBehaviour
{
    public Sprite journalPost;
    public GameObject popUpManager;
    public GameObject journal;

    public string type;
    bool inside;
    bool added;

    // Start is called before the first frame update
    void Start()
    {
        
    }

        /// <summary>
        /// Only the player sets inside.
        /// </summary>
        private void OnTriggerEnter(Collider target)
    {
        if (target.tag == "Player")
        {
            inside = true;
        }

    }

    private void OnTriggerExit(Collider target)
    {
        if (target.tag == "Player")
        {
            inside = false;
        }
    }

    void Update()
    {
        if (inside && Input.GetKeyUp(KeyCode.E) && !added)
        {
            popUpManager.GetComponent<JournalPopUp>().showPopUp();
            // type must be "leaf", "animal" or "other"; addPage only logs any other value, yet the
            // point is still marked added.
            journal.GetComponent<Jounal>().addPage(type, journalPost);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.GetComponent<lookUI>().enabled = false;
            // Marking the point added stops later presses from adding duplicate pages.
            added = true;
        }
    }

}
