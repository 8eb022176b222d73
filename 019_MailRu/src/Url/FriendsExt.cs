/*
 * Two named options, OnlyId and Object, with the values 0 and 1.
 */
namespace MailRu.Url
{
    internal enum FriendsExt
    {
        OnlyId,
        Object
    }
}
