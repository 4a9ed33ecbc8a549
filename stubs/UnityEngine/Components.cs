// Stand-in for the Unity engine's components: animation and audio timing, plain box physics with
// the character controller's contact messages and a raycast, cameras, the GUI texture hit test,
// text and sprites. No renderer and no sound card: a played sound is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationState
    {
        public float length;
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string current;
        double startedAt;

        /// <summary>Adds a clip of the given length (host).</summary>
        public void AddClip(string clipName, float length) { states[clipName] = new AnimationState { length = length }; }

        /// <summary>The clip now playing, or null (host).</summary>
        public string playing { get { return current != null && IsPlaying(current) ? current : null; } }

        public AnimationState this[string clipName] { get { return states.TryGetValue(clipName, out AnimationState s) ? s : null; } }

        public bool Play(string clipName)
        {
            if (!states.ContainsKey(clipName)) return false;
            current = clipName;
            startedAt = Engine.scaledTime;
            return true;
        }

        public void Stop() { current = null; }

        /// <summary>A clip plays for its length over its speed, in scaled time.</summary>
        public bool IsPlaying(string clipName)
        {
            return clipName == current && Engine.scaledTime - startedAt < states[clipName].length / states[clipName].speed - 1e-5;
        }
    }

    public class AudioClip : Object
    {
        public readonly float length;

        /// <summary>A clip with a name and a length (host).</summary>
        public AudioClip(string clipName, float length)
        {
            name = clipName;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake;
        public float volume = 1f;
        double startedAt = double.NaN;

        public void Play()
        {
            startedAt = Engine.realTime;
            Console.WriteLine("sound: " + clip.name);
        }

        public void Stop() { startedAt = double.NaN; }

        public bool isPlaying
        {
            get { return !double.IsNaN(startedAt) && (loop || Engine.realTime - startedAt < clip.length - 1e-5); }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        /// <summary>Box size, centred on the object (host).</summary>
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        internal bool Overlaps(Collider o)
        {
            Vector3 d = transform.position - o.transform.position;
            return Math.Abs(d.x) < (size.x + o.size.x) / 2 && Math.Abs(d.y) < (size.y + o.size.y) / 2 && Math.Abs(d.z) < (size.z + o.size.z) / 2;
        }

        /// <summary>Distance along the ray to where it enters this box, or infinity.</summary>
        internal float Enter(Ray ray)
        {
            double near = 0, far = double.MaxValue;
            Vector3 c = transform.position;
            float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] h = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9)
                {
                    if (Math.Abs(o[i]) > h[i]) return float.PositiveInfinity;
                    continue;
                }
                double t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? (float)near : float.PositiveInfinity;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        /// <summary>Moves by the motion; nothing blocks it.</summary>
        public void Move(Vector3 motion) { transform.position = transform.position + motion; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        /// <summary>A push over one frame; a kinematic body ignores it.</summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic) velocity = velocity + force * Engine.frameStep;
        }
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        internal Collision(GameObject other) { gameObject = other; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        static List<Collider> Colliders()
        {
            return Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();
        }

        /// <summary>The nearest enabled box the ray enters within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                float t = c.Enter(ray);
                if (t <= best)
                {
                    best = t;
                    hit.collider = c;
                }
            }
            return hit.collider != null;
        }

        /// <summary>Moves free bodies, then sends the contact messages.</summary>
        internal static void Simulate()
        {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>().Where(b => !b.isKinematic))
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            Engine.Contacts(Colliders());
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>A pixel camera: the ray starts at the camera moved by the screen point and runs along its forward.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position + transform.right * position.x + transform.up * position.y, transform.forward);
        }
    }

    public class GUITexture : Behaviour
    {
        /// <summary>Pixel rect around the object's 0-1 screen position (host).</summary>
        public Rect pixelInset;

        /// <summary>Where the texture lies on screen, in pixels (host).</summary>
        public Rect screenRect
        {
            get
            {
                Vector3 p = transform.position;
                return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            }
        }

        public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(screenPosition); }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }
}
