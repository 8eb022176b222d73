/*
 * Runs migration as a task node when the Migration segmentation feature is enabled. It sends
 * "Migrate" on the "BRITEVEX.Migration" topic through the generic command proxy and awaits a
 * MigrationStatus. A Failed status raises an AppException. Any other status is stored under the
 * "Migration" result key.
 */
using System;
using System.Threading.Tasks;
using Core;
using SF.Common.Utils.TaskResultNode;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Migration.API.Model;
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.Migration.Base.Extender
{
    public class MigrationExtender : TaskResultNodeBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MigrationExtender");

        private readonly IFeatureProvider _segmentationFeatures;
        private readonly GenericCommandProxy _commandProxy;
        
        public MigrationExtender(IFeatureProvider segmentationFeatures, GenericCommandProxy commandProxy)
        {
            _segmentationFeatures = segmentationFeatures;
            _commandProxy = commandProxy;
        }

        public override async Task Execute()
        {
            // Starting from Success means a disabled feature records Success without sending any
            // command.
            var migrationstatus = MigrationStatus.Success;
            if (_segmentationFeatures.IsFeatureIdEnabled(GameFeatureString.Migration))
            {
                Log.Info("Migration enabled.");
                migrationstatus = await _commandProxy.Execute<MigrationStatus, object>("BRITEVEX.Migration", "Migrate", null);
            }

            // Only Failed aborts the node; every other status value is passed on as the result.
            if (migrationstatus == MigrationStatus.Failed)
            {
                Log.Error("Migration failed!");
                throw new AppException("Migration failed!");
            }
            SetResult("Migration", migrationstatus);
        }
    }
}
