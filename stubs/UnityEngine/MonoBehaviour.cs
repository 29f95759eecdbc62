// Stand-in for UnityEngine.MonoBehaviour (Unity engine): the base of the game's scripts, with coroutines.
// The engine calls Awake, OnEnable, Start, Update, OnDisable, OnTriggerEnter2D and OnApplicationQuit by name.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
        [NonSerialized] internal bool onEnableCalled;

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started");
                return null;
            }
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            return Engine.StartRoutine(this, (IEnumerator)m.Invoke(this, args), methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartRoutine(this, routine, null);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.StopRoutines(r => r.owner == this && r.methodName == methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopRoutines(r => r.owner == this && r.stack.Contains(routine));
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) Debug.LogError("StopCoroutine: routine is null");
            else Engine.StopRoutines(r => r == routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopRoutines(r => r.owner == this);
        }
    }
}
