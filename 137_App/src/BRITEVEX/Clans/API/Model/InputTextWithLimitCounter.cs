// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.InputTextWithLimitCounter is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model
{
    public partial class InputTextWithLimitCounter
    {
        public virtual void Dispose() { }
        public event global::System.Action DoneInput;
        public event global::System.Action InputTextChanged;
        public event global::System.Action InputTextClicked;
        public event global::System.Action<dynamic> LimitCounterUpdated;
        public virtual void SetInputDone() { }
        public virtual string Text { get; set; }

        public partial class Factory
        {
        }
    }
}
