// ReSharper disable once CheckNamespace

namespace BRITEVEX.BlastGame.Enum
{
    /// <summary>
    /// Customization kinds for blast game popups: text, image or both.
    /// </summary>
    public enum BlastGamePopupCustomizationType
    {
        Text,
        Image,
        TextAndImage
    }
}
