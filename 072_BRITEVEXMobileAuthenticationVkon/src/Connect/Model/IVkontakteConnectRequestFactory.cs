/*
 * Supplies connect request bodies; VkontakteConnectServiceApi hands Create to its request
 * conveyor.
 */
using BRITEVEX.Mobile.Authentication.Vkontakte.Connect.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Vkontakte.Connect.Model
{
    public interface IVkontakteConnectRequestFactory
    {
        ConnectRequest Create();
    }
}
