/*
 * Contract for producing the ConnectRequest body used by the connect call.
 */
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Connect.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Odnoklassniki.Connect.Model
{
    public interface IOdnoklassnikiConnectRequestFactory
    {
        ConnectRequest Create();
    }
}
