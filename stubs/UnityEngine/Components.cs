// Stand-in for Unity's physics, camera, rendering, sound and animation components (not Unity's code),
// with only the members that the scripts and the player call. Nothing is drawn or heard; an animation
// records that it plays. Engine.cs moves the rigidbodies and reports trigger overlaps.

namespace UnityEngine
{
    public enum ForceMode
    {
        Impulse
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true;

        // Impulse on a body of mass 1.
        public void AddForce(float x, float y, float z, ForceMode mode)
        {
            velocity = velocity + new Vector3(x, y, z);
        }
    }

    // A box of the given size around the object's position.
    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>
        /// Unity's base Collider has no size, only BoxCollider does. Here every collider is a box.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && System.Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public static class LayerMask
    {
        // The project's layers: Unity's built-in ones, then Layer1 and Layer2 as the first user layers.
        static string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Layer1", "Layer2" };

        public static int NameToLayer(string layerName)
        {
            return System.Array.IndexOf(names, layerName);
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public bool enabled = true;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AnimationClip : Object
    {
        public AnimationClip(string name)
        {
            this.name = name;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // Nothing is heard: the scripts pick a clip and a volume, and play or stop it.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;

        public void Play()
        {
        }

        public void PlayDelayed(float delay)
        {
        }

        public void Stop()
        {
        }
    }

    public class Animation : Component
    {
        public AnimationClip clip;
        /// <summary>
        /// Once set, this stays true here. In Unity, isPlaying turns false when the clip ends.
        /// </summary>
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }
}
