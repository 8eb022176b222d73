/*
 * Language selector view: initialised with the user's languages, it raises ChoiceConfirmed with
 * the user's choice.
 */
namespace BRITEVEX.MultiLanguage.View
{
    using System;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using BRITEVEX.MultiLanguage.Model;

    public interface ILanguageSelectorView : IContentViewWithResult<Monosyne.Unit, AbstractNode>
    {
        void Init(UserLanguages userLanguages);
        event Action<UserChoice> ChoiceConfirmed;
    }
}
