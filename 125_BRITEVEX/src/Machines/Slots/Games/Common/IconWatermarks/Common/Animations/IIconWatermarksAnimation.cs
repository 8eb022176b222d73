/*
 * A watermark animation identified by a type string, started for a given watermark key.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations {
    public interface IIconWatermarksAnimation {
        string Type { get; }
        void OnStartIconWatermarksAnimation(string watermarkKey);
    }
}
