// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.Model.PointerCaptureLayers is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetIcon.Model
{
    public partial class PointerCaptureLayers
    {
        public static int Default { get; set; }
    }
}
