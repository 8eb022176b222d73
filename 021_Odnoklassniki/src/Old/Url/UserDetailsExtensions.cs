/*
 * Maps each UserDetailsFields value to the lowercase field name used in user queries; UserFields
 * builds its field list from these names.
 */
using System;

namespace Odnoklassniki.Old.Url
{
    internal static class UserDetailsExtensions
    {
        public static string ToStringDetailsFields(this UserDetailsFields userDetailsFields)
        {
            switch (userDetailsFields)
            {
                case UserDetailsFields.FirstName:
                    return "first_name";
                case UserDetailsFields.LastName:
                    return "last_name";
                case UserDetailsFields.Uid:
                    return "uid";
                case UserDetailsFields.Age:
                    return "age";
                default:
                    // A value with no case throws, so a new enum member needs a case here before
                    // GetFields can include it.
                    throw new ArgumentOutOfRangeException(nameof(userDetailsFields), userDetailsFields, null);
            }
        }
    }
}
