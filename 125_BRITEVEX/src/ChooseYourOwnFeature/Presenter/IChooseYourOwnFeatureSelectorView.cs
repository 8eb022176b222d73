/*
 * Declares a selector view that takes a title scroll node and creates a table node from a data
 * binding.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;
using BRITEVEX.ChooseYourOwnFeature.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ChooseYourOwnFeature.Presenter
{
    public interface IChooseYourOwnFeatureSelectorView : IPresenterView
    {
        void AddTitleScroll(AbstractNode scroll);
        TableNode CreateTableNode(DataViewBindingEx binding);
    }
}
