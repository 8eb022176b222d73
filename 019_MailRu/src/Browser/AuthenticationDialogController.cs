/*
 * Turns the browser's redirect to a success URL into a Session, or into a failure on the dialog's
 * task. OnNavigating sees every navigation and ignores those not starting with the configured
 * success prefix. For a matching URL, ProcessParams reads the fragment into key/value pairs and
 * exactly one outcome is chosen. A complete token set gives a session, an error key gives
 * MailRuException, and anything else gives a contract exception. The result goes through the base
 * SetResult/SetException, so only the first outcome reaches the awaiting caller.
 */
namespace MailRu.Browser
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Browser.Ng;
    using global::Browser.Ng.Dialogs;
    using Exceptions;
    using Model;
    using XLog;

    internal class AuthenticationDialogController : MailRuBrowserController<Session>
    {
        /// <summary>
        /// Keys looked up in the parsed fragment of the success URL.
        /// </summary>
        private const string AccessTokenValue = "access_token";
        private const string AccessTokenExpiration = "expires_in";
        private const string RefreshTokenValue = "refresh_token";
        private const string UserId = "x_mailru_vid";
        private const string Error = "error";
        private static readonly Logger Log = LogManager.Default.GetLogger( nameof( AuthenticationDialogController ) );
        private readonly string _success;
        private readonly string _appId;
        private readonly Permission[] _permissions;

        public AuthenticationDialogController( IBrowserPlatformServices browserProvider, string success, string appId, params Permission[] permissions )
            : base( browserProvider )
        {
            _success = success;
            _appId = appId;
            _permissions = permissions;
        }

        protected override void OnNavigating( NavigatingEventArgs navigatingEvent )
        {
            base.OnNavigating( navigatingEvent );
            var url = navigatingEvent.Url;
            // Any other navigation leaves the task pending, so intermediate login pages pass
            // through untouched.
            if ( !url.StartsWith( _success ) )
            {
                return;
            }
            var paramsDic = ProcessParams( url );
            // All four keys are required; if any is missing, the code falls through to the error
            // check.
            if ( paramsDic.ContainsKey( AccessTokenValue ) && paramsDic.ContainsKey( AccessTokenExpiration ) && paramsDic.ContainsKey( RefreshTokenValue ) && paramsDic.ContainsKey( UserId ) )
            {
                long expiresIn;
                if ( !long.TryParse( paramsDic[ AccessTokenExpiration ], out expiresIn ) )
                {
                    Log.Error( $"Expiration time {paramsDic[ AccessTokenExpiration ]} could not be parsed." );
                    SetException( new MailRuContractException( "Could not parse expiration time." ) );
                    return;
                }
                Log.Info( "Navigation successful, creating session." );
                // Relative expiry becomes an absolute UTC instant: expires_in 3600 gives a token
                // valid until one hour after this line runs.
                SetResult( new Session( new Token( paramsDic[ AccessTokenValue ], DateTime.UtcNow + TimeSpan.FromSeconds( expiresIn ) ), paramsDic[ UserId ], _permissions, paramsDic[ RefreshTokenValue ], _appId ) );
                return;
            }
            // This is reached only when the success keys are incomplete, so a fragment carrying
            // both the tokens and an error still yields a session.
            if ( paramsDic.ContainsKey( Error ) )
            {
                SetException( new MailRuException( paramsDic[ Error ] ) );
                return;
            }
            SetException( new MailRuContractException( "User was navigated on success page, but session could not be created. Url = " + url ) );
        }

        /// <summary>
        /// The Fragment includes the leading '#', which IndexOf+1 skips.
        /// "#access_token=a%20b&amp;expires_in=60" gives {access_token: "a b", expires_in: "60"}.
        /// Pieces without exactly one '=' ("x", "a=b=c") are dropped, and an empty fragment gives
        /// an empty dictionary. A repeated key makes ToDictionary throw, and a URL that Uri cannot
        /// parse throws as well.
        /// </summary>
        private IReadOnlyDictionary<string, string> ProcessParams( string url )
        {
            var aUri = new Uri( url );
            var fragment = aUri.Fragment;
            return fragment.Substring( fragment.IndexOf( '#' ) + 1 )
                .Split( '&' )
                .Select( o => o.Split( '=' ) )
                .Where( items => items.Count() == 2 )
                .ToDictionary( pair => Uri.UnescapeDataString( pair[ 0 ] ), pair => Uri.UnescapeDataString( pair[ 1 ] ) );
        }
    }
}
