// Stand-in written from the program's callers: Monosyne.Content.CheckBoxStateDecorator is used here but not held by this program.

namespace Monosyne.Content
{
    public partial class CheckBoxStateDecorator
    {
        public CheckBoxStateDecorator() { }
        public CheckBoxStateDecorator(dynamic shareValueHolder, dynamic arg1) { }
        public virtual void Dispose() { }
        public virtual void UpdateCheckBoxState() { }
    }
}
