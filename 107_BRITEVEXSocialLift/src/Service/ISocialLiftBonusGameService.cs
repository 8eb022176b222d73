using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SocialLift.Api.Models.BonusGame;

namespace BRITEVEX.SocialLift.Service
{
    /// <summary>
    /// Service to handle the bonus game events
    /// </summary>
    public interface ISocialLiftBonusGameService : IDisposable
    {
        /// <summary>
        /// Event triggered after the result of bonus winning
        /// </summary>
        event Action<SocialBonusTriggeredModel> WonBonusGame;

        /// <summary>
        /// Event triggered after the result of bonus playing
        /// </summary>
        event Action<SocialBonusPlayModel> PlayBonusGame;

        /// <summary>
        /// Invoked when bonus game can't be started
        /// </summary>
        event Action BonusGameCantBeStarted;

        /// <summary>
        /// Initialize the service
        /// </summary>
        void Initialize(BRITEVEX.Ixtalor.Api.Service.IIxtalorService ixtalorService);

        /// <summary>
        /// Send bonus ready event to user
        /// </summary>
        Task SendUserReadyForBonus(string bonusType, CancellationToken cancellationToken);

        /// <summary>
        /// Send bonus selected item event to user
        /// </summary>
        Task SendUserSelectedItem(string bonusType, int itemId, CancellationToken cancellationToken);
    }
}
