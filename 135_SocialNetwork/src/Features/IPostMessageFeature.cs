using System.Threading.Tasks;

namespace SocialNetwork.Features
{
    /// <summary>
    /// Feature for sharing a post through the network's dialog.
    /// </summary>
    public interface IPostMessageFeature
    {
        /// <summary>
        /// Shows native dialog to share message.
        /// Uses native SDK dialog when possible.
        /// </summary>
        /// <param name="message">message to post</param>
        /// <returns>True if operation completed successfully.</returns>
        Task<bool> PostToWallViaDialog(SocialPostMessage message);
    }
}
