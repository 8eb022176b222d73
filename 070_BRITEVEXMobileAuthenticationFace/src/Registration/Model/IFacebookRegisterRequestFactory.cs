/*
 * Supplies the UniformRequest body for each registration call.
 */
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.Mobile.Authentication.Facebook.Registration.Model
{
	public interface IFacebookRegisterRequestFactory
	{
        UniformRequest Create();
    }
}
