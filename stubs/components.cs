// Stand-in for Unity's built-in components and assets that the scripts use: Camera, Physics and
// colliders, Rigidbody, Animator, AudioSource, renderers, sprites, clips and WWW. They hold what the
// scripts set for a host to read; no physics step, animation, sound or drawing is done.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }

        // Casts from the camera through the screen point.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float half = Screen.height / 2f, tan = (float)Math.Tan(fieldOfView / 2 * Mathf.Deg2Rad);
            Vector3 local = new Vector3((position.x - Screen.width / 2f) / half * tan, (position.y - half) / half * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Collider : Component { }

    // Axis-aligned at its object's position.
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            // Only BoxColliders are tested, as boxes aligned with the world axes that ignore
            // rotation and scale, with no length limit or layers; Unity tests every collider in
            // its true shape.
            foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
            {
                // Because near starts at 0, a ray that begins inside a box hits it at distance 0,
                // whereas a Unity raycast does not hit a collider its origin is inside.
                float near = 0, far = float.MaxValue;
                Vector3 low = box.transform.position - box.size / 2, high = box.transform.position + box.size / 2;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { low.x, low.y, low.z }, hi = { high.x, high.y, high.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-8f)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) near = float.MaxValue;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hit.distance)
                    hit = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, collider = box };
            }
            return hit.collider != null;
        }
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true;
        public RigidbodyConstraints constraints;
        public Vector3 force;
        /// <summary>
        /// Forces only add up in this field here; Unity applies them to the body's motion in its
        /// physics step.
        /// </summary>
        public void AddForce(Vector3 f) { force += f; }
    }

    // Keeps its parameters; the playing state is what the host last set with Play.
    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;
        public RuntimeAnimatorController runtimeAnimatorController = new RuntimeAnimatorController();
        string state = "";

        public void SetTrigger(string name) { parameters[name] = true; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        /// <summary>
        /// The damp time is ignored and the value is set at once, unlike Unity, which moves the
        /// parameter toward it over several frames.
        /// </summary>
        public void SetFloat(string name, float value, float damp_time, float delta_time) { parameters[name] = value; }
        public void Play(string state_name) { state = state_name; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(state); }

        internal override Object copy()
        {
            Animator a = (Animator)base.copy();
            a.parameters = new Dictionary<string, object>(parameters);
            return a;
        }
    }

    public struct AnimatorStateInfo
    {
        string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state == name; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    public class AnimationClip : Object { }

    // Keeps what was played, for a host to read, and prints it; no sound is made.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        public List<AudioClip> played = new List<AudioClip>();

        public void Play() { PlayOneShot(clip); }

        public void PlayOneShot(AudioClip sound)
        {
            played.Add(sound);
            Engine.log("sound " + (sound == null ? "none" : sound.name) + " at volume " + volume + (mute ? ", muted" : ""));
        }

        internal override Object copy()
        {
            AudioSource a = (AudioSource)base.copy();
            a.played = new List<AudioClip>();
            return a;
        }
    }

    public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
    public class Sprite : Object { public Sprite(string name) { this.name = name; } }
    public class Material : Object { }
    public class Renderer : Component { public bool enabled = true; }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Sprite sprite; }

    // A real HTTP GET, done when the answer is in; proxy, host side, points it elsewhere than the
    // system's proxy settings.
    public class WWW
    {
        public static IWebProxy proxy;
        volatile bool done;
        public string text = "", error;
        public bool isDone { get { return done; } }

        public WWW(string url)
        {
            HttpClientHandler handler = new HttpClientHandler();
            if (proxy != null) handler.Proxy = proxy;
            HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
            client.GetAsync(url).ContinueWith(t =>
            {
                if (t.IsFaulted || t.IsCanceled) error = t.IsFaulted ? t.Exception.GetBaseException().Message : "timed out";
                else
                {
                    text = t.Result.Content.ReadAsStringAsync().Result;
                    if (!t.Result.IsSuccessStatusCode) error = (int)t.Result.StatusCode + " " + t.Result.ReasonPhrase;
                }
                client.Dispose();
                done = true;
            });
        }
    }
}
