/*
 * Produces the fixed field list first_name, last_name, uid, age joined by comma-space; the fields
 * URL parameter and the friends signature both use this exact text.
 */
using System.Linq;

namespace Odnoklassniki.Old.Url
{
    public static class UserFields
    {
        public static string GetFields()
        {
            var fields = new[]
            {
                UserDetailsFields.FirstName,
                UserDetailsFields.LastName,
                UserDetailsFields.Uid,
                UserDetailsFields.Age
            };
            return string.Join(", ", fields.Select(x => x.ToStringDetailsFields()));
        }
    }
}
