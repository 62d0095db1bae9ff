// Stand-in for the Unity engine (not a rebuild): Animator (parameters, layer weights and a state clock of
// one-second clips), legacy Animation, Camera on a plain perspective model, audio, renderers and NavMeshAgent,
// which walks straight to its destination (there is no nav mesh). Their ToString tells what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum HumanBodyBones { Head, Chest }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<int, float> weights = new Dictionary<int, float> { { 0, 1f } };
        string state = "Idle";
        double stateStart;

        /// <summary>
        /// Always zero here, while Unity gives the root-motion movement of the last evaluated
        /// frame.
        /// </summary>
        public Vector3 deltaPosition { get { return Vector3.zero; } }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }

        /// <summary>Starts the state named after the trigger, as its transition would.</summary>
        public void SetTrigger(string name) { Play(name); }

        public void Play(string stateName)
        {
            state = stateName;
            stateStart = Time.now;
        }

        public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // normalizedTime counts seconds since Play, as if every clip lasted one second, where
            // Unity divides by the clip's real length.
            return new AnimatorStateInfo { state = state, normalizedTime = (float)(Time.now - stateStart) };
        }

        /// <summary>The child named after the bone.</summary>
        public Transform GetBoneTransform(HumanBodyBones bone) { return transform.FindDeep(bone.ToString()); }

        public override string ToString()
        {
            return "state " + state + string.Concat(parameters.Select(p => ", " + p.Key + "=" + p.Value))
                + string.Concat(weights.Where(w => w.Key > 0).Select(w => ", layer " + w.Key + " weight " + w.Value));
        }
    }

    public sealed class AnimationClip : Object { }

    /// <summary>Legacy animation: keeps the name of the clip it was last told to cross-fade to.</summary>
    public class Animation : Behaviour
    {
        string clip = string.Empty;
        public void CrossFade(string animation) { clip = animation; }
        public override string ToString() { return "clip " + clip; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A fixed 60 degrees here, while Unity's fieldOfView is a settable property whose default
        /// is 60.
        /// </summary>
        const float fieldOfView = 60f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        float TanY { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
        float TanX { get { return TanY * Screen.width / Screen.height; } }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 local = new Vector3((2 * position.x - 1) * TanX, (2 * position.y - 1) * TanY, 1);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((p.x / (p.z * TanX) + 1) / 2, (p.y / (p.z * TanY) + 1) / 2, p.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 local = new Vector3((2 * position.x - 1) * TanX * position.z, (2 * position.y - 1) * TanY * position.z, position.z);
            return transform.position + transform.rotation * local;
        }

        public override string ToString() { return "camera " + (enabled ? "on" : "off"); }
    }

    public class Canvas : Behaviour
    {
        public override string ToString() { return "canvas " + (enabled ? "on" : "off"); }
    }

    public sealed class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        AudioClip last;
        /// <summary>
        /// Nothing is heard and volumeScale is ignored, so only the clip is kept for ToString,
        /// where Unity plays it once at volume × volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { last = clip; }
        public override string ToString() { return "volume " + volume + (last ? ", last played " + last.name : string.Empty); }
    }

    public sealed class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
        public override string ToString() { return "renderer " + (enabled ? "on" : "off") + (material ? ", material " + material.name : string.Empty); }
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public override string ToString() { return "line " + (enabled ? "on" : "off") + " from " + points[0] + " to " + points[1]; }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3? target;
        /// <summary>
        /// acceleration is never read here, so the agent moves at full speed from its first frame.
        /// </summary>
        public float speed = 3.5f, acceleration = 8f, stoppingDistance;

        public Vector3 destination
        {
            get { return target ?? transform.position; }
            set { target = value; }
        }
        /// <summary>
        /// Always false, since with no nav mesh the path is ready at once, while Unity reports true
        /// until the path is computed.
        /// </summary>
        public bool pathPending { get { return false; } }
        public float remainingDistance { get { return target.HasValue ? Vector3.Distance(transform.position, target.Value) : 0f; } }

        /// <summary>Walks straight toward the destination at speed until within stoppingDistance.</summary>
        internal override void Tick()
        {
            if (target.HasValue && remainingDistance > stoppingDistance)
                transform.position = Vector3.MoveTowards(transform.position, target.Value, Math.Min(speed * Time.deltaTime, remainingDistance - stoppingDistance));
        }

        public override string ToString() { return "agent " + (enabled ? "on" : "off") + (target.HasValue ? ", going to " + target.Value + ", " + remainingDistance.ToString("0.00") + " left" : string.Empty); }
    }
}
