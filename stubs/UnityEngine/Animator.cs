// Stand-in for the Unity engine (UnityEngine.Animator): animates nothing, records triggers and keeps bool parameters.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        // Names passed to SetTrigger, in order, for tests.
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }

        // A parameter never set reads false.
        public bool GetBool(string name)
        {
            bool value;
            return m_Bools.TryGetValue(name, out value) && value;
        }
    }
}
