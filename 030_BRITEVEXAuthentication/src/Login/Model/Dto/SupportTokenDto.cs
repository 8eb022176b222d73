/*
 * Adds a supportToken to the shared reply fields; ConsentDeclinedException carries one.
 */
namespace BRITEVEX.Authentication.Login.Model.Dto
{
    public class SupportTokenDto : LoginServiceResponseBase
    {
        public string supportToken;
    }
}
