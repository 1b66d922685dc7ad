// Stand-in for the Unity engine's WaitUntil: a coroutine waits, checked each frame, until this is true.
using System;

namespace UnityEngine
{
    public class WaitUntil
    {
        internal Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }
}
