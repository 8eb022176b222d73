// Written from the program's callers (Game469's animation components): the names of the feature animation sets they play,
// as the action sources of 125 and 126 name them.
namespace BRITEVEX.Machines.Games.Game469
{
    public static class SetIds
    {
        public const string AnimationSet = "Anim Set";
        public const string EndSet = "End Set";
        public const string HideSet = "Hide Set";
        public const string IntroSet = "Intro Set";
        public const string ShowSet = "Show Set";
        public const string SpecialIconsWinLinesSet = "Special icons win line animation Set";
        public const string StartSet = "Start Set";
    }
}
