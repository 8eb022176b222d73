// Stand-in written from the program's callers: ReelsEngine.BaseGame.ActionPlans.Sounds is used here but not held by this program.

namespace ReelsEngine.BaseGame.ActionPlans
{
    public partial class Sounds
    {
        public static global::Monosyne.Actions.Interval.EmptyIntervalAction FadeStop(global::Monosyne.Scene.V3.SoundPlayerNode arg0) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction Pause(global::Monosyne.Scene.V3.SoundPlayerNode arg0) => default;
        public static global::Monosyne.Actions.Interval.EmptyIntervalAction PlayLooping(global::Monosyne.Scene.V3.SoundPlayerNode arg0) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction Play(global::Monosyne.Scene.V3.SoundPlayerNode sound) => default;
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction Stop(global::Monosyne.Scene.V3.SoundPlayerNode sound) => default;
    }
}
