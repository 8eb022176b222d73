/*
 * Looks up a view context by id in the shared view context provider. When the caller passes a null
 * or empty id, it uses the id read from the character context at construction. A missing context
 * is logged and returned as null, so callers must check the result.
 */
using Linq.Extras;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.ClansMascot.Character.Context;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Provider
{
    internal class MascotCharacterViewContextProvider : IMascotCharacterViewContextProvider
    {
        private readonly IViewContextProvider _viewContextProvider;
        /// <summary>
        /// Read once in the constructor; a later change to the character context's id is not picked
        /// up.
        /// </summary>
        private readonly string _viewContextId;


        public MascotCharacterViewContextProvider(IViewContextProvider viewContextProvider, IClansMascotCharacterContext characterContext)
        {
            _viewContextProvider = viewContextProvider;
            _viewContextId = characterContext.ViewContextId;
        }


        public IViewContext GetViewContext(string viewContextId)
        {
            // Example: GetViewContext(null) or GetViewContext("") looks up the stored id, while
            // any other value is used as given.
            var vcId = viewContextId.IsNullOrEmpty() ? _viewContextId : viewContextId;
            if (!_viewContextProvider.TryGet(vcId, out var viewContext)) {
                Log.Error($"Can not find View context with id = '{vcId}'.");
                return null;
            }

            return viewContext;
        }

        #region Constants

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MascotCharacterViewContextProvider));

        #endregion
    }
}
