// The rest of 123's ClanScrollBuilder (the clan search list's and the members' list's scroll): the default binding of the
// scroll's items to their views, made by the UI factory, and the size of one item's view, read from a view made for it.
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI.ModelView;

namespace BRITEVEX.Clans.Arena.Builders
{
    public partial class ClanScrollBuilder<T1, T2>
    {
        private DataViewBindingEx CreateDataViewBinding()
        {
            var binding = new DataViewBindingEx();
            binding.Bind<T1, T2>(() => _uiFactory.CreateAndInitialize<T2>());
            return binding;
        }

        private Size GetDefaultScrollItemSize()
        {
            var view = (AbstractNode)(object)_uiFactory.CreateAndInitialize<T2>();
            var size = new Size((int)view.BoundingRect.Width, (int)view.BoundingRect.Height);
            (view as IDisposable)?.Dispose();
            return size;
        }
    }
}
