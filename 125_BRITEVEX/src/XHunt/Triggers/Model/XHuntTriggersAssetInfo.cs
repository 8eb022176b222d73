/*
 * Immutable holder for one trigger's display name, description text and description image URL. The
 * constructor takes description, URL and name in that order, which differs from the order of the
 * properties.
 */
namespace BRITEVEX.XHunt.Triggers.Model
{
    public class XHuntTriggersAssetInfo
    {
        public string DescriptionUrl { get; }
        public string Description { get; }
        public string Name { get; }

        public XHuntTriggersAssetInfo(
            string description,
            string descriptionUrl,
            string name)
        {
            Description = description;
            DescriptionUrl = descriptionUrl;
            Name = name;
        }
    }
}
