// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Common.Model.Config.SlotoCardType is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Common.Model.Config
{
    public enum SlotoCardType
    {
        ACE,
        Ace,
        Album,
        Donatable,
        Event,
        Exchangeable,
        Frame,
        GOLD,
        Google,
        NONE,
        PUZZLE,
        Puzzle,
        PuzzlePiece,
        Regular,
        Reward,
        SHINY,
        SIMPLE,
        Shiny,
        ShinyBonus,
        ShinySticker,
        Slotomizer,
        TypeShinyChallenge,
        Unique,
        Worldwide
    }
}
