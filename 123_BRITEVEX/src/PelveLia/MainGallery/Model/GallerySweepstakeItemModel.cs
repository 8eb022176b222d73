/*
 * Immutable display data for one gallery sweepstake entry, created from its DTO with the type
 * already parsed into SweepstakeType.
 */
namespace BRITEVEX.SlotoCards.MainGallery.Model
{
    public class GallerySweepstakeItemModel : SweepstakeScrollModel
    {
        public readonly string Title;
        public readonly string Description;
        public readonly string BackgroundUrl;
        public readonly int OrderId;
        /// <summary>
        /// Never Unknown when produced by GallerySweepstakeModelBuilder, which filters those items
        /// out.
        /// </summary>
        public readonly SweepstakeType ModelType;

        public GallerySweepstakeItemModel(string title, string description, string backgroundUrl, int orderId, SweepstakeType modelType)
        {
            Title = title;
            Description = description;
            BackgroundUrl = backgroundUrl;
            OrderId = orderId;
            ModelType = modelType;
        }
    }
}
