/*
 * Builds the reel anticipation activator for a slot scene. OnInitialize registers a builder for
 * the anticipators scene resource before the base initialization runs. CreateAnticipatorActivator
 * then looks up, in that resource, a border node for every anticipation icon and reel and a
 * background node for every icon. Borders and backgrounds each get their own render object, which
 * is attached to the matching container of the root scene only if that container exists. The
 * activators built this way are also stored in AnticipatorsActivator and AnticipatorsBgActivator,
 * and are wrapped in one composite activator.
 */
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components.ReferenceAnticipators
{
    public class PerReelAnticipatorActivatorComponent : ReferenceAnticipatorsActivatorComponent
    {
        /// <summary>
        /// Border ids combine the icon and the reel index; for example, icon 3 on reel 0 gives
        /// "anticipator_3_0".
        /// </summary>
        private const string AnticipatorTemplate = "anticipator_{0}_{1}";

        private ReferenceAnticipatorsRenderObject _anticipatorsRender;
        private ReferenceAnticipatorsRenderObject _anticipatorsBgRender;

        protected override void OnInitialize()
        {
            Resources.Build("slot/anticipators/scene.object",
                () => ResourceUtils.CreateAndInitializeExt((SceneFactory)SceneFactory, "slot/anticipators/scene.object"));
            base.OnInitialize();
        }

        protected override IReelAnimationActivator CreateAnticipatorActivator(AbstractNode rootScene)
        {
            var anticipators = new List<Tuple<int, int, ControlNode>>();
            var anticipatorBgs = new Dictionary<int, ControlNode>();

            var convention = new AnimationNameConvention();

            var anticipatorsRoot = Resources.Get("slot/anticipators/scene.object");
            var anticipatorsContainer = rootScene.BfSearch<ContainerNode>("anticipators");
            var anticipatorsBgContainer = rootScene.BfSearch<ContainerNode>("anticipators_bg");

            // The root scene must contain a slot_start node, because its position is read without
            // a null check; this position is the offset for both activators.
            var offset = rootScene.BfSearch("slot_start").TransformModel.Position;

			_anticipatorsRender = new ReferenceAnticipatorsRenderObject(rootScene.Game);
			_anticipatorsBgRender = new ReferenceAnticipatorsRenderObject(rootScene.Game);

            foreach (var icon in GameEnvironment.GameConfig.AnticipationConfig.AnticipationIcons)
            {
                // The background is looked up once per icon with the inherited
                // AnticipatorBgTemplate, so all reels of an icon share it.
                var bg = anticipatorsRoot.BfSearch<ControlNode>(string.Format(AnticipatorBgTemplate, icon));

                for (int reel = 0; reel < GameEnvironment.ReelConfig.ReelCount; reel++)
                {
                    var border = anticipatorsRoot.BfSearch<ControlNode>(string.Format(AnticipatorTemplate, icon, reel));

                    // Icon and reel pairs without a border node are skipped, so the list can hold
                    // fewer than icons times reels entries.
                    if (border != null)
                    {
                        anticipators.Add(new Tuple<int, int, ControlNode>(icon, reel, border));
                    }
                }

                if (bg != null)
                {
                    // Dictionary.Add throws ArgumentException if an icon appears twice in
                    // AnticipationIcons and has a background.
                    anticipatorBgs.Add(icon, bg);
                }
            }

            var allActivators = new List<IReelAnimationActivator>();

            // Without this container, no border activator is built and AnticipatorsActivator keeps
            // its previous value.
            if (anticipatorsContainer != null)
            {
                anticipatorsContainer.AddChild(_anticipatorsRender);
                AnticipatorsActivator = GetReferenceAnticipatorsActivator(anticipators, convention, offset, _anticipatorsRender);
                allActivators.Add(AnticipatorsActivator);
            }

            if (anticipatorsBgContainer != null)
            {
                anticipatorsBgContainer.AddChild(_anticipatorsBgRender);
                AnticipatorsBgActivator = new ReferenceAnticipatorsActivator(anticipatorBgs, convention, _anticipatorsBgRender, offset);
                allActivators.Add(AnticipatorsBgActivator);
            }

            // The composite can hold zero, one or two activators, depending on which containers
            // the scene has.
            return new CompositeReelAnimationActivator(allActivators.ToArray());
        }

	    /// <summary>
	    /// A virtual hook that lets subclasses supply a different border activator built from the
	    /// same inputs.
	    /// </summary>
	    protected virtual IReelAnimationActivator GetReferenceAnticipatorsActivator(List<Tuple<int, int, ControlNode>> anticipators, 
			AnimationNameConvention nameConvention, Monosyne.Vector2D offset, ReferenceAnticipatorsRenderObject anticipatorsRender)
	    {
		    return new PerReelReferenceAnticipatorsActivator(anticipators, nameConvention, anticipatorsRender, offset, GetReelsHeightOffset());
	    }

		protected virtual List<float> GetReelsHeightOffset()
		{
			// By default this is a list of five zeros, whatever ReelConfig.ReelCount is.
			return new List<float>(new float[5]);
		}
	}
}
