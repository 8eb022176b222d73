/*
 * Deserialized reply of the permission check, one integer field per permission.
 */
namespace MailRu.Dto
{
    internal class CheckPermissionDto
    {
        public int guestbook;
        public int photos;
        public int stream;
        public int messages;
        public int events;
        public int widget;
    }
}
