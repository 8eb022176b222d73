/*
 * Shows the gems balance widget loaded from the scene resource and raises BalanceClick when the
 * widget is released after a touch. SetBalance skips values the label already shows. Otherwise it
 * posts "show" to the widget's state machine and then either writes the text at once (Undefined
 * updates) or plays "flyingGems" and animates the number. Balances are truncated to whole numbers
 * before formatting.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.SecondCurrency.Interface;

namespace BRITEVEX.SecondCurrency.View
{
	[SceneResource("Gems/Indication/sceneGemsIndication.object", ScreenConstructor.New)]
	public class SecondCurrencyBalanceView : UIControlV3, ISecondCurrencyBalanceView
	{
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SecondCurrencyBalanceView");

		/// <summary>
		/// Passed to GetAnimateLongValueAction to scale how long the count-up animation runs.
		/// </summary>
		private const int ProgressDurationMultiplier = 2000;

		#region Widgets

		public WidgetNode _gemsIndication;
		public ContainerNode _gemsObject;
		public BitmapTextNode _txtGemsBalance;

		#endregion

		public event Action BalanceClick = delegate {};

		public SecondCurrencyBalanceView( ContainerNode rootNode, IHierarchicContentManager contentManager ) : base(rootNode, contentManager)
		{
			// Uses _gemsIndication, which InitializeComponents looks up from the scene.
			_gemsIndication.TouchEvent += delegate( WidgetNode w, AbstractTouchEvent e ) {
				// Only UpEvent touches raise BalanceClick; other touch phases are filtered out.
				e.FilterEvent<UpEvent>( BalanceClick );
			};
		}

		public async Task SetBalance( double updatedBalance, BalanceUpdateType type )
		{
			// Compares against the same truncated and comma-formatted text that is written, so
			// 12.9 and 12.0 both count as 12 and are skipped when 12 is shown.
			if( _txtGemsBalance.TextLineRenderer.Text == ((long)updatedBalance).ToCommaSeparatedString() )
			{
				return;
			}

			GemsIndication_Show();

			if( type == BalanceUpdateType.Undefined )
			{
				SetTextWithoutAnimation(updatedBalance);
			}
			else
			{
				await SetTextWithAnimation(updatedBalance);
			}
		}

		private async Task SetTextWithAnimation(double updatedBalance)
		{
            Log.Info($"{nameof(SetTextWithAnimation)} updatedBalance = {updatedBalance}");

			GemsIndication_FlyingGems();
			AbstractAction animateAction =
				_txtGemsBalance.GetAnimateLongValueAction((long)updatedBalance, ProgressDurationMultiplier);
			await _txtGemsBalance.StartActionAsync(animateAction);
		}

		private void SetTextWithoutAnimation(double updatedBalance)
		{
            Log.Info($"{nameof(SetTextWithoutAnimation)} updatedBalance = {updatedBalance}");
			_txtGemsBalance.TextLineRenderer.Text = ((long)updatedBalance).ToCommaSeparatedString();
		}

		public void SetUnknownBalance()
		{
			// Clears the label, so the next SetBalance always finds a different text and redraws.
			_txtGemsBalance.TextLineRenderer.Text = string.Empty;
		}

		public void HideIndication()
		{
			GemsIndication_Hide();
		}

		public void GemsIndication_Hide()
		{
			// The state names "hide", "show" and "flyingGems" must match the states defined in the
			// scene's widget.
			_gemsIndication.PostStateMachineEvent("hide");
		}

		public void GemsIndication_Show()
		{
			_gemsIndication.PostStateMachineEvent("show");
		}

		public void GemsIndication_FlyingGems()
		{
			_gemsIndication.PostStateMachineEvent("flyingGems");
		}

		protected override void InitializeComponents()
		{
			// Lookups are nested: the label is searched inside gemsObject, which is searched
			// inside gemsIndication; the widget fields are assigned before the base
			// InitializeComponents runs.
			_gemsIndication = _sceneObject.FindById<WidgetNode>( "gemsIndication" );
			_gemsObject = _gemsIndication.FindById<ContainerNode>( "gemsObject" );
			_txtGemsBalance = _gemsObject.FindById<BitmapTextNode>( "txtGemsBalance" );
			base.InitializeComponents();
		}
	}
}
