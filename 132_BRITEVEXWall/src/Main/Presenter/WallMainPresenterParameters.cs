/*
 * Groups the inputs that a wall main presenter needs into one object; each property is set once in
 * the constructor and is only read after that.
 */
using System.Threading;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.TextProvider;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Main.UI.Contract;

namespace BRITEVEX.Wall.Main.Presenter
{
	public class WallMainPresenterParameters
	{
		public IWallTabStatus TabStatus { get; }
		public IWallMessageModel[] MessageModel { get; }
		public WallStartParameters WallParameters { get; }
		public IScrollSkuIconFactory SkuIconFactory { get; }
		public ISkuTextProvider SkuItemTextProvider { get; }
		public CancellationToken StopToken { get; }

		/// <summary>
		/// Each argument is stored as given, with no null checks, and the message array is kept by
		/// reference, so the caller and this object share that array.
		/// </summary>
		public WallMainPresenterParameters(IWallTabStatus tabStatus,
			IWallMessageModel[] messageModel,
			WallStartParameters wallParameters,
			IScrollSkuIconFactory skuIconFactory,
			ISkuTextProvider skuItemTextProvider,
			CancellationToken stopToken)
		{
			TabStatus = tabStatus;
			MessageModel = messageModel;
			WallParameters = wallParameters;
			StopToken = stopToken;
			SkuIconFactory = skuIconFactory;
			SkuItemTextProvider = skuItemTextProvider;
		}
	}
}
