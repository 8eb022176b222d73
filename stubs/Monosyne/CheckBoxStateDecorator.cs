// Stand-in written from the program's callers: Monosyne.CheckBoxStateDecorator is used here but not held by this program.

namespace Monosyne
{
    public partial class CheckBoxStateDecorator
    {
        public CheckBoxStateDecorator() { }
        public CheckBoxStateDecorator(dynamic shareCheckboxStateChecked, global::SF.Common.UI.ModelView.CheckBoxNode checkBox) { }
        public virtual void Dispose() { }
        public virtual void UpdateCheckBoxState() { }
    }
}
