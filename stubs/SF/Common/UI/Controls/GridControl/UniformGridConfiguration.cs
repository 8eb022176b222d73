// Stand-in for the framework's uniform grid configuration (SF.Common.UI.Controls.GridControl): the gap between cells.
namespace SF.Common.UI.Controls.GridControl
{
    public class UniformGridConfiguration
    {
        public int HorizontalSpacing { get; set; }

        public int VerticalSpacing { get; set; }
    }
}
