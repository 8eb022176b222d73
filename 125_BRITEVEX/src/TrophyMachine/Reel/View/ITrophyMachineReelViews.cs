using System;
using System.Runtime.Serialization;

namespace BRITEVEX.TrophyMachine.Reel.View
{
    /// <summary>
    /// View of Reels with different icons.
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    public interface ITrophyMachineReelViews : IDisposable
    {
        /// <summary>
        /// Gets or sets the reel views.
        /// </summary>
        /// <value>The reel views.</value>
        [IgnoreDataMember]
        TrophyMachineReelView[] ReelViews { get; set; }

        /// <summary>
        /// Pause animations.
        /// </summary>
        void PauseAnimations();

        /// <summary>
        /// Resume animation.
        /// </summary>
        void ResumeAnimation();
    }
}
