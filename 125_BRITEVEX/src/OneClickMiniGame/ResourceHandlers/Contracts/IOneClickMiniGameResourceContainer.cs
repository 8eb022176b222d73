/*
 * Declares a registry of resource handlers keyed by resource id, the same id that
 * IOneClickMiniGameResourceHandler.ResourceId exposes, with calls to add, check, get and remove
 * handlers.
 */
namespace OneClickMiniGame.ResourceHandlers.Contracts
{
    public interface IOneClickMiniGameResourceContainer
    {
        void AddResourceHandler(IOneClickMiniGameResourceHandler handler);
        bool HasResourceHandler(string resourceId);
        IOneClickMiniGameResourceHandler GetResourceHandler(string resourceId);
        void RemoveResourceHandler(string resourceId);
    }
}
