/*
 * Declares a poll variant info view that receives one choice model and raises OnLoaded carrying a
 * bool.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.ChoosePromo.Model;

namespace BRITEVEX.ChoosePromo.View
{
    public interface IPollVariantInfoView : IContentViewWithResult<Monosyne.Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable
    {
        event Action<bool> OnLoaded;

        void SetData(ChoiceVariantModel data);
    }
}
