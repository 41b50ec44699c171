// Stand-in for the Unity engine: the animator, sound, rendering, navigation and UI components that
// the scripts use, each keeping the state that they set.
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UnityEngine
{
    public class Animator : Component
    {
        // Replaced, not changed, on each write, so a copied Animator keeps its own values.
        ImmutableDictionary<string, float> parameters = ImmutableDictionary<string, float>.Empty;

        public void SetTrigger(string name) { parameters = parameters.SetItem(name, 1); }
        public void ResetTrigger(string name) { parameters = parameters.SetItem(name, 0); }
        public bool GetBool(string name) { return parameters.GetValueOrDefault(name) != 0; }
        public void SetFloat(string name, float value) { parameters = parameters.SetItem(name, value); }
        public float GetFloat(string name) { return parameters.GetValueOrDefault(name); }
    }

    /// <summary>There is no sound device: a played source is playing until it is stopped.</summary>
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    /// <summary>There is no renderer: only the material's state is kept.</summary>
    public class Renderer : Component
    {
        Material own;

        /// <summary>This renderer's own material instance.</summary>
        public Material material { get { return own ??= new Material(); } }
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { return offsets.GetValueOrDefault(name); }
    }
}

namespace UnityEngine.AI
{
    /// <summary>There is no mesh: the agent moves straight toward its destination at its speed.</summary>
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        public float acceleration = 8f;
        public bool autoBraking = true;
        public Vector3 velocity;
        bool hasPath;
        Vector3 target;

        public Vector3 destination { get { return hasPath ? target : transform.position; } set { SetDestination(value); } }
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0; } }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasPath = true;
            return true;
        }

        internal void Advance(float deltaTime)
        {
            if (!hasPath) return;
            Vector3 step = target - transform.position;
            if (step.magnitude > speed * deltaTime) step = step.normalized * speed * deltaTime;
            transform.position += step;
            velocity = step / deltaTime;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
