// A stand-in for the game engine, which is not here: the parts an object can have. Nothing simulates
// physics or draws.
namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); }
        }

        /// <summary>
        /// Maps a pixel of a fixed screen of 1000 x 500 through the orthographic view around the
        /// camera, which is 2 x orthographicSize high.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unit = 2 * orthographicSize / 500;
            Vector3 at = transform.position;
            return new Vector3(at.x + (point.x - 500) * unit, at.y + (point.y - 250) * unit, at.z + point.z);
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;

        /// <summary>
        /// A force over one step of 0.02 s on a mass of 1.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * 0.02f;
        }
    }

    public class Collider : Component
    {
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}
