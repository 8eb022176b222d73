/*
 * An abstract popup base that holds the services lotto bonus screens share and the geometry of the
 * ball sphere. Subclasses supply the sphere node, the animating balls and the coin container. From
 * the sphere node the base derives the sphere's radius and world centre. It also creates balls
 * through the UI factory and raises the shuffle and collect events for listeners. Disposing
 * unregisters the screen from the navigation stack before base disposal.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Content;
using SF.Common.Navigation;
using BRITEVEX.LottoBonus.Settings;
using BRITEVEX.Scene.V3.Custom.ArtEngine;
using SF.Common.UI;
using SF.Common.View;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Common;
using Monosyne.Scene.V3.Effects;
using Monosyne.Scene.V3.Effects.Tweeners;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Animation;
using BRITEVEX.CommonHelpers;
using BRITEVEX.CommonViews.BalanceAnimation;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Scene.V3.Entities;
using BRITEVEX.TextValueFormatter.Components;

namespace BRITEVEX.LottoBonus.View
{
    public abstract class LottoBonusScreenBase : PopupV3<Monosyne.Unit>
    {
        public BalanceIndicationAnimator BalanceIndicationAnimator;
        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscribers does not
        /// throw.
        /// </summary>
        public event Action ShuffleButtonClicked = () => { };
        public event Action WinResultViewCollectButtonClicked = () => { };
        protected const string BallTextAnimationKey = "TextAnimation";
        protected readonly INavigationStack NavigationStack;
        protected readonly IUIFactory UIFactory;
        protected readonly TouchHook.Factory TouchHookFactory;
        public ControlNode FinishBallAnim { get; protected set; }
        protected readonly LottoBonusSettings LottoBonusSettings;
        /// <summary>
        /// Subclasses assign this delegate; the base class never invokes it.
        /// </summary>
        protected ShowMoneyAnimation ShowMoneyAnim;

        protected delegate void ShowMoneyAnimation();

        protected LottoBonusScreenBase(ContainerNode rootSceneObject, INavigationStack navigationStack, IUIFactory uiFactory, IHierarchicContentManager contentManager, TouchHook.Factory touchHookFactory, LottoBonusSettings lottoBonusSettings)
            :base(rootSceneObject, contentManager)
        {
            NavigationStack = navigationStack;
            UIFactory = uiFactory;
            TouchHookFactory = touchHookFactory;
            LottoBonusSettings = lottoBonusSettings;
        }

        public abstract List<ControlNode> AnimatingBalls { get; protected set; }
        public abstract ContainerNode CoinsAnimationContainerNode { get; }
        protected abstract AbstractNode SphereWidthSceneObject { get; }

        /// <summary>
        /// Multiplies the X scale of the sphere node and of each ancestor up to the root. For
        /// example, a node at 0.5 under a parent at 2 gives 1. Y scale is ignored.
        /// </summary>
        public float Scale
        {
            get
            {
                float scale = 1f;

                AbstractNode sceneObject = SphereWidthSceneObject;
                while (sceneObject != null)
                {
                    scale *= sceneObject.TransformModel.Scale.X;
                    sceneObject = sceneObject.Parent;
                }

                return scale;
            }
        }

        /// <summary>
        /// Half the bounding width times the cumulative scale. For example, a width of 200 at scale
        /// 0.5 gives a radius of 50.
        /// </summary>
        public float SphereR { get { return 0.5f * Scale * SphereWidthSceneObject.BoundingRect.Width; } }

        /// <summary>
        /// The sphere node's world X plus the radius. For example, a position of 100 with radius 50
        /// gives 150. Y below uses the world position unchanged.
        /// </summary>
        public float WorldSphereX { get { return SphereWidthSceneObject.TransformModel.WorldTransform.Position.X + SphereR; } }

        public float WorldSphereY { get { return SphereWidthSceneObject.TransformModel.WorldTransform.Position.Y; } }

        /// <summary>
        /// Returns a new configuration on each call, so a subclass can change its copy without
        /// affecting other screens.
        /// </summary>
        protected BalanceIndicationConfiguration GetBalanceIndicationConfigurationBase()
        {
            return new BalanceIndicationConfiguration
            {
                FadeOutDuration = 3180,
                StartBalanceUpdateTime = 1200,
                AnimCommonDuration = 3280,
                BalanceAnimDuration = 1980
            };
        }

        /// <summary>
        /// Each call creates and initializes a new ball, and the token can cancel the creation.
        /// </summary>
        protected Task<LottoBonusBall> GetLottoBall(CancellationToken token)
        {
            return UIFactory.CreateAndInitializeAsync<LottoBonusBall>(token);
        }

        /// <summary>
        /// Finds the container by id under the root and appends the ball. The default id is the
        /// shared text animation key.
        /// </summary>
        protected void AddToAnimatingBall(ContainerNode rootContainer, AbstractNode ball, string containerName = BallTextAnimationKey)
        {
            rootContainer.FindById<ContainerNode>(containerName).AddChild(ball);
        }

        /// <summary>
        /// The button is disabled before the event is raised, so further clicks on it do not raise
        /// the event again.
        /// </summary>
        protected void RaiseWinResultViewCollectButtonClicked(ButtonNode button)
        {
            button.Disabled = true;
            WinResultViewCollectButtonClicked?.Invoke();
        }

        protected void RaiseShuffleButtonClicked()
        {
            ShuffleButtonClicked();
        }

        protected override void Dispose(bool disposing)
        {
            // The screen leaves the navigation stack before the base popup disposes its nodes.
            NavigationStack.Unregister(this);
            base.Dispose(disposing);
        }
    }
}
