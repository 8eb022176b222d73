/*
 * Onboarding view contract exposing a parameterless Clicked event.
 */
namespace BRITEVEX.MultiLanguage.View.Onboarding
{
    using System;
    using Monosyne.Scene.V3;
    using SF.Common.UI;

    public interface IMultilanguageOnboardingView : IContentViewWithResult<Monosyne.Unit, AbstractNode>
    {
        event Action Clicked;
    }
}
