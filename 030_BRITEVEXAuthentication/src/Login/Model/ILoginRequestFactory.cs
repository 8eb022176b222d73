/*
 * Declares a factory that builds a LoginRequest DTO from a registration session.
 */
using BRITEVEX.Authentication.Login.Model.Dto;
using BRITEVEX.Authentication.Registration.Model;

namespace BRITEVEX.Authentication.Login.Model
{
    public interface ILoginRequestFactory
    {
        LoginRequest Create(RegistrationSession registrationSession);
    }
}
