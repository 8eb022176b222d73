/*
 * Flattens a LocationDto into a Location of names. A null DTO or null part leaves that name null
 * instead of throwing.
 */
namespace MailRu.Dto.Extensions
{
    using Model;

    internal static class LocationDtoExtension
    {
        public static Location ToLocation( this LocationDto @this )
        {
            return new Location
            {
                Country = @this?.country?.name,
                City = @this?.city?.name,
                Region = @this?.region?.name
            };
        }
    }
}
