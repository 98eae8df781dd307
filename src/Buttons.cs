/*
 * UI button handlers that steer the level editor's Savedata component on the object named
 * "Editor". Each load handler clears the selection, destroys the held preview and asks Savedata
 * for a new one. The other handlers toggle the mode, or clear or restore the selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buttons : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start, so every handler here expects an object named "Editor" carrying
    /// Savedata to exist by then.
    /// </summary>
    GameObject load;

    private void Start()
    {
        load = GameObject.Find("Editor");
    }

    public void loadPlatform()
    {
        // The same three steps repeat in each load handler below; only the final Savedata call
        // differs, and it picks the type number from 0 to 4.
        load.GetComponent<Savedata>().CurrentObj = -1;
        if (load.GetComponent<Savedata>().holder != null)
            Destroy(load.GetComponent<Savedata>().holder.gameObject);
        load.GetComponent<Savedata>().loadPlatform();
    }

    public void loadCube()
    {
        load.GetComponent<Savedata>().CurrentObj = -1;
        if (load.GetComponent<Savedata>().holder != null)
            Destroy(load.GetComponent<Savedata>().holder.gameObject);
        load.GetComponent<Savedata>().loadCube();
    }

    public void loadSphere()
    {
        load.GetComponent<Savedata>().CurrentObj = -1;
        if (load.GetComponent<Savedata>().holder != null)
            Destroy(load.GetComponent<Savedata>().holder.gameObject);
        load.GetComponent<Savedata>().loadSphere();
    }

    public void loadHazard()
    {
        load.GetComponent<Savedata>().CurrentObj = -1;
        if (load.GetComponent<Savedata>().holder != null)
            Destroy(load.GetComponent<Savedata>().holder.gameObject);
        load.GetComponent<Savedata>().loadHazard();
    }

    public void loadSpawn()
    {
        load.GetComponent<Savedata>().CurrentObj = -1;
        if (load.GetComponent<Savedata>().holder != null)
            Destroy(load.GetComponent<Savedata>().holder.gameObject);
        load.GetComponent<Savedata>().loadSpawn();
    }

    public void switchStates()
    {
        // Flips the same static flag that Tab toggles in GameState.Update; GameState shows the new
        // mode on its next frame.
        GameState.editMode = !GameState.editMode;
    }

    public void deSelect()
    {
        // With -1 Savedata.editLevel will not place anything, but the preview stays in hand and
        // keeps following the mouse.
        load.GetComponent<Savedata>().CurrentObj = -1;
    }

    public void keepObject()
    {
        // tempObj holds the type from the last load call, so this restores placement of that type
        // after deSelect; it is -1 if nothing was loaded yet.
        load.GetComponent<Savedata>().CurrentObj = load.GetComponent<Savedata>().tempObj;
        print("WE HERE!!!");
    }
}
