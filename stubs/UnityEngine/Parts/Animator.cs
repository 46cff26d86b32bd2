// Stand-in for Unity's UnityEngine.Animator: keeps parameters and the last played state (Play, or the host's transitions on an int parameter); state time runs with Time (nothing is animated).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal int hash;
        internal float time;
        internal float len;
        public int nameHash { get { return hash; } }
        public float normalizedTime { get { return time; } }
        public float length { get { return len; } }
    }

    public class Animator : Behaviour
    {
        // every state is taken to last this long (seconds) at speed 1
        const float StateLength = 1f;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        float speedValue = 1f;
        int stateHash;
        float stateTime;
        float lastSample = -1f;

        internal static int HashOf(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? "") { h ^= c; h *= 16777619; }
                return (int)h;
            }
        }

        void Advance(float dt)
        {
            if (enabled) stateTime += dt * speedValue / StateLength;
        }

        void Sample()
        {
            float now = Time.time;
            if (lastSample >= 0 && now > lastSample) Advance(now - lastSample);
            lastSample = now;
        }

        // the controller's transitions on one int parameter, as the host gives them: a new value v of it plays the state TransitionStates[v]
        public string TransitionParameter;
        public string[] TransitionStates;

        public static int StringToHash(string name) { return HashOf(name); }

        public float speed
        {
            get { return speedValue; }
            set { Sample(); speedValue = value; }
        }

        public void Play(string stateName)
        {
            Sample();
            stateHash = HashOf(stateName);
            stateTime = 0f;
        }

        /// <summary>
        /// transitionDuration is ignored: the state switches at once and its time resets to 0,
        /// where Unity blends from the old state over that duration.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }

        public void Update(float deltaTime)
        {
            Sample();
            Advance(deltaTime);
        }

        /// <summary>
        /// layerIndex is ignored and the one kept state is returned for every layer; Unity gives
        /// each layer's own state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Sample();
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.hash = stateHash;
            info.time = stateTime;
            info.len = StateLength;
            return info;
        }

        T Get<T>(string name)
        {
            object v;
            return parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T);
        }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return Get<bool>(name); }
        public void SetInteger(string name, int value)
        {
            object old;
            if (name == TransitionParameter && null != TransitionStates && value >= 0 && value < TransitionStates.Length && (!parameters.TryGetValue(name, out old) || (int)old != value))
                Play(TransitionStates[value]);
            parameters[name] = value;
        }
        public int GetInteger(string name) { return Get<int>(name); }
        public void SetFloat(string name, float value) { parameters[name] = value; }
    }
}
