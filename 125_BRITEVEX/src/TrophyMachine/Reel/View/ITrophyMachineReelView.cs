using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.TrophyMachine.Reel.View
{
    /// <summary>
    /// Contract for a single reel: initialize it, give it a result, start and stop it, then animate
    /// its winning icons; ReelFinished passes the concrete view.
    /// </summary>
    public interface ITrophyMachineReelView
    {
        /// <summary>
        /// Reel finished event.
        /// </summary>
        event Action<TrophyMachineReelView> ReelFinished;

        /// <summary>
        /// Defines if some wild winlines should play sound.
        /// </summary>
        bool PlayWildWithSound { get; set; }

        /// <summary>
        /// Initialize reel view.
        /// </summary>
        void InitializeView(IEnumerable<string> reelItems, Dictionary<string, SpriteFrameSheet> images, int reelIndex);

        /// <summary>
        /// Set result to reel.
        /// </summary>
        void SetResult(IEnumerable<string> finalReelItems, Dictionary<string, SpriteFrameSheet> finalImages,
            int stopPosition, int loopItemsCountBeforeStop, bool withAnticipation);

        /// <summary>
        /// Start reel.
        /// </summary>
        void Start();

        /// <summary>
        /// Stop reel.
        /// </summary>
        void Stop();

        /// <summary>
        /// Animates winning icons one by one.
        /// </summary>
        Task Animate(WinLineIconTextModel model, CancellationToken token);

        /// <summary>
        /// Pauses animation.
        /// </summary>
        void PauseAnimation();

        /// <summary>
        ///  Resume animation.
        /// </summary>
        void ResumeAnimation();
    }
}
