/*
 * Reports whether the CheckPermissionDto flag for a permission equals 1. Each permission with its
 * own field is checked against that field.
 */
namespace MailRu.Dto.Extensions
{
    using Model;

    internal static class CheckPermissionDtoExtension
    {
        public static bool IsPermission( this CheckPermissionDto @this, Permission permission )
        {
            switch ( permission )
            {
                case Permission.Events:
                    return @this.events.Equals( 1 );

                case Permission.Guestbook:
                    return @this.guestbook.Equals( 1 );

                case Permission.Messages:
                    return @this.messages.Equals( 1 );

                case Permission.Photos:
                    return @this.photos.Equals( 1 );

                case Permission.Stream:
                    return @this.stream.Equals( 1 );

                case Permission.Widget:
                    return @this.widget.Equals( 1 );
            }
            // Default, Friends and any undefined enum value have no flag here and always give
            // false.
            return false;
        }
    }
}
