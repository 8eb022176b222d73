/*
 * Turns login-service API calls into LoginSession objects. Login and Refresh follow the same path:
 * call the API, let a response processor turn the raw response into its DTO, then call GetMe with
 * the new session token to get the session id and user id, and combine the four values. Each step
 * logs its failure and rethrows the original exception, so a failure inside GetMe is logged once
 * by GetMe and again by its caller.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using SF.Common.Logging;
using BRITEVEX.Authentication.Login.Api;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Login.Model.Dto;
using BRITEVEX.Authentication.Registration.Model;
using XLog;

namespace BRITEVEX.Authentication.Login
{
    public class LoginService : ILoginService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LoginService));
        
        private readonly ILoginServiceApi _loginServiceApi;
        private readonly ILoginResponseProcessor _loginResponseProcessor;
        private readonly IRefreshResponseProcessor _refreshResponseProcessor;
        private readonly IMeResponseProcessor _meResponseProcessor;
        
        public LoginService(
            ILoginServiceApi loginServiceApi, 
            ILoginResponseProcessor loginResponseProcessor, 
            IRefreshResponseProcessor refreshResponseProcessor, 
            IMeResponseProcessor meResponseProcessor)
        {
            _loginServiceApi = loginServiceApi;
            _loginResponseProcessor = loginResponseProcessor;
            _refreshResponseProcessor = refreshResponseProcessor;
            _meResponseProcessor = meResponseProcessor;
        }

        public async Task<LoginSession> Login(RegistrationSession registrationSession)
        {
            Log.Info(LogCategory.Application | LogCategory.Social | LogCategory.Api, $"Start to authenticate to login-service.");

            try
            {
                ApiResponse<LoginResponse> loginResponse = await _loginServiceApi.Login(registrationSession);
                LoginResponse loginResponseData = _loginResponseProcessor.ProcessResponse(loginResponse);
                // The me request uses the session token just issued, not a stored one, so the ids
                // describe the new session.
                MeResponse me = await GetMe(loginResponseData.sessionToken);
                // Tokens come from the login response and ids from the me response. For example,
                // session token S, refresh token R and a me response with sessionId "1" and userId
                // "2" give LoginSession(S, R, "1", "2").
                return new LoginSession(loginResponseData.sessionToken, loginResponseData.refreshToken, me.sessionId, me.userId);
            }
            catch (Exception ex)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api, $"Failed to authenticate to login-service.", ex);
                // A bare throw keeps the original exception and stack trace, so callers such as
                // RefreshAuthenticationFlow see the same exception type that the API or processor
                // raised.
                throw;
            }
        }

        public async Task<LoginSession> Refresh(string refreshToken)
        {
            Log.Info(LogCategory.Application | LogCategory.Social | LogCategory.Api, $"Start to refresh login session.");

            try
            {
                ApiResponse<RefreshResponse> refreshResponse = await _loginServiceApi.Refresh(refreshToken);
                RefreshResponse refreshResponseData = _refreshResponseProcessor.ProcessResponse(refreshResponse);
                MeResponse me = await GetMe(refreshResponseData.sessionToken);
                // Assembled the same way as in Login, with both tokens taken from the refresh
                // response rather than from the refreshToken argument.
                return new LoginSession(refreshResponseData.sessionToken, refreshResponseData.refreshToken, me.sessionId, me.userId);
            }
            catch (Exception ex)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api, $"Failed to refresh login session.", ex);
                throw;
            }
        }

        private async Task<MeResponse> GetMe(string sessionToken)
        {
            Log.Info(LogCategory.Application | LogCategory.Social | LogCategory.Api, $"Start to get user session data");

            try
            {
                ApiResponse<MeResponse> me = await _loginServiceApi.GetMe(sessionToken);
                return _meResponseProcessor.ProcessResponse(me);
            }
            catch (Exception ex)
            {
                Log.Error(LogCategory.Application | LogCategory.Social | LogCategory.Api, $"Failed to get user session data.", ex);
                throw;
            }
        }
    }
}
