/*
 * App request kinds: Invite (0), the client interface's default, and Request (1).
 */
namespace Vkontakte.DTOs.Input
{
    internal enum RequestType
    {
        Invite = 0,
        Request = 1
    }
}
