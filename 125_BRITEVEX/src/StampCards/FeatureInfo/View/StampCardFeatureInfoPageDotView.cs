/*
 * One page indicator dot of the feature info popup. An UpEvent touch on its dotStates widget
 * raises Touched with the dot's PageIndex. On and Off post the "on" and "off" state machine events
 * to the same widget.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.StampCards.FeatureInfo.View
{
    [SceneResource("StampCardsIndication/Info/sceneDot.object")]
    public class StampCardFeatureInfoPageDotView : UIControlV3
    {
        /// <summary>
        /// Starts with an empty handler so Invoke needs no null check.
        /// </summary>
        public event Action<int> Touched = a => { };
        /// <summary>
        /// Set by the owning popup to the dot's index in its dot array; Touched reports this value.
        /// </summary>
        public int PageIndex;

        public WidgetNode _dotStates;

        /// <summary>
        /// _dotStates is assigned only in InitializeComponents, so that must run before this body
        /// subscribes to it.
        /// </summary>
        public StampCardFeatureInfoPageDotView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _dotStates.TouchEvent += (node, e) =>
            {
                e.FilterEvent<UpEvent>(() =>
                {
                    Touched.Invoke(PageIndex);
                });
            };
        }

        public void On()
        {
            DotStates_On();
        }

        public void Off()
        {
            DotStates_Off();
        }

        public void DotStates_Off()
        {
            _dotStates.PostStateMachineEvent("off");
        }

        public void DotStates_On()
        {
            _dotStates.PostStateMachineEvent("on");
        }

        protected override void InitializeComponents()
        {
            _dotStates = _sceneObject.FindById<WidgetNode>("dotStates");
            base.InitializeComponents();
        }
    }
}
