/*
 * Base for book components: holds the typed config passed to SetConfig and supplies empty
 * lifecycle hooks, so subclasses override only the hooks they need.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.PetBook.BookComponents.Page;
using BRITEVEX.PetBook.Models.BookComponentConfigs;
using BRITEVEX.PetBook.Registration;

namespace BRITEVEX.PetBook.BookComponents
{
	public abstract class BookComponentBase<T> : ControllerBase, IConfigurable<T>
		where T : IBookComponentConfig
	{
		protected T Config;
		
		public virtual void SetConfig(T config)
		{
			Config = config;
		}

		protected override void OnInitialize() { }
		protected override void OnStart() { }
		protected override void OnStop() { }
		protected override void OnDispose() { }
	}
}
