// Stands in for UnityEngine.MonoBehaviour: a script component whose Awake, OnEnable, Start, Update,
// OnDisable, OnDestroy, OnApplicationPause and OnApplicationQuit the engine loop calls by name, with
// coroutines and Invoke on the loop's clock.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool enableCalled;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Coroutines.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Coroutines.Stop(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutines.Stop(this, routine);
        }

        public void StopAllCoroutines()
        {
            Coroutines.StopAll(this);
        }

        // Runs methodName after time seconds, even while this object is inactive, but not once it is destroyed.
        public void Invoke(string methodName, float time)
        {
            Coroutines.AddInvoke(this, methodName, time);
        }
    }
}
