using System.Threading.Tasks;
using SocialNetwork.Features;
using SocialNetwork.Permissions;

namespace SocialNetwork.Vkontakte
{
    /// <summary>
    /// The Vkontakte features object (118's VkontakteFeatures), which VkontakteSocialNetwork registers under each
    /// generic feature it offers, with the network's own permission checks.
    /// </summary>
    public interface IVkontakteFeatures : IPostMessageFeature, ISocialUserApiFeature, INativeDialogFeature
    {
        /// <summary>Whether the signed-in session was granted the permission.</summary>
        bool HasPermission(Permission permission);

        /// <summary>Whether the network currently grants the permission to the app.</summary>
        Task<bool> HasPermissionAsync(Permission permission);
    }
}
