/*
 * Gathers the machine's in-process event sources in one object, so that components raise and
 * subscribe to the same instances. The fields are readonly, so subscribers can rely on a source
 * never being replaced. MachinesEventAggregatorAdapter bridges some of these sources to the event
 * bus, and EligibilityScreenComponent raises the enable and disable pairs.
 */
using System.Diagnostics.CodeAnalysis;
using Core.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using SF.Common.Screen;

namespace BRITEVEX.Machines
{
    [SuppressMessage("ReSharper", "ClassWithVirtualMembersNeverInherited.Global")]
	[SuppressMessage("ReSharper", "PublicConstructorInJavascriptClassWarning")]
    public class MachinesEventAggregator
    {
        /// <summary>
        /// MachinesEventAggregatorAdapter forwards Show and Hide as BottomPanelVisibilityChanged
        /// with true or false. Enable and Disable below are a separate pair, which
        /// EligibilityScreenComponent raises together with the cheat-area pair.
        /// </summary>
        public readonly EventSource ShowBottomPanel = new EventSource();
        public readonly EventSource HideBottomPanel = new EventSource();

        public readonly EventSource EnableBottomPanel = new EventSource();
        public readonly EventSource DisableBottomPanel = new EventSource();

        public readonly EventSource EnableChaetArea = new EventSource();
        public readonly EventSource DisableCheatArea = new EventSource();

        public readonly EventSource<bool> BonusStart = new EventSource<bool>();
        public readonly EventSource BonusEnded = new EventSource();

        public readonly EventSource<SpinResponseEx> SpinResponse = new EventSource<SpinResponseEx>();

        public readonly EventSource Spin = new EventSource();
        public readonly EventSource Stop = new EventSource();
        public readonly EventSource EnteringIdle = new EventSource();
        public readonly EventSource Double = new EventSource();

        public readonly EventSource<AutoSpinValue> BeginAutoSpin = new EventSource<AutoSpinValue>();
        /// <summary>
        /// MachinesEventAggregatorAdapter reads this flag as whether the user stopped the
        /// autospins, and vibrates only when it is true.
        /// </summary>
        public readonly EventSource<bool> EndAutoSpin = new EventSource<bool>();
        public readonly EventSource<int> UpdateAutoSpinCounter = new EventSource<int>();

        public readonly EventSource OutOfCoins = new EventSource();
        public readonly EventSource BalanceTooLow = new EventSource();
        public readonly EventSource LevelUpShown = new EventSource();
        /// <summary>
        /// The only historical source here; all the others are plain EventSource instances.
        /// </summary>
        public readonly HistoricalEventSource<float> ViewPortOffset = new HistoricalEventSource<float>();

        public readonly EventSource<GameOrientation> OrientationChanged = new EventSource<GameOrientation>();

        public readonly EventSource ClickBottomPanelButton = new EventSource();

        public readonly EventSource SlotReady = new EventSource();
    }
}
