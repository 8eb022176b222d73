// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Common.EditableSequenceInterval is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Common
{
    public partial class EditableSequenceInterval
    {
        public EditableSequenceInterval() { }
        public virtual dynamic ChildActions { get; set; }
        public EditableSequenceInterval(global::System.Collections.Generic.List<global::Monosyne.Actions.Interval.AbstractIntervalAction> result) { }
    }
}
