using BRITEVEX.Mobile.Authentication.Odnoklassniki.Registration.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Odnoklassniki.Registration.Model
{
    /// <summary>
    /// Supplies the registration body; called once per request.
    /// </summary>
    public interface IOdnoklassnikiRegisterRequestFactory
    {
        RegisterRequest Create();
    }
}
