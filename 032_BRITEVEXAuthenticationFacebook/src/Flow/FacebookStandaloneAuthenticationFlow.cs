/*
 * Runs a Facebook standalone login in three steps: it marks FacebookStandalone as the target login
 * mode, lets the shared authentication flow sign in with the Facebook registration service, and
 * then loads the current user through the social network's user API feature and applies that user
 * to the profile mutator. The session returned is the one from the shared flow, and fetching the
 * profile does not change it. The steps must run in this order because the profile is only
 * requested after sign-in has finished.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Authentication.Flow;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Social.User;
using SocialNetwork;
using SocialNetwork.Features;
using XLog;

// ReSharper disable once CheckNamespace
namespace BRITEVEX.Authentication.Facebook.Flow
{
    public class FacebookStandaloneAuthenticationFlow : IFacebookAuthenticationFlow
    {
        private readonly IRegistrationService _facebookRegistrationService;
        private readonly IAuthenticationFlow _commonAuthenticationFlow;
        private readonly ITargetLoginModeProvider _targetLoginModeProvider;
        private readonly ISocialNetwork _socialNetwork;
        private readonly ISocialNetworkProfileMutator _profileMutator;
        private static readonly Logger Log = LogManager.Default.GetLogger("FacebookStandaloneAuthenticationFlow");

        public FacebookStandaloneAuthenticationFlow(IRegistrationService facebookRegistrationService, IAuthenticationFlow commonAuthenticationFlow, 
            ITargetLoginModeProvider targetLoginModeProvider, ISocialNetwork socialNetwork, ISocialNetworkProfileMutator profileMutator)
        {
            _facebookRegistrationService = facebookRegistrationService;
            _commonAuthenticationFlow = commonAuthenticationFlow;
            _targetLoginModeProvider = targetLoginModeProvider;
            _socialNetwork = socialNetwork;
            _profileMutator = profileMutator;
        }

        public async Task<LoginSession> Authenticate(CancellationToken token = new CancellationToken())
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, "Start Facebook Standalone authentication flow.");
            // The mode is set before the shared flow runs, so the provider reports
            // FacebookStandalone while that flow executes; nothing here resets it afterwards.
            _targetLoginModeProvider.TargetLoginMode = LoginMode.FacebookStandalone;

            // The cancellation token is passed only to this call, so the later GetMe request does
            // not observe it.
            var loginSession = await _commonAuthenticationFlow.Authenticate(_facebookRegistrationService, token);

            // This check runs after sign-in succeeds, so if the feature is missing the session has
            // already been created but the method throws InvalidOperationException and the caller
            // never gets the session.
            if (!_socialNetwork.TryGetFeature(out ISocialUserApiFeature socialUserApiFeature))
            {
                var exceptionMessage = "Cannot login to Facebook as social network does not support user feature.";
                Log.Error(LogCategory.Application | LogCategory.Social, exceptionMessage);
                throw new InvalidOperationException(exceptionMessage);
            }

            // If GetMe throws, the exception propagates and the session from the shared flow is
            // not returned either.
            SocialNetworkUser socialNetworkUser = await socialUserApiFeature.GetMe();
            _profileMutator.UpdateProfile(socialNetworkUser);

            return loginSession;
        }
    }
}
