using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.Settings;
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.View;

namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation
{
    /// <summary>
    /// Shows several items one after another in a container (e.g. the sets a clan completed).
    /// </summary>
    public interface IMultipleItemsPresentation
    {
        void Attach(ContainerNode container);

        void Dettach();

        void Configure(MultipleItemsPresentationLinearSettings settings);

        void Initialize<TModel>(TModel[] models, Func<TModel, IMultipleItemsPresentationItem> createItem);

        Task<Unit> ShowPresentation();

        void Deinitialize();
    }
}
