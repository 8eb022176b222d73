using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SocialLift.Api.Models.Emoji;
using BRITEVEX.SocialLift.Emoji.Model;

namespace BRITEVEX.SocialLift.Service
{
    /// <summary>
    /// Service to handle the emoji events
    /// </summary>
    public interface ISocialLiftEmojiService : IDisposable
    {
        /// <summary>
        /// Invoked when user receive a emoji
        /// </summary>
        event Action<SocialLiftReceivedEmojiModel> ReceivedEmoji;

        /// <summary>
        /// Service is available to call
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// This module emoji config
        /// </summary>
        SocialLiftEmojiConfigModel ConfigModel { get; }

        /// <summary>
        /// Initialize the service
        /// </summary>
        Task Initialize(BRITEVEX.Ixtalor.Api.Service.IIxtalorService ixtalorService, CancellationToken token);

        /// <summary>
        /// Send emoji event to service
        /// </summary>
        Task SendEmoji(string type, CancellationToken cancellationToken);
    }
}
