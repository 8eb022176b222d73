/*
 * Shape of the token reply with snake_case fields; expires_in is in seconds, and ToSession turns
 * it into an absolute expiry.
 */
using Odnoklassniki.Api.Model;

namespace Odnoklassniki.Model.Dto
{
    internal class SessionDto
    {
        public string access_token;
        public long expires_in;
        public Permission[] permissions;
        public string refresh_token;
    }
}
