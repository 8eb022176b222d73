/*
 * Controls per-cell icon reels addressed by reel and line, with overloads taking a location and
 * batch forms taking many locations. Start and speed calls take a speed, stop calls take the icon
 * id to land on, and SetVisibleIcon sets an icon directly.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconReels
{
    public interface IIconReelControl
    {
        void SetVisibleIcon(int reel, int line, int iconId);

        void StartIconReel(int reel, int line, float speed);
        void StartIconReel(ReelLocation location, float speed);
        /// <summary>
        /// speed comes first because the locations are a params array, which must be the last
        /// parameter; the batch speed and stop calls follow the same rule.
        /// </summary>
        void StartMultipleIconReel(float speed, params ReelLocation[] locations);

        void ChangeIconReelSpeed(int reel, int line, float speed);
        void ChangeIconReelSpeed(ReelLocation location, float speed);
        void ChangeMultipleIconReelSpeed(float speed, params ReelLocation[] locations);

        void StopIconReel(int reel, int line, int iconId);
        void StopIconReel(IconReelStopInfo stopInfo);
        void StopMultipleIconReel(params IconReelStopInfo[] stopInfos);

        // for debug only
        IconReelSlotState GetIconReelState(int reel, int line);
        IconReelSlotState GetIconReelState(ReelLocation location);
    }
}
