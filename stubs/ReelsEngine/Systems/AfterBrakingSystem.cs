// Stand-in for the reel engine's after-braking system (ReelsEngine.Systems.AfterBrakingSystem): tells when a reel has
// come to rest on its icons (ReelStoped, the reel's index).
using System;

namespace ReelsEngine.Systems
{
    public class AfterBrakingSystem : global::Monosyne.Entities.AbstractSystem
    {
        public AfterBrakingSystem(global::Monosyne.Entities.Engine entitiesEngine) : base(entitiesEngine)
        {
        }

        public event Action<int> ReelStoped;

        /// <summary>The reel has stopped.</summary>
        public void OnReelStoped(int reel) => ReelStoped?.Invoke(reel);
    }
}
