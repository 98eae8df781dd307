/*
 * Runs the level editor while edit mode is on: it pins the player at the start point, keeps a
 * preview prefab in holder under the cursor, and lets keys pick, rotate, scale, place, save, load
 * and delete objects. Placing sends the type and transform to the native "2D editor" library
 * through setObj, and SaveDataToFile writes the stored list. Loading reads the list back through
 * getSize and returnObj and instantiates the matching prefab for each record. Type numbers 0 to 4
 * map to platform, cube, sphere, hazard and spawn. Spawns get sequential names Spawn(n), counted
 * by numSpawns, which Hazards and Spawns use to find them.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class Savedata : MonoBehaviour
{
    public GameObject platform;
    public GameObject cube;
    public GameObject sphere;
    public GameObject hazard;
    public GameObject spawn;
    /// <summary>
    /// The preview that follows the cursor; on a click it stays in the scene as the placed object,
    /// and a fresh copy of the same prefab takes its place.
    /// </summary>
    public GameObject holder;
    GameObject player;

    StupidObject [] stupidObjs;

    /// <summary>
    /// Type to place, from 0 to 4, or -1 for none, which blocks placement while the preview still
    /// follows the mouse.
    /// </summary>
    public int CurrentObj = -1;

    /// <summary>
    /// Last type picked by a load method; Buttons.keepObject copies it back into CurrentObj.
    /// </summary>
    public int tempObj = -1;

    /// <summary>
    /// Count of named spawns and also the next index, so names run from Spawn(0) to
    /// Spawn(numSpawns-1); the lookup loops in Hazards and Spawns rely on there being no gaps.
    /// </summary>
    public static int numSpawns = 0;

    [DllImport("2D editor")]
    public static extern int getSize();

    [DllImport("2D editor")]
    public static extern void SaveDataToFile();

    [DllImport("2D editor")]
    public static extern void LoadDataFromFile();

    [DllImport("2D editor")]
    public static extern void setObj(int type, float posX, float posY, float posZ, float rotX, float rotY, float rotZ, float scaleX, float scaleY, float scaleZ);

    /// <summary>
    /// Returns the record at posInArr from the library's list; below it is called for indexes 0 up
    /// to getSize() minus one.
    /// </summary>
    [DllImport("2D editor")]
    public static extern StupidObject returnObj(uint posInArr);

    [DllImport("2D editor")]
    public static extern void cleanDLL();

    [DllImport("2D editor")]
    public static extern void DeleteSaveData();

    /// <summary>
    /// Marshalled from native records, so the field order and types here, an int followed by nine
    /// floats, must match that layout.
    /// </summary>
    public struct StupidObject
    {
        public int Type;
        public StupidVector Position;
        public StupidVector Rotation;
        public StupidVector scale;
    }

    public struct StupidVector{
        public float x;
        public float y;
        public float z;
    }

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // An empty placeholder, the preview until a type is picked.
        holder = new GameObject();
        cleanDLL();
    }

    // Update is called once per frame
    void Update()
    {
        //hold player at start position in editMode
        if (GameState.editMode)
        {
            // Reset every frame in edit mode so that play always starts from this point at rest.
            player.transform.position = new Vector3(0f, 0.5647713f, 0f);
            player.GetComponent<Rigidbody>().useGravity = false;
            player.GetComponent<Rigidbody>().velocity = Vector3.zero;
            editLevel();
        }
    }

    //the level editing code

    void editLevel()
    {
        //load object in hand
        if (Input.GetKeyDown("1"))
        {
            // Keys 1 to 5 pick types 0 to 4 through the same load methods the UI buttons reach.
            loadPlatform();
        }
        else if (Input.GetKeyDown("2"))
        {
            loadCube();
        }
        else if (Input.GetKeyDown("3"))
        {
            loadSphere();
        }
        else if (Input.GetKeyDown("4"))
        {
            loadHazard();
        }
        else if (Input.GetKeyDown("5"))
        {
            loadSpawn();
        }

        //move objects with cursor
        if (GameState.editMode)
        {
            Vector3 mousePos;
            mousePos = Input.mousePosition;
            mousePos = Camera.main.ScreenToWorldPoint(mousePos);
            if (holder != null)
                holder.transform.position = new Vector3(mousePos.x, mousePos.y, 0);
        }

        //rotate or resize object in hand

        if (Input.GetKey("d") && holder != null)
        {
            holder.transform.Rotate(0, 0, 1);
        }
        if (Input.GetKey("a") && holder != null)
        {
            holder.transform.Rotate(0, 0, -1);
        }
        if (Input.GetKey("w") && holder != null)
        {
            // Held keys scale every frame, so holding W for ten frames grows the preview by
            // 1.1^10, about 2.6 times.
            holder.transform.localScale *= 1.1f;
        }
        if (Input.GetKey("s") && holder != null)
        {
            holder.transform.localScale *= 0.9f;
        }

        //place loaded object
        Debug.Log(CurrentObj);
        if (Input.GetMouseButtonDown(0) && CurrentObj != -1 && holder != null)
        {
            // Sends the current transform before the preview is replaced, adding one native entry
            // per click.
            sendObj(CurrentObj, holder.transform.position, holder.transform.eulerAngles, holder.transform.localScale);

            if (CurrentObj == 0)
            {   
                holder = Instantiate(platform);
            }

            else if (CurrentObj == 1)
            {
                holder = Instantiate(cube);
            }

            else if (CurrentObj == 2)
            {
                holder = Instantiate(sphere);
            }
            else if (CurrentObj == 3)
            {
                Debug.Log("Should Draw");

                holder = Instantiate(hazard);
            }
            else if(CurrentObj == 4)
            {
                Debug.Log("Should Draw");
                // Names the object being placed, not the new preview, so the first spawn placed
                // becomes Spawn(0) and numSpawns then reads 1.
                holder.name = "Spawn(" + numSpawns + ")";

                holder = Instantiate(spawn);

                numSpawns = numSpawns + 1;
                print(numSpawns);
            }
        }
        
        //save all objects to file
        if (Input.GetKeyDown("m"))
        {
            saveObj();
            Debug.Log("Saved!");
        }

        //load all objects from file
        if (Input.GetKeyDown("n"))
        {
            // The loaded objects pass through holder, and the held preview comes back after them.
            GameObject held = holder;
            LoadDataFromFile();
            // All records are copied into a managed array before any objects are created.
            stupidObjs = new StupidObject[getSize()];
            for (uint i = 0; i < getSize(); i++)
            {
                stupidObjs[i] = returnObj(i);
            }
        
            for(int j = 0; j < getSize(); j++)
            {
                Vector3 POS = new Vector3(stupidObjs[j].Position.x, stupidObjs[j].Position.y, stupidObjs[j].Position.z);
                Vector3 ROT = new Vector3(stupidObjs[j].Rotation.x, stupidObjs[j].Rotation.y, stupidObjs[j].Rotation.z);
                Vector3 SCALE = new Vector3(stupidObjs[j].scale.x, stupidObjs[j].scale.y, stupidObjs[j].scale.z);
                transform.position = POS;
                transform.eulerAngles = ROT;
                transform.localScale = SCALE;
                
                switch (stupidObjs[j].Type)
                {
                    case 0:
                        holder = Instantiate(platform);
                        print("Loading platform");
                        break;
                    case 1:
                        holder = Instantiate(cube);
                        print("Loading cube");
                        break;
                    case 2:
                        holder = Instantiate(sphere);
                        print("Loading sphere");
                        break;
                    case 3:
                        holder = Instantiate(hazard);
                        print("Loading hazard");
                        break;
                    case 4:
                        holder = Instantiate(spawn);
                        // Post-increment names this spawn with the current count and then advances
                        // it, so numbering continues after any spawns already placed.
                        holder.name = "Spawn(" + numSpawns++ + ")";
                        print("Loading spawn");
                        break;
                    default:
                        // An unknown type number falls back to a cube at the record's transform.
                        holder = Instantiate(cube);
                        print("ERROR LOADING: Requested object type is ");
                        print(stupidObjs[j].Type);
                        break;
                }
                holder.transform.position = POS;
                holder.transform.eulerAngles = ROT;
                holder.transform.localScale = SCALE;
            }
            holder = held;
        }
        //delete save file
        if (Input.GetKeyDown("b"))
        {
            DeleteSaveData();
        }
    }

    public static void sendObj(int type, Vector3 pos, Vector3 rot, Vector3 scale)
    {
        // Unpacks the vectors into the ten floats setObj takes, in position, rotation, scale
        // order.
        setObj(type, pos.x, pos.y, pos.z, rot.x, rot.y, rot.z, scale.x, scale.y, scale.z);
    }

    public static void saveObj()
    {
        SaveDataToFile();
    }

    /// <summary>
    /// Each load method sets both the selection and the remembered type, then swaps the preview.
    /// </summary>
    public void loadPlatform()
    {
        CurrentObj = 0;
        tempObj = CurrentObj;
        if (holder != null)
            Destroy(holder.gameObject);
        // The copy starts at the prefab's own transform, and editLevel moves it to the cursor on
        // the next edit-mode frame.
        holder = Instantiate(platform);
    }
    public void loadCube()
    {
        CurrentObj = 1;
        tempObj = CurrentObj;
        if (holder != null)
            Destroy(holder.gameObject);
        holder = Instantiate(cube);
    }
    public void loadSphere()
    {
        CurrentObj = 2;
        tempObj = CurrentObj;
        if (holder != null)
            Destroy(holder.gameObject);
        holder = Instantiate(sphere);
    }
    public void loadHazard()
    {
        CurrentObj = 3;
        tempObj = CurrentObj;
        if (holder != null)
            Destroy(holder.gameObject);
        holder = Instantiate(hazard);
    }
    public void loadSpawn()
    {
        CurrentObj = 4;
        tempObj = CurrentObj;
        if (holder != null)
            Destroy(holder.gameObject);
        holder = Instantiate(spawn);
    }
}
