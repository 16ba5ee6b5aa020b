using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns random items within a box around this object while under maxItems and the day cycle runs.
/// </summary>
public class spawner : MonoBehaviour
{
    public DayNightCycle DNC;
    public GameObject[] spawnItems;
    public int itemCount;
    public Vector3 spawnValues;
    public float spawnWait;
    public int startWait;

    public float spawnMostWait;
    public float spawnLeastWait;
    public int itemsSpawned;
    public List<GameObject> itemList;
    int randomItem;
    public int maxItems;
    public bool stop;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(spawn());
        // Runs before the coroutine's first yield-resumed step, since the coroutine waits
        // startWait first.
        itemList = new List<GameObject>();
    }

    // Update is called once per frame
    //spawning functions based on time of day and sees if it can spawn more
    void Update()
    {
        
        // Rerolled each frame, so the next gap is whatever value was drawn last.
        spawnWait = Random.Range(spawnLeastWait, spawnMostWait);
        if(maxItems <= itemsSpawned || !DNC.timeOn) 
        {
            // The coroutine skips spawning while stop is set and spawns again once it clears.
            stop = true;
        }
        else
        {
            stop = false;
        }

        for (var i = 0; i < itemsSpawned; i++)
        {
            // A destroyed item counts as null and is dropped like a picked-up one.
            if (itemList[i] == null || !itemList[i].activeInHierarchy)
            {
                // Stepping back checks the element that shifts into index i.
                itemList.RemoveAt(i);
                itemsSpawned--;
                i--;
            }

        }
    }


    IEnumerator spawn()
    {
        
        yield return new WaitForSeconds(startWait);
        while (true)
        {
            if (!stop)
            {
                // itemCount must not exceed spawnItems.Length; the upper bound is exclusive.
                randomItem = UnityEngine.Random.Range(0, itemCount);

                // Height is fixed at -0.5 relative to this object; x and z span plus or minus
                // spawnValues.
                Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), -0.5f, Random.Range(-spawnValues.z, spawnValues.z));
                itemList.Add(Instantiate(spawnItems[randomItem], spawnPosition + gameObject.transform.TransformPoint(0, 0, 0),gameObject.transform.rotation));
                itemsSpawned += 1;
            }
            yield return new WaitForSeconds(spawnWait);
        }

        
    }
}
