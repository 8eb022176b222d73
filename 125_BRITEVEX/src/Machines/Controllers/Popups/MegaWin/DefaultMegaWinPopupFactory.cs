/*
 * Default popup factory for the mega win controller. It creates the big win and mega win popups
 * through the UI factory, and the dust variant returns the plain big win popup.
 */
using SF.Common.View;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.UI.Popups.MegaWin;

namespace BRITEVEX.Machines.Controllers.Popups.MegaWin
{
	public class DefaultMegaWinPopupFactory : IMegaWinPopupFactory
	{
		private readonly IUIFactory _uiFactory;

		public DefaultMegaWinPopupFactory(IUIFactory uiFactory)
		{
			_uiFactory = uiFactory;
		}

		public MegaWinPopupBase CreateBigWinPopup()
		{
			return _uiFactory.CreateAndInitialize<BigWinPopup>();
		}

		public MegaWinPopupBase CreateBigWinWithDustPopup()
		{
			return CreateBigWinPopup();
		}

		public MegaWinPopupBase CreateMegaWinPopup()
		{
			return _uiFactory.CreateAndInitialize<MegaWinPopup>();
		}
	}
}
