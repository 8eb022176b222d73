/*
 * Keeps one settable video address string for feature-info content.
 */
namespace BRITEVEX.FeatureInfo.Common.Storage {
    public interface IVideoContentStorage {
        string VideoUrl { get; set; }
    }
}
