// Stand-in for the Monosyne engine's image loading options (Monosyne.Images.ImageOption): how a loaded picture is
// scaled, into which size. (It stood in 137_App as BRITEVEX.Clans.Arena.Logs.ImageOption, empty; 123's clan logos and
// 125/Saga's island backgrounds name it here.)
namespace Monosyne.Images
{
    public class ImageOption
    {
        public ScaleOption Scale { get; set; }

        /// <summary>The size the picture is scaled into (a side of int.MaxValue leaves that side free).</summary>
        public Size OutSize;
    }

    public enum ScaleOption
    {
        None,
        FitMaximum
    }
}
