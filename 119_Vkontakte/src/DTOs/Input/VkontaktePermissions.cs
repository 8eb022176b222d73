/*
 * Bit flags for access rights. The values are powers of two, so they combine with bitwise OR; for
 * example Friends | Wall is 8194. Some bits, such as 32 and 512, have no member.
 */
namespace Vkontakte.DTOs.Input
{
    using System;

    [Flags]
    public enum VkontaktePermissions
    {
        None = 0,
        Notify = 1,
        Friends = 2,
        Photos = 4,
        Audio = 8,
        Video = 16,
        Stories = 64,
        Pages = 128,
        LinkOnLeftMenu = 256,
        Status = 1024,
        Notes = 2048,
        Messages = 4096,
        Wall = 8192,
        Ads = 32768,
        Offline = 65536,
        Docs = 131072,
        Groups = 262144,
        Notifications = 524288,
        Stats = 1048576,
        Email = 4194304,
        Market = 134217728
    }
}
