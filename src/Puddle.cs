using UnityEngine;

/// <summary>
/// Fades the puddle in while it rains and out slowly after.
/// </summary>
public class Puddle : MonoBehaviour
{
    public Material PuddleMaterial;
    public float alpha;

    // Start is called before the first frame update
    void Start()
    {
        PuddleMaterial = GetComponent<MeshRenderer>().material;
    }

    // Update is called once per frame
    void Update()
    {
        if(Rain.isRaining == true && alpha <= 0.35)
        {
            // Example: rising to 0.35 takes about 5.6 s; the drying rate below is about six times
            // slower.
            alpha += Time.deltaTime / 16;
        }

        if(Rain.isRaining == false && alpha >= 0)
        {
            alpha -= Time.deltaTime / 100;
        }

        Color newColor = PuddleMaterial.color;

        // Clamped because alpha can step slightly past either bound.
        newColor.a = Mathf.Clamp(alpha, 0f, 1f);

        PuddleMaterial.color = newColor;
    }
}
