/*
 * Logs the analytics event for a banner click, with CA1716 disabled around the interface.
 */
using System.Diagnostics.CodeAnalysis;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.UserActions
{
#pragma warning disable CA1716
    public interface IOpenConversionPopupUserActionAnalytics
    {
        void LogOnBannerClickEvent();
    }
#pragma warning restore CA1716
}
