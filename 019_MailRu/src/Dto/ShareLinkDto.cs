/*
 * Deserialized reply of a link share, holding the returned history identifier.
 */
namespace MailRu.Dto
{
    internal class ShareLinkDto
    {
        public string history_id;
    }
}
