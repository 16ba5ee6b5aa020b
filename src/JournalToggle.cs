/*
 * Polls the keyboard each frame: J shows or hides the journal panel (JournalWrap), and 9 fills the
 * journal with every page through Jounal.fillJournal.
 */
using UnityEngine;
using UnityEngine.UI;

public class JournalToggle : MonoBehaviour
{
    GameObject journalWrap;
    bool isActive;
    float lastUsed;
    float waitTime = 1f;

    Jounal j;

    // Start is called before the first frame update
    void Start()
    {
        // Both lookups run before the panel is hidden, because GameObject.Find cannot locate
        // inactive objects.
        journalWrap = GameObject.Find("JournalWrap");
        GameObject journal = GameObject.Find("Journal");
        j = journal.GetComponent<Jounal>();
        journalWrap.SetActive(false);
        isActive = false;

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.J))
        {
            isActive = !isActive;
            journalWrap.SetActive(isActive);
        }
        if(Input.GetKeyUp(KeyCode.Alpha9)) {
            Debug.Log("Filling Journal");
            j.fillJournal();
        }


    }

}
