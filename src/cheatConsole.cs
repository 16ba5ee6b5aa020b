/*
 * Provides debug shortcuts bound to configurable key names: teleport keys paired by index with
 * positions, a toggle between max speeds 6 and 2, a key that adds 10 money, and a key that drops
 * every item in itemsToDrop one at a time. Every component it calls is taken from its own
 * GameObject.
 */
using UnityEngine;

public class cheatConsole : MonoBehaviour
{
    public Vector3[] telePosition;
    public string[] teleKeys;
    public string dropAllItems;
    public string speedKey;
    public string moneyKey;
    public GameObject[] itemsToDrop;
    float timer;
    int spawn;
    bool speedCheat = true;


    void Start()
    {
        


    }

    // Update is called once per frame
    void Update()
    {
        //Teleport stuff
        for (int i = 0; i < teleKeys.Length; i++) 
        {
            // teleKeys[i] pairs with telePosition[i], so telePosition needs at least as many
            // entries as teleKeys.
            if (Input.GetKeyDown(teleKeys[i]))
            {
                gameObject.GetComponent<CameraController>().teleportCamToPlayer(telePosition[i]);

            }
        }

        

        //Give speed
        if (Input.GetKeyDown(speedKey))
        {
            // speedCheat starts true, so the first press sets max speed to 6 and the next restores
            // 2; maxSpeed is static, so every PlayerController is affected.
            if (speedCheat == true)
            {
                gameObject.GetComponent<PlayerController>().changeMaxSpeed(6);
                speedCheat = false;
            }
            else
            {
                gameObject.GetComponent<PlayerController>().changeMaxSpeed(2);
                speedCheat = true;
            }
            

        }

        //Give money
        if (Input.GetKeyDown(moneyKey))
        {
            gameObject.GetComponent<Inventory>().addMoney(10);
        }

        //Instanciate all items
        if (Input.GetKeyDown(dropAllItems))
        {
            // Setting spawn to the item count starts a countdown, so items drop from the last
            // index to the first.
            spawn = itemsToDrop.Length;
        }

        //Spawning function
        if (spawn > 0 && timer <= 0)
        {
            spawn -= 1;
            if (spawn >= 0)
            {
                gameObject.GetComponent<DropAndSell>().dropItem(itemsToDrop[spawn]);
                // The 0.5-second timer spaces the drops, so three items drop at about 0, 0.5 and 1
                // second.
                timer = 0.5f;
            }
        }

        //Decreases timer every tick
        if (timer > 0) 
        { 
            timer -= Time.deltaTime;
        }
        else 
        { 
            timer = 0;
        }  
    }
}
