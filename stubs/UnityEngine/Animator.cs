// Stand-in for Unity's Animator and StateMachineBehaviour: parameters, and states that are entered
// when their bool turns true or their trigger is set, and left when the bool turns false or, for
// a state with a length, when that length has run.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        private class State
        {
            public float length, time;
            public bool active;
            public StateMachineBehaviour[] behaviours;
        }

        private readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        private readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        private readonly Dictionary<string, State> states = new Dictionary<string, State>();

        /// <summary>Gives the animator a state named after its bool or trigger; a length of 0 never runs out.</summary>
        public void AddState(string name, float length, params StateMachineBehaviour[] behaviours)
        {
            states[name] = new State { length = length, behaviours = behaviours };
        }

        public void SetBool(string name, bool value) { Enter(name, value); }

        public void SetInteger(string name, int value) { ints[name] = value; }

        public int GetInteger(string name) { return ints.TryGetValue(name, out int value) ? value : 0; }

        public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }

        public float GetLayerWeight(int layerIndex) { return layerWeights.TryGetValue(layerIndex, out float weight) ? weight : 0; }

        public void SetTrigger(string name) { Enter(name, true); }

        /// <summary>A trigger only enters its state when set, so there is nothing left to reset.</summary>
        public void ResetTrigger(string name) { }

        internal void Advance(float deltaTime)
        {
            foreach (var pair in states)
            {
                if (!pair.Value.active || pair.Value.length <= 0) continue;
                pair.Value.time += deltaTime;
                if (pair.Value.time >= pair.Value.length) Enter(pair.Key, false);
            }
        }

        /// <summary>Enters or leaves the named state, if there is one and it is not so already.</summary>
        private void Enter(string name, bool enter)
        {
            if (!states.TryGetValue(name, out State state) || state.active == enter) return;
            state.active = enter;
            state.time = 0;
            foreach (StateMachineBehaviour behaviour in state.behaviours)
            {
                if (enter) behaviour.OnStateEnter(this, new AnimatorStateInfo(), 0);
                else behaviour.OnStateExit(this, new AnimatorStateInfo(), 0);
            }
        }
    }
}
