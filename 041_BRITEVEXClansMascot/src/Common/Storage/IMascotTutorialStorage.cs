/*
 * Read side of tutorial storage, returning the current intro step and the current item tab step.
 */
using BRITEVEX.ClansMascot.Character.Tutorial.Model;

namespace BRITEVEX.ClansMascot.Common.Storage
{
    public interface IMascotTutorialStorage
    {
        MascotIntroTutorialStep GetIntroTutorialStepPosition();
        MascotItemTabTutorialStep GetItemTabTutorialStepPosition();
    }
}
