/*
 * Registers the missions validator, model builder, API and service with Autofac, each resolved
 * through its interface. It also registers a conveyor processor keyed by the missions processor
 * id.
 */
using Autofac;
using Melretix.Missions.Support;
using SF.Common.Utils;
using Monosyne.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Dal.Processors;
using BRITEVEX.Missions.API;
using BRITEVEX.Missions.API.Service;
using BRITEVEX.Missions.Builder;
using BRITEVEX.Missions.Service;
using BRITEVEX.Missions.Validator;

namespace BRITEVEX.Missions.Registration
{
	public sealed class MissionsModule : IModuleBootstrapper
	{
		public void Register(ContainerBuilder builder)
		{
			builder.RegisterType<MissionsDataValidator>().As<IMissionsDataValidator>();

			
			
			builder.RegisterType<MissionsModelsBuilder>().As<IMissionsModelsBuilder>();

			
			builder.RegisterType<MissionsApi>().As<IMissionsApi>();

			// Registers CombinedRightSideProcessor with a string type argument under the missions
			// conveyor processor id, through a project extension method.
			builder.RegisterProcessor<CombinedRightSideProcessor, string>(MissionsProcessedLiveObjectTypes.ConveyorProcessorId);
			
			builder.RegisterType<MissionsService>().As<IMissionsService>();
			
			
		}
	}
}
