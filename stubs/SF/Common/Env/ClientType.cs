// Stand-in for the framework's SF.Common.Env client types (ClientType, ClientTypeToNameConverter): the kind of
// client the game's server registers and logs in, and the name it is sent under.
using System;
using System.Collections.Generic;

namespace SF.Common.Env
{
    public enum ClientType
    {
        AndroidGoogleStandalone,
        AndroidGoogleOdnoklassniki,
        AndroidGoogleVkontakte,
        AndroidGoogleFacebook,
        AndroidGoogleAppleSignIn,
        AndroidGoogleMailru,
        AndroidGoogleOneConnect
    }

    public static class ClientTypeToNameConverter
    {
        private static readonly IReadOnlyDictionary<ClientType, string> Names = new Dictionary<ClientType, string>
        {
            { ClientType.AndroidGoogleStandalone, "Android Google SA" },
            { ClientType.AndroidGoogleOdnoklassniki, "Android Google OD" },
            { ClientType.AndroidGoogleVkontakte, "Android Google VK" },
            { ClientType.AndroidGoogleFacebook, "Android Google FB" },
            { ClientType.AndroidGoogleAppleSignIn, "Android Google AC" },
            { ClientType.AndroidGoogleMailru, "Android Google MM" },
            { ClientType.AndroidGoogleOneConnect, "Android Google OC" }
        };

        public static string ToClientTypeName(ClientType clientType)
        {
            if (!Names.TryGetValue(clientType, out var name))
            {
                throw new ArgumentOutOfRangeException(nameof(clientType), clientType, "No client type name for this client type.");
            }

            return name;
        }
    }
}
