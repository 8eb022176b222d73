/*
 * Two display flags and a resource id for a trophies description.
 */
namespace BRITEVEX.Trophies.Services.Dto {

    public class TrophiesDescriptionManifestDto {
        public bool showExpandBtn;
        public bool useImage;
        public string resourceId;
    }
}
