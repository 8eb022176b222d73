// Stand-in for the reel engine's acceleration system (ReelsEngine.Systems.AccelerationSystem): tells when a reel has
// started and reached its spin speed (ReelAccelerated, the reel's index).
using System;

namespace ReelsEngine.Systems
{
    public class AccelerationSystem : global::Monosyne.Entities.AbstractSystem
    {
        public AccelerationSystem(global::Monosyne.Entities.Engine entitiesEngine) : base(entitiesEngine)
        {
        }

        public event Action<int> ReelAccelerated;

        /// <summary>The reel is spinning at full speed.</summary>
        public void OnReelAccelerated(int reel) => ReelAccelerated?.Invoke(reel);
    }
}
