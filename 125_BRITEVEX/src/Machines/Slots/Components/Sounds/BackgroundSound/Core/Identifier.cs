/*
 * Immutable set of spin facts that the orchestrator builds and the presenter uses to choose a
 * sound player.
 */
namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core
{
    public class Identifier
    {
        public readonly SpinType SpinType;
        public readonly bool IsRespin;
        public readonly bool IsAutoSpin;
        public readonly int ModelId;

        /// <summary>
        /// isAutoSpin comes before isRespin here, unlike the field order.
        /// </summary>
        public Identifier(SpinType spinType, bool isAutoSpin, bool isRespin, int modelId)
        {
            SpinType = spinType;
            IsAutoSpin = isAutoSpin;
            IsRespin = isRespin;
            ModelId = modelId;
        }
    }
}
