/*
 * Holds the setup shared by reel anticipator presenters. Init copies the configs, geometry and
 * holder node from the init context and picks which render object the entries are drawn into. The
 * background flag is fixed at construction and decides that choice. The per-reel, start and end
 * actions are left to subclasses.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Base
{
    public abstract class BaseAnticipatorReelPresenter : IAnticipatorPresenter
    {
        protected IReadOnlyList<AnticipationResourceConfig> AnticipationResourceConfigs;
        protected ReferenceAnticipatorsRenderObject AnticipatorsRenderObject;
        protected IReadOnlyList<GameFieldGeometryModel> GameFieldGeometryModel;
        /// <summary>
        /// Lookup from anticipator id, game field index, reel index and a source node to the
        /// anticipator's scene node. It stays null until a subclass assigns it.
        /// </summary>
        protected Func<int, int, int, AbstractNode, AbstractNode> GetSceneObjByReelIndex;
        protected AbstractNode FeatureHolder;
        protected bool IsBackgroundHolderUsage;

        public abstract AbstractIntervalAction EachReelAnim(int gameFieldIndex, int stoppedReelIndex, IFeatureBuilderViewInfo featureBuilderViewInfo,
           IActionFeatureContext actionFeatureContext, ReelEventTrigger reelEventTrigger,
            global::EventBus.IEventBusPublisher eventBusPublisher);

        public abstract AbstractIntervalAction StartAnim(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext);

        public abstract AbstractIntervalAction EndAnim(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext);

        /// <summary>
        /// Internal, so only types in the same assembly can derive from it.
        /// </summary>
        internal BaseAnticipatorReelPresenter(bool isBackgroundHolderUsage)
        {
            IsBackgroundHolderUsage = isBackgroundHolderUsage;
        }

        public virtual void Init(BaseAnticipatorInitContext context)
        {
            AnticipationResourceConfigs = context.AnticipationResourceConfigs;
            // True selects the background anticipator render object, and false selects the regular
            // one.
            AnticipatorsRenderObject = IsBackgroundHolderUsage ? context.ReferenceBackgroundAnticipatorsRenderObject : context.ReferenceAnticipatorsRenderObject;
            FeatureHolder = context.AnticipatorHolder;
            GameFieldGeometryModel = context.GameFieldGeometryModel;
        }
    }
}
