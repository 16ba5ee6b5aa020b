using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Shows the journal notification for three seconds.
/// </summary>
public class JournalPopUp : MonoBehaviour
{
    public GameObject journalPopUp;
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void showPopUp()
    {
        journalPopUp.SetActive(true);
        // Only the latest timer runs, so the latest popup stays for its full three seconds.
        StopAllCoroutines();
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3);
        journalPopUp.SetActive(false);
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
