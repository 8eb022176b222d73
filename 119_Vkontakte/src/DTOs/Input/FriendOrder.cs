/*
 * Friend sort orders, numbered explicitly from 0 to 3.
 */
namespace Vkontakte.DTOs.Input
{
    internal enum FriendOrder
    {
        Random = 0,
        Hints = 1,
        Mobile = 2,
        Name = 3
    }
}
