// Stand-in for the Unity engine types UnityEngine.Animator and UnityEngine.AnimatorStateInfo:
// no animation is played; the Animator keeps its bool and trigger parameters and the name of
// the current state, and replays the animation events the host attached (AddEvent): a method
// called by name on the GameObject's scripts some time after a parameter is set.
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // One animation event: when Parameter is set (null: when the Animator is enabled), the
        // current state becomes State (if given) and Method is called Delay seconds later.
        private sealed class AnimationEvent
        {
            public readonly string Parameter;
            public readonly float Delay;
            public readonly string Method;
            public readonly string State;

            public AnimationEvent(string parameter, float delay, string method, string state)
            {
                Parameter = parameter;
                Delay = delay;
                Method = method;
                State = state;
            }
        }

        // Parameter values belong to one Animator; a copy made by Instantiate starts afresh, as
        // a new Animator does in Unity.
        private sealed class ParameterValues
        {
            public readonly Animator Owner;
            public readonly Dictionary<string, bool> Values = new Dictionary<string, bool>();

            public ParameterValues(Animator owner)
            {
                Owner = owner;
            }
        }

        /// <summary>The name of the current state, as IsName sees it; the host may set it.</summary>
        public string stateName = "";

        private List<AnimationEvent> events = new List<AnimationEvent>();
        private ParameterValues parameters;

        private Dictionary<string, bool> Values
        {
            get
            {
                if (parameters == null || !ReferenceEquals(parameters.Owner, this))
                {
                    parameters = new ParameterValues(this);
                }
                return parameters.Values;
            }
        }

        /// <summary>
        /// Host: after the script sets the trigger parameter, or sets the bool parameter from
        /// false to true (parameter null: each time this Animator is enabled), calls method on
        /// every script of this GameObject delay seconds of scaled time later; state, if given,
        /// becomes the current state at once.
        /// </summary>
        public void AddEvent(string parameter, float delay, string method, string state = null)
        {
            List<AnimationEvent> list = new List<AnimationEvent>(events);
            list.Add(new AnimationEvent(parameter, delay, method, state));
            events = list;
        }

        public void SetBool(string name, bool value)
        {
            Values.TryGetValue(name, out bool old);
            Values[name] = value;
            if (value && !old)
            {
                Fire(name);
            }
        }

        public bool GetBool(string name)
        {
            return Values.TryGetValue(name, out bool value) && value;
        }

        public void SetTrigger(string name)
        {
            Values[name] = true;
            Fire(name);
        }

        public void ResetTrigger(string name)
        {
            Values[name] = false;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(stateName);
        }

        private void OnEnable()
        {
            Fire(null);
        }

        private void Fire(string parameter)
        {
            foreach (AnimationEvent e in events)
            {
                if (e.Parameter != parameter)
                {
                    continue;
                }
                if (e.State != null)
                {
                    stateName = e.State;
                }
                if (e.Method == null || gameObject == null)
                {
                    continue;
                }
                string method = e.Method;
                Engine.Schedule(this, e.Delay, () =>
                {
                    if (isActiveAndEnabled)
                    {
                        Engine.Call(gameObject, method);
                    }
                });
            }
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state ?? "";
        }

        /// <summary>True for the current state's name, alone or after its layer ("Base Layer.Name").</summary>
        public bool IsName(string name)
        {
            if (name == null || state.Length == 0)
            {
                return false;
            }
            return name == state || (name.EndsWith("." + state) && name.Length > state.Length + 1);
        }
    }
}
