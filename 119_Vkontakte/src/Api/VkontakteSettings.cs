/*
 * Keeps the app id and view settings passed to the constructor in get-only properties, with no
 * checks, so null values pass through unchanged.
 */
namespace Vkontakte.Api
{
    public class VkontakteSettings : IVkontakteSettings
    {
        public VkontakteSettings(string appId, IViewSettings viewSettings)
        {
            AppId = appId;
            ViewSettings = viewSettings;
        }

        public string AppId { get; }

        public IViewSettings ViewSettings { get; }
    }
}
