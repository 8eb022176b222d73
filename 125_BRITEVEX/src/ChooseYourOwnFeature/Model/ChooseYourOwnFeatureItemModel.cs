/*
 * Selector tile data: mode id, selection flag and new-label flag.
 */
namespace BRITEVEX.ChooseYourOwnFeature.Model
{
    public class ChooseYourOwnFeatureItemModel
    {
        public int Id { get; set; }
        public bool IsSelected { get; set; }
        public bool HasNewLabel { get; set; }
    }
}
