/*
 * Converts the shared app request filter into the SDK's game request filter, mapping app users and
 * non-users.
 */
using Facebook.Common;
using Com.Facebook.Share.Model;
using Android.OS;

namespace Facebook.XA.Extensions
{
    internal static class AppRequestFilterExtension
    {
        public static GameRequestContent.Filters ToGameReuestFilters(this AppRequestFilter @this)
        {
            switch (@this)
            {
                case AppRequestFilter.AppUsers:
                    {
                        return GameRequestContent.Filters.AppUsers;
                    }

                case AppRequestFilter.AppNotUsers:
                    {
                        return GameRequestContent.Filters.AppNonUsers;
                    }
            }

            // Reached for any value without a case above, which the caller receives as null.
            return null;
        }
    }
}
