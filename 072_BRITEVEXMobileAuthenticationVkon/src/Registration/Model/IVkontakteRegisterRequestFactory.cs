/*
 * Supplies registration request bodies; VkontakteRegistrationServiceApi hands Create to its
 * request conveyor.
 */
using BRITEVEX.Mobile.Authentication.Vkontakte.Registration.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Vkontakte.Registration.Model
{
    public interface IVkontakteRegisterRequestFactory
    {
        RegisterRequest Create();
    }
}
