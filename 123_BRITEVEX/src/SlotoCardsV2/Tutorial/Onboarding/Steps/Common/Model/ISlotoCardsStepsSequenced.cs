/*
 * Settable flag marking whether steps run as part of a sequence.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model
{
    public interface ISlotoCardsStepsSequenced
    {
        bool IsSequenced { get; set; }
    }
}
