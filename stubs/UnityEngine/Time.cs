// Stands in for UnityEngine.Time, read from the stand-in's loop (EngineLoop).
namespace UnityEngine
{
    public static class Time
    {
        // The current frame's length.
        public static float deltaTime
        {
            get { return EngineLoop.deltaTime; }
        }

        // The loop's clock, which a paused application's time also advances.
        public static float realtimeSinceStartup
        {
            get { return (float)EngineLoop.clock; }
        }
    }
}
