/*
 * Marks the spawn point the player last touched in play mode, for Hazards to respawn at. On first
 * contact it clears lastTouched on every named spawn and dims each to 0.25 alpha blue, then flags
 * this one and brightens it to 0.75.
 */
using UnityEngine;

public class Spawns : MonoBehaviour
{
    Color colour;
    public bool lastTouched = false;

    private void OnTriggerEnter(Collider other)
    {
        // The lastTouched test makes re-entering the current spawn do nothing; the flag is cleared
        // only when another spawn is touched.
        if(other.name == "Player" && !GameState.editMode && !gameObject.GetComponent<Spawns>().lastTouched)
        {   
            Debug.Log("Spawn Set: " + gameObject.name);
            for (int i = 0; i < Savedata.numSpawns; i++)
            {
                GameObject spawn = GameObject.Find("Spawn(" + i + ")");
                spawn.GetComponent<Spawns>().lastTouched = false;
                colour = Color.blue;
                colour.a = 0.25f;
                spawn.GetComponent<Renderer>().material.color = colour;
            }

            colour = Color.blue;
            colour.a = 0.75f;
            gameObject.GetComponent<Renderer>().material.color = colour;

            gameObject.GetComponent<Spawns>().lastTouched = true;

        }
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
