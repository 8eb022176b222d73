/*
 * Returns a new list pairing three GameCanvasInfo ids (TopPanel, AutHost, SlotHost) with
 * controller view path strings, one entry each.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3.Core;
using SF.Common.View.CanvasFactory;

namespace BRITEVEX.Machines.Load 
{
	public static class MachineCanvasInitializationInfoProvider 
	{
		public static IEnumerable<CanvasInitializationInfo> GetInfo()
		{
			return new List<CanvasInitializationInfo>
			{
				new CanvasInitializationInfo((int)GameCanvasInfo.TopPanel, ("SlotRootController.TopPanelView")),
				new CanvasInitializationInfo((int)GameCanvasInfo.AutHost, ("MachineGameController.GameView")),
				new CanvasInitializationInfo((int)GameCanvasInfo.SlotHost, ("MachineGameController.TopPanelView")), 
			};
		}
	}
}
