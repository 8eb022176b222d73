/*
 * String constants for the resource folder names that a machine's content is grouped under, with
 * nested folders written as slash-separated paths.
 */
namespace BRITEVEX.Machines
{
    public class GameStruct
    {
        public const string Common = "common";
        public const string Preloader = "loading";
        public const string Slot = "slot";
        public const string SlotIcons = "slot/icons";
        public const string SlotSounds = "slot/sounds";
        public const string Bonus = "bonus";
    }
}
