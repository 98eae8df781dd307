/*
 * Moves the player only in play mode: A and D slide it 0.05 per frame, W pushes it up with force
 * 300, and gravity, which Savedata turns off in edit mode, is switched back on.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public Rigidbody rb;

    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody>();
    }


    void Update()
    {
        if (!GameState.editMode)
        {
            rb.useGravity = true;
            if (Input.GetKey("d"))
            {
                transform.position += new Vector3(0.05f, 0, 0);
            }

            if (Input.GetKey("a"))
            {
                transform.position += new Vector3(-0.05f, 0, 0);            
            }

            if(Input.GetKeyDown("w"))
            {            
                rb.AddForce(Vector3.up * 300f);
            }
        }
    }
}
