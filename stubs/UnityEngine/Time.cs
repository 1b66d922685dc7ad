// Stand-in for the Unity engine's Time: only the members that this project calls.
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Scaled seconds since the scene began; Engine.Frame moves it by deltaTime.
        /// </summary>
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }
}
