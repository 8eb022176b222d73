/*
 * Checks whether a video is available and exposes its address read-only.
 */
namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Interactor {
    public interface IFeatureInfoVideoContentInteractor {
        bool CheckVideoAvailability();

        string VideoUrl { get; }
    }
}
