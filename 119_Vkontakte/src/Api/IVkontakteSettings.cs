/*
 * Pairs an application id string with a set of view settings.
 */
namespace Vkontakte.Api
{
    public interface IVkontakteSettings
    {
        string AppId { get; }

        IViewSettings ViewSettings { get; }
    }
}
