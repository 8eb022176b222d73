/*
 * Cancellable info view with a result; its only own member takes the screen URL to show.
 */
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Info.View
{
    public interface IConversionInfoView : IContentViewWithResult<Monosyne.Unit, AbstractNode>, ICancellable
    {
        [UsedImplicitly]
        void SetScreenUrl(string screenUrl);
    }
}
