/*
 * Deserialized reply of a guestbook post, holding the returned post value.
 */
namespace MailRu.Dto
{
    internal class PostToWallDto
    {
        public string post;
    }
}
