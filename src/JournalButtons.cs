/*
 * Sends each journal button press to the Jounal component on the object named Journal. The
 * handlers map one-to-one onto nextPage, lastPage, leafChapter, animalChapter and otherChapter,
 * and each looks the component up again on every press.
 */
using UnityEngine;
using UnityEngine.UI;

public class JournalButtons : MonoBehaviour
{
    public void goToNextPage()
    {
        // GameObject.Find skips inactive objects, so this lookup needs the Journal object to be
        // active when the button is pressed.
        GameObject journal = GameObject.Find("Journal");
        Jounal j = journal.GetComponent<Jounal>();
        j.nextPage();
    }

    public void goToLastPage()
    {
        GameObject journal = GameObject.Find("Journal");
        Jounal j = journal.GetComponent<Jounal>();
        j.lastPage();
    }

    public void goToLeafChapter()
    {
        GameObject journal = GameObject.Find("Journal");
        Jounal j = journal.GetComponent<Jounal>();
        j.leafChapter();
    }

    public void goToAnimalChapter()
    {
        GameObject journal = GameObject.Find("Journal");
        Jounal j = journal.GetComponent<Jounal>();
        j.animalChapter();
    }

    public void goToOtherChapter()
    {
        GameObject journal = GameObject.Find("Journal");
        Jounal j = journal.GetComponent<Jounal>();
        j.otherChapter();
    }
}
