/*
 * Lists the slot games this MAAS machine set can build, keyed by game id, with each slot created
 * only when first read. Six entries (483, 512, 522, 524, 527, 530) build a SlotEngine from the id
 * string, _versions7 and SlotParams.MultiEngine, then call Execute with a data builder and a
 * feature matrix. The other three (526, 528, 531) build SlotData directly from a game-specific
 * SlotComponents class and its configuration object. Every entry gets its context from
 * _contextInitializer.Create(false).
 */
using System;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Loader;
using BRITEVEX.MAAS.Machines.DataBuilder;
using BRITEVEX.MAAS.Machines.MatrixProviders;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.MAAS.Machines.Games.Game526;
using BRITEVEX.MAAS.Machines.Games.Game528;
using BRITEVEX.MAAS.Machines.Games.Game531;

namespace BRITEVEX.MAAS.Machines
{
    public class PririTixMaas : PririTixBase
    {
        /// <summary>
        /// All dependencies go to the base class, which supplies the _streamJson,
        /// _controllerContext, _contextInitializer, _idComparer and _versions7 used below.
        /// </summary>
        public PririTixMaas(ComponentFactory controllerContext, ISlotIdComparer idComparer,
            ISlotContextInitializer contextInitializer, ConfigLoader streamJson) : base(controllerContext,
            idComparer, contextInitializer, streamJson)
        {
        }

        /// <summary>
        /// Keys are compared with _idComparer, not plain int equality. Each call returns a new
        /// dictionary, so slots are built at most once per returned dictionary. Lazy's default
        /// thread-safe mode means concurrent first reads build a slot only once, and an exception
        /// from a factory is cached and rethrown on later reads. Entries 512 and 530 share the same
        /// data builder and matrix. Entry 522 passes null as its data builder. Entry 527 creates a
        /// new MaasZeusCashMatrixProvider instance, while the others read Matrix from the provider
        /// type.
        /// </summary>
        protected override Dictionary<int, Lazy<SlotData>> GetSlots() =>
            new Dictionary<int, Lazy<SlotData>>(_idComparer)
            {
                {
                    483, new Lazy<SlotData>(() =>
                        new SlotEngine(_streamJson, "483", _versions7,
                                SlotParams.MultiEngine)
                            .Execute(_controllerContext, _contextInitializer.Create(false),
                                MaasDataBuilderRegistry.CalaveraExpressDataBuilder,
                                MaasFeatureMatrixProvider.Matrix)
                    )
                },
                {
                    512, new Lazy<SlotData>(() =>
                        new SlotEngine(_streamJson, "512", _versions7,
                                SlotParams.MultiEngine)
                            .Execute(_controllerContext, _contextInitializer.Create(false),
                                MaasDataBuilderRegistry.MaasSilverLionCGSuperStacksDataBuilder,
                                MaasSilverLionCGFeatureMatrixProvider.Matrix)
                    )
                },
                {
                    522, new Lazy<SlotData>(() =>
                        new SlotEngine(_streamJson, "522", _versions7,
                                SlotParams.MultiEngine)
                            .Execute(_controllerContext, _contextInitializer.Create(false),
                                null,
                                MaasFeatureMatrixProvider.Matrix)
                    )
                },
                {
                    524, new Lazy<SlotData>(() =>
                        new SlotEngine(_streamJson, "524", _versions7,
                                SlotParams.MultiEngine)
                            .Execute(_controllerContext, _contextInitializer.Create(false),
                                MaasDataBuilderRegistry.MaasFarmInvadersDataBuilder,
                                MaasFarmInvadersMatrixProvider.Matrix)
                    )
                },
                {
                    526, new Lazy<SlotData>(() =>
                        new SlotData(new SlotComponents526(_streamJson, _controllerContext, _contextInitializer.Create(false),
                            new LucyCruiseConfiguration()),
                            SlotParams.MultiEngine, _versions7)
                    )
                },
                {
                    527, new Lazy<SlotData>(() =>
                        new SlotEngine(_streamJson, "527", _versions7, SlotParams.MultiEngine)
                            .Execute(_controllerContext, _contextInitializer.Create(false),
                                MaasDataBuilderRegistry.ZeusCashDataBuilder,
                                new MaasZeusCashMatrixProvider().Matrix)
                    )
                },
                {
                    528, new Lazy<SlotData>(() =>
                        new SlotData(new SlotComponents528(_streamJson, _controllerContext, _contextInitializer.Create(false),
                            new PussInShoesConfiguration()),
                            SlotParams.MultiEngine, _versions7)
                    )
                },
                {
                    530, new Lazy<SlotData>(() =>
                        new SlotEngine(_streamJson, "530", _versions7, SlotParams.MultiEngine)
                            .Execute(_controllerContext, _contextInitializer.Create(false),
                                MaasDataBuilderRegistry.MaasSilverLionCGSuperStacksDataBuilder,
                                MaasSilverLionCGFeatureMatrixProvider.Matrix)
                    )
                },
                {
                    531, new Lazy<SlotData>(() =>
                        new SlotData(new SlotComponents531(_streamJson, _controllerContext, _contextInitializer.Create(false),
                            new SuperBucksConfiguration()),
                                SlotParams.MultiEngine, _versions7)
                    )
                }
            };
    }
}
