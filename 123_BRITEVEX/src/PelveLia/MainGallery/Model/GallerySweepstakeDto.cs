/*
 * Carries the sweepstake list in the raw form the dynamic assets service returns, before
 * GallerySweepstakeModelBuilder checks and converts it.
 */
using Core.Utils;

namespace BRITEVEX.SlotoCards.MainGallery.Model
{
    public class GallerySweepstakeDto
    {
        /// <summary>
        /// Starts as an empty array, but as a public field it can still be null, which the builder
        /// checks for.
        /// </summary>
        public GallerySweepstakeItemDto[] items = Array<GallerySweepstakeItemDto>.Empty;
        
        public static readonly GallerySweepstakeDto Empty = new GallerySweepstakeDto();
    }
    
    public class GallerySweepstakeItemDto
    {
        public string title;
        public string description;
        public string backgroundUrl;
        public int orderId;
        /// <summary>
        /// Free text that the builder parses into SweepstakeType; items whose text fails to parse
        /// are dropped.
        /// </summary>
        public string modelType;
    }
}
