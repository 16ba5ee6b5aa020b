using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Journal with three chapters (leaf, animal, other) after an empty cover page; chapterId 0 is the
/// cover.
/// </summary>
public class Jounal : MonoBehaviour
{
    public Sprite emptyPage;
    /// <summary>
    /// These hold only collected pages; the all* lists are the complete sets used by fillJournal.
    /// </summary>
    List<Sprite> leafPages;
    List<Sprite> animalPages;
    List<Sprite> otherPages;
    public List<Sprite> allLeafPages;
    public List<Sprite> allAnimalPages;
    public List<Sprite> allOtherPages;
    int chapterId;
    int pageId;
    Sprite currentPage;
    GameObject journalWrap;
    GameObject journal;
    GameObject nextPageButton;
    GameObject lastPageButton;

    public bool deer;
    public bool pig;
    public bool fox;



    // Start is called before the first frame update
    void Start()
    {
        journalWrap = GameObject.Find("JournalWrap");
        journal = GameObject.Find("Journal");
        journal.GetComponent<Image>().sprite = emptyPage;
        nextPageButton = GameObject.Find("NextPage");
        lastPageButton = GameObject.Find("LastPage");

        chapterId = 0;
        pageId = 0;
        lastPageButton.SetActive(false);

        leafPages = new List<Sprite>();
        animalPages = new List<Sprite>();
        otherPages = new List<Sprite>();

        //if journal is empty, disable next page button
        if (leafPages.Count == 0 && animalPages.Count == 0 && otherPages.Count == 0)
        {
            nextPageButton.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        //Default empty page setup
        if (chapterId == 0)
        {
            journal.GetComponent<Image>().sprite = emptyPage;
            lastPageButton.SetActive(false);
            if (leafPages.Count != 0 || animalPages.Count != 0 || otherPages.Count != 0)
            {
                nextPageButton.SetActive(true);
            }
            else
                nextPageButton.SetActive(false);
        }

        //Leaf chapter
        if (chapterId == 1)
        {
            journal.GetComponent<Image>().sprite = leafPages[pageId];
            lastPageButton.SetActive(true);
        }

        //Animal chapter
        if (chapterId == 2)
        {
            journal.GetComponent<Image>().sprite = animalPages[pageId];
            lastPageButton.SetActive(true);
        }

        //Other chapter (spec it)
        if (chapterId == 3)
        {
            journal.GetComponent<Image>().sprite = otherPages[pageId];
            lastPageButton.SetActive(true);
        }
    }


    //Advance the try to next Chapter/Page
    public void nextPage()
    {
        // Incremented before the chapter checks, so each branch tests the new page index.
        pageId += 1;

        //If chapter is default
        if (chapterId == 0)
        {
            //If leaf chapter exists, go to leaf chapter first, otherwise animal chapter, otherwise other
            if (leafPages.Count != 0)
            {
                pageId = 0;
                chapterId = 1;
                nextPageButton.SetActive(true);
            }
            else if (animalPages.Count != 0)
            {
                pageId = 0;
                chapterId = 2;
                nextPageButton.SetActive(true);
            }
            else if (otherPages.Count != 0)
            {
                pageId = 0;
                chapterId = 3;
                nextPageButton.SetActive(true);
            }
            else
                nextPageButton.SetActive(false); //If no chapters exists, disable next page button
        }

        //If chapter is leaf
        if(chapterId == 1)
        {
            //If reached end of total leaf chapter, go to animal, otherwise go to other, otherwise stay in leaf
            if (leafPages.Count - 1 < pageId)
            {
                if (animalPages.Count != 0)
                {
                    pageId = 0;
                    chapterId = 2;
                }
                else if (otherPages.Count != 0)
                {
                    pageId = 0;
                    chapterId = 3;
                }
                else
                {
                    // No later chapter, so it steps back to the final leaf page.
                    pageId = leafPages.Count - 1;
                    nextPageButton.SetActive(false);
                }
            }
        }

        //If chapter is animal
        else if(chapterId == 2)
        {
            //If reached end of total animal chapter, go to other if it exists, otherwise stay in animal
            if (animalPages.Count - 1 < pageId)
            {
                if (otherPages.Count != 0)
                {
                    pageId = 0;
                    chapterId = 3;
                }

                else
                {
                    pageId = animalPages.Count - 1;
                    nextPageButton.SetActive(false);
                }
            }
        }

        //If chapter is other, disable next page button upon reaching end
        if(chapterId == 3) 
        {
            // Checked after incrementing and after the leaf or animal branch moves here, so next
            // hides when the last other page is reached.
            if (otherPages.Count - 1 == pageId)
            {
                nextPageButton.SetActive(false);
            }
        }
    }

    //Goes to last page
    public void lastPage()
    {
        // Decremented first; each chapter then steps back to the previous non-empty chapter's last
        // page once below zero.
        pageId -= 1;

        //If currently in leaf chapter, go to default if reached end, otherwise have to just decrement page
        if (chapterId == 1)
        {
            if (pageId < 0)
            {
                pageId = 0;
                chapterId = 0;
            }
        }


        //If currently in animal chapter, go to leaf if reached end and leaf chapter exists, otherwise go to default
        if (chapterId == 2)
        {
            if (pageId < 0)
            {
                if (leafPages.Count != 0)
                {
                    pageId = leafPages.Count - 1;
                    chapterId = 1;
                }
                else
                    chapterId = 0;
            }
        }


        //IF currently in other chapter, go to animal chapter if exists, otherwise go to leaf if exists,
        //otherwise go to default
        if (chapterId == 3)
        {
            if (pageId < 0)
            {
                if (animalPages.Count != 0)
                {
                    pageId = animalPages.Count - 1;
                    chapterId = 2;
                }
                else if (leafPages.Count != 0)
                {
                    pageId = leafPages.Count - 1;
                    chapterId = 1;
                }
                else
                    chapterId = 0;
            }
        }
        // Going back from any chapter always leaves a page ahead, so next is shown again.
        nextPageButton.SetActive(true);
    }


    /// <summary>
    /// Category must be exactly "leaf", "animal" or "other"; anything else is only logged.
    /// </summary>
    public void addPage(string pageType, Sprite page)
    {
        if (pageType.Equals("leaf"))
        {
            
            leafPages.Add(page);
            return;
        }else if (pageType.Equals("animal"))
        {
            animalPages.Add(page);
            return;
        }
        else if (pageType.Equals("other"))
        {
            otherPages.Add(page);
            return;
        }


        Debug.Log("Invalid journal category");
    }

    public void fillJournal()
    {
        // Shares the inspector lists, so later addPage calls also add to the all* lists.
        this.leafPages = allLeafPages;
        this.animalPages = allAnimalPages;
        this.otherPages = allOtherPages;

        lastPageButton.SetActive(true);
        nextPageButton.SetActive(true);
    }

    public void leafChapter()
    {
        if (leafPages.Count != 0)
        {
            pageId = 0;
            chapterId = 1;
            lastPageButton.SetActive(true);
            // Next stays on if a second leaf page or any later chapter exists.
            if (leafPages.Count != 1 || animalPages.Count != 0 || otherPages.Count != 0)
            {
                nextPageButton.SetActive(true);
            }
            else 
                nextPageButton.SetActive(false);
        }
    }

    public void animalChapter()
    {
        if (animalPages.Count != 0)
        {
            pageId = 0;
            chapterId = 2;
            lastPageButton.SetActive(true);
            if (animalPages.Count != 1 || otherPages.Count != 0)
            {
                nextPageButton.SetActive(true);
            }
            else
                nextPageButton.SetActive(false);
        }
    }

    public void otherChapter()
    {
        if (otherPages.Count != 0)
        {
            pageId = 0;
            chapterId = 3;
            lastPageButton.SetActive(true);
            if (otherPages.Count != 1)
            {
                nextPageButton.SetActive(true);
            }
            else
                nextPageButton.SetActive(false);
        }
    }
}
