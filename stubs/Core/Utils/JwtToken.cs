// Stand-in for the framework's JWT reader (Core.Utils.JwtToken): splits a token into its parts and decodes the payload.
using System;
using System.Text;

namespace Core.Utils
{
    public class JwtToken
    {
        public JwtToken(string token)
        {
            var parts = token.Split('.');
            if (parts.Length < 2)
                throw new FormatException("Not a JWT token.");
            Header = Decode(parts[0]);
            Payload = Decode(parts[1]);
        }

        public string Header { get; }

        /// <summary>The payload's JSON.</summary>
        public string Payload { get; }

        private static string Decode(string part)
        {
            var base64 = part.Replace('-', '+').Replace('_', '/');
            base64 = base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }
    }
}
