/*
 * Assistant that always reports the feature pay table as unavailable and an empty path, so
 * components use their default popup.
 */
namespace BRITEVEX.Machines.Slots.Components.PayTable.PayTableAssistant
{
    public class StubPayTableFeatureAssistantComponent : SlotComponentBase, IPayTableAssistant
    {
        public bool IsFeaturePayTableAvailable()
        {
            return false;
        }

        public string GetPayTablePath()
        {
            return string.Empty;
        }
    }
}
