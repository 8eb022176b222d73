// Stand-in for the reel engine's ReelsEngine.IIconNameConvention: the names of an icon's nodes in the icon and sound scenes, written from its implementers and callers.

namespace ReelsEngine
{
    public partial interface IIconNameConvention
    {
        /// <summary>The name of the icon's static node, or of its animated one.</summary>
        string GetName(int iconIndex, bool isAnimated = false);

        /// <summary>The name of the icon's sound node.</summary>
        string GetSoundName(int iconIndex);
    }
}
