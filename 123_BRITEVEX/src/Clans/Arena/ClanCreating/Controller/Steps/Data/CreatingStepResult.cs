/*
 * Lists how a clan-creation step ends: completed, canceled, or going back to the previous step.
 */
namespace BRITEVEX.Clans.Arena.ClanCreating.Controller.Steps.Data
{
    public enum CreatingStepResult
    {
        Completed,
        Canceled,
        GoToPreviousStep
    }
}
