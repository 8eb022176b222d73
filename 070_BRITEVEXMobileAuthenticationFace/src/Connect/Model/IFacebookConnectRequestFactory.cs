/*
 * Supplies a fresh ConnectRequest each time the connect call needs its body.
 */
using BRITEVEX.Mobile.Authentication.Facebook.Connect.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Facebook.Connect.Model
{
	public interface IFacebookConnectRequestFactory
	{
		ConnectRequest Create();
	}
}
