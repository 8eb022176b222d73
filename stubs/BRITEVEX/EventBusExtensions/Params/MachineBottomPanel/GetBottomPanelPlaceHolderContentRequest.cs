// Stand-in for the event-bus extensions' bottom panel request (BRITEVEX.EventBusExtensions.Params.MachineBottomPanel): a
// machine's bottom panel asks for content for its placeholder ("BRITEVEX.Machines:BottomPanel"/
// "GetBottomPanelPlaceHolderContent"), and the feature that answers hands its view to the panel's handler.
using System;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.EventBusExtensions.Params.MachineBottomPanel
{
    public class GetBottomPanelPlaceHolderContentRequest
    {
        public GetBottomPanelPlaceHolderContentRequest() { }

        public GetBottomPanelPlaceHolderContentRequest(Action<UIControlV3> handleBottomPanelPlaceHolderContent)
        {
            ResponseHandler = content => handleBottomPanelPlaceHolderContent((UIControlV3)content);
        }

        /// <summary>Gives the panel the content's view (a control).</summary>
        public Action<ContainerNode> ResponseHandler { get; }
    }
}
