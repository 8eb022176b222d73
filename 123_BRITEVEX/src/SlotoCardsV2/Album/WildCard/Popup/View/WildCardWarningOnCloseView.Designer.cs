using SF.Common.UI.Popups.Chests.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using ContentSystem;
using ContentSystem.Resources.Scenes;
using FarApi.Clans.Contract;
using FarApi.Common.Contract;
using FarApi.SlotoCards_Ver2.Contracts;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View
{
	public partial class WildCardWarningOnCloseView
	{
		public BitmapTextNode _timerTxt;
		public BitmapTextNode _wildCardLine14Txt;
		public ButtonNode _stayBtn;
		public ButtonNode _closeBtn;
		public BitmapTextNode _wildCardLine12Txt;
		public BitmapTextNode _wildCardLine13Txt;

		public void StayBtn_NoSoundHover()
		{
			_stayBtn.PostStateMachineEvent("noSoundHover");
		}
		public void StayBtn_YesSoundHover()
		{
			_stayBtn.PostStateMachineEvent("yesSoundHover");
		}
		public void StayBtn_Up()
		{
			_stayBtn.PostStateMachineEvent("up");
		}

		public void CloseBtn_NoSoundHover()
		{
			_closeBtn.PostStateMachineEvent("noSoundHover");
		}
		public void CloseBtn_YesSoundHover()
		{
			_closeBtn.PostStateMachineEvent("yesSoundHover");
		}
		public void CloseBtn_Up()
		{
			_closeBtn.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents()
		{
			_timerTxt = _sceneObject.FindById<BitmapTextNode>("timerTxt");
			_wildCardLine14Txt = _sceneObject.FindById<BitmapTextNode>("wildCardLine14Txt");
			_stayBtn = _sceneObject.FindById<ButtonNode>("stayBtn");
			_closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
			_wildCardLine12Txt = _stayBtn.FindById<BitmapTextNode>("wildCardLine12Txt");
			_wildCardLine13Txt = _closeBtn.FindById<BitmapTextNode>("wildCardLine13Txt");

			base.InitializeComponents();
		}
	}
}
