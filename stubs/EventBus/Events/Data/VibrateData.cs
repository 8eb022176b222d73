// Stand-in written from the program's callers: EventBus.Events.Data.VibrateData is used here but not held by this program.

namespace EventBus.Events.Data
{
    public partial class VibrateData
    {
        public VibrateData() { }
        public virtual int VibrateType { get; set; }
    }
}
