/*
 * Write side: sets a tutorial's state from a step model, chosen by tutorial type, and holds a
 * cache token.
 */
using BRITEVEX.ClansMascot.Character.Tutorial.Model;
using BRITEVEX.Tutorial.Api.Model;

namespace BRITEVEX.ClansMascot.Common.Storage
{
    public interface IMascotTutorialStorageMutable
    {
        void SetCurrentState(MascotTutorialType tutorialType, TutorialStepModel stepModel);
        string CacheToken { get; set; }
    }
}
