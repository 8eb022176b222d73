using SF.Common.UI.ModelView;
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.View.Scroll.Factory
{
    public partial class SlotoStoreScrollFactory
    {
        /// <summary>
        /// Each tile row model is shown by a scroll item (SlotoStoreScrollItem), made by the UI factory over its scene.
        /// </summary>
        private Monosyne.MVC.IDataViewBinding CreateScrollBinding()
        {
            var binding = new DataViewBindingEx();
            binding.Bind<SlotoStoreTileViewModel, SlotoStoreScrollItem>();
            binding.RegisterViewFactory(() => _uiFactory.CreateAndInitialize<SlotoStoreScrollItem>());
            return binding;
        }
    }
}
