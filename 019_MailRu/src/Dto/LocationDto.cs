/*
 * Data shapes for a location: country, city and region, each with a name and an id.
 */
namespace MailRu.Dto
{
    internal class LocationDto
    {
        public GeoName country;
        public GeoName city;
        public GeoName region;
    }

    internal class GeoName
    {
        public string name;
        public int id;
    }
}
