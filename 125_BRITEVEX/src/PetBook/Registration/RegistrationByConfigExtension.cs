/*
 * Registers a component type only when a config of the matching type is in the list. Each new
 * instance receives that config as it is activated.
 */
using Autofac;
using Autofac.Builder;
using SF.ArtProcessing.Procedures;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.PetBook.Registration
{
	public static class RegistrationByConfigExtension
	{
		public static IRegistrationBuilder<TComponent, ConcreteReflectionActivatorData, SingleRegistrationStyle> RegisterTypeByConfig<TConfig, TComponent>(
			this ContainerBuilder builder,
			List<IConfig> configs)
			where TConfig : IConfig
			where TComponent : IConfigurable<TConfig>
		{
			// Only the first matching config is used, and later ones of the same type are ignored.
			// When none match, the method returns null.
			var config = configs.FirstOrDefault(c => c is TConfig);
			if (config != null)
			{
				return builder.RegisterType<TComponent>()
					.OnActivating(e => { e.Instance.SetConfig((TConfig)config); });
			}
			
			return null;
		}
	}
}
