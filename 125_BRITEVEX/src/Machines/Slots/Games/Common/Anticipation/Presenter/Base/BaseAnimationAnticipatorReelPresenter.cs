/*
 * Resolves the scene node behind each reel anticipator and records it as a reference anticipator.
 * Init first lets the base copy the context, then fills the id list from the configs when none was
 * given, and then builds one entry per reel of each matching config's game field. That last step
 * needs both the configs and AnticipatorsIds to be ready. Node lookup uses GetSceneObjByReelIndex,
 * which defaults to trying the name patterns in order. Clear removes every built entry from the
 * render object's list.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Base
{
    public abstract class BaseAnimationAnticipatorReelPresenter : BaseAnticipatorReelPresenter
    {
        protected List<ReferenceAnticipator> ReferenceAnticipators;
        private readonly IReadOnlyList<string> _anticipaterPatterns;
        private int[] _anticipatorsIds;

        protected BaseAnimationAnticipatorReelPresenter(int[] anticipatorsIds, IReadOnlyList<string> anticipaterPatterns, bool isBackgroundHolderUsage) : base(isBackgroundHolderUsage)
        {
            _anticipatorsIds = anticipatorsIds;
            _anticipaterPatterns = anticipaterPatterns;
        }

        public override void Init(BaseAnticipatorInitContext context)
        {
            // A subclass may assign its own lookup before Init; only an unset lookup is replaced
            // by the pattern search.
            if (GetSceneObjByReelIndex == null)
            {
                GetSceneObjByReelIndex = GetDefaultSceneObjByReelIndex;
            }

            base.Init(context);
            InitAnticipationIds();
            ReferenceAnticipators = InitReferenceAnticipatorInfo(context);
        }

        /// <summary>
        /// Guards against use before base.Init, which is what sets the configs. The ids themselves
        /// may still be null after base.Init until InitAnticipationIds runs.
        /// </summary>
        protected int[] AnticipatorsIds =>
            AnticipationResourceConfigs != null
                ? _anticipatorsIds
                : throw new InvalidOperationException("Data did't initializate. Please use property after base.Init()");

        protected void Clear()
        {
            foreach (ReferenceAnticipator referenceAnticipator in ReferenceAnticipators)
            {
                AnticipatorsRenderObject.Anticipators.Remove(referenceAnticipator);
            }
        }

        private void InitAnticipationIds()
        {
            // A null id list from the constructor means every configured anticipator, in config
            // order, with duplicates kept.
            if (_anticipatorsIds == null)
            {
                _anticipatorsIds = new int[AnticipationResourceConfigs.Count];
                for (int i = 0; i < AnticipationResourceConfigs.Count; i++)
                {
                    _anticipatorsIds[i] = AnticipationResourceConfigs[i].AnticipatorId;
                }
            }
        }

        private List<ReferenceAnticipator> InitReferenceAnticipatorInfo(BaseAnticipatorInitContext context)
        {
            List<ReferenceAnticipator> referenceAnticipators = new List<ReferenceAnticipator>();
            foreach (var anticipatorConfig in AnticipationResourceConfigs)
            {
                // Example: configs with ids 1 and 2 on game field 0 with 5 reels, and ids {1},
                // give 5 entries for reels 0 to 4, all with id 1.
                if (!AnticipatorsIds.Contains(anticipatorConfig.AnticipatorId))
                    continue;
                int gameFieldIndex = anticipatorConfig.GameFieldId;
                // First throws when the geometry model has no entry for this game field.
                int reelsAmount = context.GameFieldGeometryModel.Where(m => m.GameFieldIndex == gameFieldIndex).Select(m => m.ReelsAmount).First();
                for (int i = 0; i < reelsAmount; i++)
                {
                    // The reel's world position at row 0 is converted into the render object's
                    // local space through the inverse of its transform.
                    Vector2D position = context.PositionOnReelsDto.GetPositionOnReelsEngineDto(gameFieldIndex).GetWorldPositionOnReels(i, 0);
                    AbstractNode reelObj = GetSceneObjByReelIndex(anticipatorConfig.AnticipatorId, gameFieldIndex, i, context.SceneObjectSource);
                    ReferenceAnticipator referenceAnticipator = new ReferenceAnticipator()
                    {
                        Anticipator = reelObj,
                        Position = AnticipatorsRenderObject.GetGameComponent().TransformModel.InvertTransformVector(ref position),
                        GameField = gameFieldIndex,
                        Reel = i,
                        AnticipatorId = anticipatorConfig.AnticipatorId
                    };
                    referenceAnticipators.Add(referenceAnticipator);
                }
            }

            return referenceAnticipators;
        }

        private AbstractNode GetDefaultSceneObjByReelIndex(int anticipatorId, int gameFieldIndex, int reelIndex, AbstractNode sceneObjectSource)
        {
            foreach (string pattern in _anticipaterPatterns)
            {
                // The pattern placeholders {0}, {1} and {2} receive the id, game field and reel.
                // With a pattern "anticipator_{0}_{1}_{2}" and the values 3, 0, 4, the id searched
                // is "anticipator_3_0_4". The first pattern that finds a node wins; if none does,
                // null is returned and stored as the entry's Anticipator.
                AbstractNode abstractNode = sceneObjectSource.FindById<AbstractNode>(string.Format(pattern, anticipatorId, gameFieldIndex, reelIndex));
                if (abstractNode != null)
                {
                    return abstractNode;
                }
            }
            return null;
        }
    }
}
