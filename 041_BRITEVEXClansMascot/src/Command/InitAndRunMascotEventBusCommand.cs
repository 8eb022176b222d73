/*
 * Builds and runs a mascot presentation for one clan when the feature is enabled. Execute packs
 * the request fields and the cancellation source into a character context and builds a
 * presentation root from it. It then registers the root in feature storage under the presentation
 * id and awaits the root's Observe.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events;
using EventBus.Events.Data;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.ClansMascot.Contracts;
using BRITEVEX.ClansMascot.Character.Root;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Bootstrap;

namespace BRITEVEX.ClansMascot.Command
{
    internal class InitAndRunMascotEventBusCommand: IInitAndRunMascotEventBusCommand
    {
        private readonly IClansMascotFeatureStorage _storage;
        private readonly IClansMascotBuilder _builder;
        private readonly IClansMascotFeatureVerificator _featureVerificator;

        public InitAndRunMascotEventBusCommand(
            IClansMascotFeatureStorage storage,
            IClansMascotBuilder builder,
            IClansMascotFeatureVerificator featureVerificator)
        {
            _storage = storage;
            _builder = builder;
            _featureVerificator = featureVerificator;
        }

        public async Task<UnitSerializable> Execute(InitAndRunMascotRequestDto dto, CancellationTokenSource cts)
        {
            if (!_featureVerificator.IsFeatureEnable)
            {
                Log.Error("Can not show Clans Mascot. Because feature is not enabled");
                return UnitSerializable.Nothing;
            }
            // A null ViewContextId is passed on as an empty string, so the context never receives
            // null for it.
            var presentationRoot = _builder.Build(new ClansMascotCharacterContext(dto.ClanId, dto.ViewType, cts, dto.PresentationId, dto.ViewContextId ?? string.Empty));
            // The root is stored before the await, so it is registered under its presentation id
            // while it is still running.
            _storage.SetFeature(dto.PresentationId, presentationRoot);
            // The command's task completes only when Observe completes.
            await presentationRoot.Observe();
            return UnitSerializable.Nothing;
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("InitAndRunMascotEventBusCommand");
    }
}
