/*
 * Shared reply fields; the response processors parse code to an integer.
 */
namespace BRITEVEX.Authentication.Login.Model.Dto
{
    public abstract class LoginServiceResponseBase
    {
        public string code;
        public string incidentId;
        public string message;
    }
}
