/*
 * Value type of three place names, any of which may be null.
 */
namespace MailRu.Model
{
    public struct Location
    {
        public string Country;
        public string City;
        public string Region;
    }
}
