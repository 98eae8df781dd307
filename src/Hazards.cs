using UnityEngine;

public class Hazards : MonoBehaviour
{
    private void OnTriggerEnter(Collider Other)
    {
        // Sends the colliding object to the first spawn marked lastTouched, and only spawns named
        // Spawn(0) up to Spawn(numSpawns-1) are checked.
        for(int i = 0; i < Savedata.numSpawns; i++)
        {
            GameObject spawn = GameObject.Find("Spawn(" + i + ")"); 
            if (spawn.GetComponent<Spawns>().lastTouched)
            {
                Other.transform.position = spawn.transform.position;
                Other.GetComponent<Rigidbody>().velocity = Vector3.zero;
                return;
            }
        }
        // With no checkpoint touched, the object goes back to the fixed start point, and its
        // velocity is left as it was.
        Other.transform.position = new Vector3(0f, 0.57f, 0f);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
