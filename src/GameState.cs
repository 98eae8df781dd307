/*
 * Holds the global edit/play flag and keeps the mode label, the toggle button and the tagged edit
 * buttons in step with it every frame. Edit mode shows the buttons in solid red. Play mode hides
 * the buttons, drops any editor selection and preview, and fades the green label and button toward
 * 0.4 alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameState : MonoBehaviour
{
    /// <summary>
    /// Static so Player, CameraScroll, Savedata and Spawns can read it directly; Start sets it back
    /// to true whenever this component starts.
    /// </summary>
    public static bool editMode;
    GameObject txt;
    GameObject load;
    /// <summary>
    /// Collected once in Start, and tag search only finds active objects, so the buttons must be
    /// active then; later toggling works on this cached array.
    /// </summary>
    GameObject[] buttons;

    public GameObject changeButton;
    public GameObject changeButtonText;
    private float t;
    Color modeColour;
    Color buttonTextColour;

    // Start is called before the first frame update
    void Start()
    {
        editMode = true;
        txt = GameObject.FindGameObjectWithTag("GameStateIndicator");
        load = GameObject.Find("Editor");
        buttons = GameObject.FindGameObjectsWithTag("Buttons");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            changeModes();
        }

        modeColour = txt.GetComponent<Text>().color;
        if (editMode)
        {
            changeButtonText.GetComponent<Text>().text = "Edit Mode";
            txt.GetComponent<Text>().text = "Edit Mode";
            modeColour = Color.red;
            modeColour.a = 1f;
            t = 0;
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].gameObject.SetActive(true);
            }
        }
        else
        {
            changeButtonText.GetComponent<Text>().text = "Player Mode";
            txt.GetComponent<Text>().text = "Player Mode";
            modeColour = Color.green;
            // t climbs by 0.5 per second, so alpha goes from 1 to 0.4 over two seconds; after one
            // second t is 0.5 and alpha is 0.7.
            modeColour.a = Mathf.Lerp(1, 0.4f, t);
            t += 0.5f * Time.deltaTime;
            load.GetComponent<Savedata>().CurrentObj = -1;
            if (load.GetComponent<Savedata>().holder != null)
                Destroy(load.GetComponent<Savedata>().holder.gameObject);
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].gameObject.SetActive(false);
            }
        }


        buttonTextColour = Color.black;
        buttonTextColour.a = modeColour.a;
        changeButton.GetComponent<Image>().color = modeColour;
        txt.GetComponent<Text>().color = modeColour;
        changeButtonText.GetComponent<Text>().color = buttonTextColour;
    }

    public void changeModes()
    {
        editMode = !editMode;
    }
}
