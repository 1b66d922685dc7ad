// Stand-in for the Unity engine's MonoBehaviour: only the members that this project calls.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, null, routine);
        }

        /// <summary>
        /// Stops this behaviour's coroutines that run the method of that name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            Engine.StopRoutines(this, null, "<" + methodName + ">");
        }

        public void Invoke(string methodName, float time)
        {
            Engine.StartRoutine(this, methodName, Delay(methodName, time));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.StopRoutines(this, methodName, "");
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        IEnumerator Delay(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }
    }
}
