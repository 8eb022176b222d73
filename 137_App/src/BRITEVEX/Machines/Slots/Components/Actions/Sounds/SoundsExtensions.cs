// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.SoundsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public static partial class SoundsExtensions
    {
        /// <summary>
        /// Returns null, the default of its return type, and reads none of its arguments, so the
        /// receiver is not passed on and a further chained extension call gets null as self.
        /// </summary>
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction AppendBigVideoAction(this global::Monosyne.Actions.Interval.AbstractIntervalAction self, dynamic reelEngine, dynamic iconModel, global::BRITEVEX.Machines.Slots.Games.Common.SuperStacks.ResponseSuperStackDetector superStackDetector, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response, global::BRITEVEX.Machines.Slots.Games.Common.BigVideo.BigVideoActivator bigVideoActivator, global::Monosyne.Scene.V3.SoundNode bigVideoSound) => default;
        /// <summary>
        /// Like the method above, yields null whatever super-stack description, aggregator or
        /// big-video object it is given.
        /// </summary>
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction AppendDecodeAction(this global::Monosyne.Actions.Interval.AbstractIntervalAction self, global::BRITEVEX.Machines.Slots.Games.Common.SuperStacks.SuperStackDescription arg0, global::BRITEVEX.Machines.MachinesEventAggregator arg1, global::BRITEVEX.Machines.Slots.Games.Common.BigVideo.IBigVideoObject arg2) => default;
        /// <summary>
        /// The result is a dynamic null, so any member access on it throws at run time; the int
        /// receiver and the reel config go unread.
        /// </summary>
        public static dynamic GetReelLine(this int self, dynamic reelConfig) => default;
        /// <summary>
        /// The overload is picked at compile time by the receiver's static type; each returns null.
        /// </summary>
        public static global::ReelsEngine.IReelSoundModel GetRegularSoundModel(this global::BRITEVEX.Machines.Slots.Games.Game351.Slot.Animations.GoddessesOfTroyBonusAnimationComponent self) => default;
        public static global::ReelsEngine.IReelSoundModel GetRegularSoundModel(this global::BRITEVEX.Machines.Slots.Games.Game351.Slot.Animations.GoddessesOfTroyRegularSpinAnimationComponent self) => default;
        /// <summary>
        /// Both spin-config overloads likewise return null, so reading a member of the result
        /// throws a NullReferenceException.
        /// </summary>
        public static global::ReelsEngine.BaseGame.Config.ISpinConfig GetRegularSpinConfig(this global::BRITEVEX.Machines.Slots.Games.Game351.Slot.Animations.GoddessesOfTroyBonusAnimationComponent self) => default;
        public static global::ReelsEngine.BaseGame.Config.ISpinConfig GetRegularSpinConfig(this global::BRITEVEX.Machines.Slots.Games.Game351.Slot.Animations.GoddessesOfTroyRegularSpinAnimationComponent self) => default;
        /// <summary>
        /// Empty body: calling it changes nothing on the component, and OnStop below is the same.
        /// </summary>
        public static void OnStart(this global::BRITEVEX.Machines.Slots.Components.Actions.Animations.FreespinAnimationComponent self) { }
        public static void OnStop(this global::BRITEVEX.Machines.Slots.Components.Actions.Animations.FreespinAnimationComponent self) { }
    }
}
