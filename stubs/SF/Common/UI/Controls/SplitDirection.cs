// Stand-in for the framework's split image direction (SF.Common.UI.Controls.SplitDirection): which way the parts of an
// image split into parts follow each other.
namespace SF.Common.UI.Controls
{
    public enum SplitDirection
    {
        Horizontal,
        Vertical,
        Left
    }
}
