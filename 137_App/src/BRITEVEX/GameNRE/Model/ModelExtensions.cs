// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.ModelExtensions is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public static partial class ModelExtensions
    {
        /// <summary>
        /// The popup component and both spin responses are ignored and false comes back for any
        /// input, so a caller branching on it never takes its begin-free-spins path.
        /// </summary>
        public static bool BeginFreeSpins(this global::BRITEVEX.Machines.Slots.Games.Common.CustomPathStartFreespinsPopupComponent self, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
        /// <summary>
        /// Null comes back whatever the overlay factory, scene creator or view context, and
        /// createScene is never called, so no popup scene is built.
        /// </summary>
        public static dynamic Create(this global::BRITEVEX.Machines.Games.Game447.Slot.BonusHolderPopup.BonusHolderComponent self, global::SF.Common.View.IOverlayFactory arg0, global::System.Func<global::BRITEVEX.Machines.Games.Game447.Slot.BonusHolderPopup.PersonalJackpotBonusHolderPopup> createScene, global::SF.Common.UI.IViewContext globalViewContext) => default;
        /// <summary>
        /// This gives 0 for every widget and state name.
        /// </summary>
        public static float FindStateDuration(this global::Monosyne.Scene.V3.Widgets.WidgetNode self, string arg0) => default;
        public static dynamic GetName(this global::ReelsEngine.IIconNameConvention self, int promoIconIndex) => default;
        /// <summary>
        /// The body is empty, so calling it changes nothing on the icons scene object.
        /// </summary>
        public static void Initialize(this global::BRITEVEX.Machines.UI.IconsSceneObject self) { }
        public static bool IsAppropriateLevel(this global::BRITEVEX.Contracts.Notifications.IAllowNotificationsTrigger self, int level) => default;
        /// <summary>
        /// False comes back for any count, so no segment is reported as expanding.
        /// </summary>
        public static bool IsReelExpanding(this global::BRITEVEX.Machines.Slots.Games.Common.ReelSegmentation.SegmentDescription self, int count) => default;
        public static void PostStateMachineEvent(this global::Monosyne.Scene.V3.ContainerNode self, string arg0) { }
        /// <summary>
        /// The background is left untouched and the dictionary of state names is never read.
        /// </summary>
        public static void SetStates(this global::BRITEVEX.Machines.Games.Game502.Slot.Layout.SweetToothBackgroundComponent self, global::System.Collections.Generic.Dictionary<string, int> freeSpinsElementsStateNames) { }
        /// <summary>The dictionary as a JSON object (a start config's values, read back from their text).</summary>
        public static dynamic ToJson<TTKey, TTValue>(this global::System.Collections.Generic.Dictionary<TTKey, TTValue> self) => global::Newtonsoft.Json.Linq.JObject.FromObject(self);
        /// <summary>
        /// Neither the sequence nor the state name is used, and enumeration never starts.
        /// </summary>
        public static void ToState<TT>(this global::System.Collections.Generic.IEnumerable<TT> self, string arg0) { }
    }
}
