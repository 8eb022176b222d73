/*
 * Builds machine models from server DTOs. Before wrapping each DTO in a model, it stamps the DTO
 * with the current assets locale and normalizes its resource version.
 */
namespace BRITEVEX.Games.Api {
    using System.Collections.Generic;
    using System.Linq;
    using API.Model;
    using Core.Utils;
    using RemoteResourcesExtensions.Assets.Logic;
    using XLog;

    /// <summary>
    /// Builds machine models from machines DTOs
    /// </summary>
    public class MachinesModelBuilder : IMachinesModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MachinesModelBuilder));

        private readonly IAssetsLocaleReader _assetsLocaleReader;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="assetsLocaleReader"></param>
        public MachinesModelBuilder(IAssetsLocaleReader assetsLocaleReader)
        {
            _assetsLocaleReader = assetsLocaleReader;
        }

        public MachineModel[] Build(MachineDto[] dtos)
        {
            // A null list is logged and turned into an empty array, so callers always get an array
            // back.
            if (dtos == null)
            {
                Log.Error("Machines list is null");
                return new MachineModel[0];
            }

            var curLocale = _assetsLocaleReader.AssetsLocale;

            var models = new List<MachineModel>();
            foreach (var dto in dtos)
            {
                // This changes the caller's DTO objects themselves, not copies of them.
                dto.Locale = curLocale;
                // "0", an empty string or null becomes "0.0.0". A value such as "1.2.3" is kept as
                // it is.
                dto.resourceVersion = dto.resourceVersion == "0" || string.IsNullOrEmpty(dto.resourceVersion) ? "0.0.0" : dto.resourceVersion;

                models.Add(new MachineModel(dto));
            }
            return models.ToArray();
        }
    }
}
