/*
 * Resolves a configured XInRowPopupComponentBase subtype from the container scope. When that type
 * is not registered it returns null, so callers must handle a missing popup.
 */
using Autofac;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups
{
	public class XInRowPopupComponentFactory<T> : IXInRowPopupComponentFactory where T : XInRowPopupComponentBase
	{
        private readonly ILifetimeScope _scope;

        public XInRowPopupComponentFactory(ILifetimeScope scope)
        {
            _scope = scope;
        }
        
		public XInRowPopupComponentBase Create(ComponentFactory componentFactory)
		{
            XInRowPopupComponentBase popupComponent = componentFactory.IsRegistered<T>(_scope) ? componentFactory.Create<T>(_scope) : default(T);
            return popupComponent;
        }
	}
}
