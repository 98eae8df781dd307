/*
 * Moves the camera each frame. In play mode it snaps to the object tagged Player at orthographic
 * size 5. In edit mode, dragging with the right mouse button held pans it sideways, F recentres on
 * the player, and the scroll wheel zooms between sizes 5 and 10.
 */
using UnityEngine;

public class CameraScroll : MonoBehaviour
{
    GameObject player;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {
        if (!GameState.editMode)
        {
            follow();
            Camera.main.orthographicSize = 5;
        }
        else
        {
            scroll();
            zoom();
        }
    }

    void scroll()
    {
        if (Input.GetAxis("Mouse X") < 0 && Input.GetMouseButton(1))
        {
            // Dragging left moves the camera right by a fixed 0.2 per frame, however far the mouse
            // moved.
            transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
        }
        else if (Input.GetAxis("Mouse X") > 0 && Input.GetMouseButton(1))
        {
            transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y, transform.position.z);
        }

        if (Input.GetKeyDown("f"))
        {
            follow();
        }
    }

    void follow()
    {
        // A z of -10 keeps the camera in front of the level plane at z 0, and zoom only responds
        // at z of -10 or less.
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y, -10);
    }

    void zoom()
    {
        // One step per frame of wheel input, so a view at size 7 reaches the floor of 5 after two
        // frames of upward scroll.
        if (Input.GetAxis("Mouse ScrollWheel") > 0 && transform.position.z <= -10f && Camera.main.orthographicSize > 5)
        {
            Camera.main.orthographicSize = Camera.main.orthographicSize - 1;
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0 && transform.position.z <= -10f && Camera.main.orthographicSize < 10)
        {
            Camera.main.orthographicSize = Camera.main.orthographicSize + 1;
        }
    }
}
