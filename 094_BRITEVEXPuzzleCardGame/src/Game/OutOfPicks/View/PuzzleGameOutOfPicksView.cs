using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;


namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View
{
	public partial class PuzzleGameOutOfPicksView
	{
		/// <summary>
		/// Fields are filled by InitializeComponents from the scene's node IDs; they stay null
		/// until it runs.
		/// </summary>
		public ControlNode _wasPrice;
		public ButtonNode _btn_PickOneMore;
		public ControlNode _roundsConditionCon;
		public ControlNode _titleOutOfPicksPopup;
		public ContainerNode _placeBubbleContainer;
		public ButtonNode _btn_Collect;
		public ContainerNode _gemsIndicatorObject;
		public BitmapTextNode _txt_wasPrice;
		public BitmapTextNode _activateBtnPrice;
		public BitmapTextNode _txt_NumberRoundsPicksLeft;
		public BitmapTextNode _btn_PickOneMorenameBtn;
		public BitmapTextNode _btn_CollectnameBtn;

		/// <summary>
		/// Post event "hideWas" on WasPrice.
		/// </summary>
		public void WasPrice_HideWas() => _wasPrice.PostStateMachineEvent("hideWas");
		
		/// <summary>
		/// Post event "showWas" on WasPrice.
		/// </summary>
		public void WasPrice_ShowWas() => _wasPrice.PostStateMachineEvent("showWas");
		
		/// <summary>
		/// Post event "noSoundHover" on _btn_PickOneMore.
		/// </summary>
		public void Btn_PickOneMore_NoSoundHover() => _btn_PickOneMore.PostStateMachineEvent("noSoundHover");
		
		/// <summary>
		/// Post event "clickSound" on _btn_PickOneMore.
		/// </summary>
		public void Btn_PickOneMore_ClickSound() => _btn_PickOneMore.PostStateMachineEvent("clickSound");
		
		/// <summary>
		/// Post event "yesSoundHover" on _btn_PickOneMore.
		/// </summary>
		public void Btn_PickOneMore_YesSoundHover() => _btn_PickOneMore.PostStateMachineEvent("yesSoundHover");
		
		/// <summary>
		/// Post event "up" on _btn_PickOneMore.
		/// </summary>
		public void Btn_PickOneMore_Up() => _btn_PickOneMore.PostStateMachineEvent("up");
		
		/// <summary>
		/// Post event "show" on _roundsConditionCon.
		/// </summary>
		public void RoundsConditionCon_Show() => _roundsConditionCon.PostStateMachineEvent("show");
		
		/// <summary>
		/// Post event "hide" on _roundsConditionCon.
		/// </summary>
		public void RoundsConditionCon_Hide() => _roundsConditionCon.PostStateMachineEvent("hide");
		
		/// <summary>
		/// Post event "PrizesGotEvenBetter" on _titleOutOfPicksPopup.
		/// </summary>
		public void TitleOutOfPicksPopup_PrizesGotEvenBetter() => _titleOutOfPicksPopup.PostStateMachineEvent("PrizesGotEvenBetter");
		
		/// <summary>
		/// Post event "YouAreOutOfPicks" on _titleOutOfPicksPopup.
		/// </summary>
		public void TitleOutOfPicksPopup_YouAreOutOfPicks() => _titleOutOfPicksPopup.PostStateMachineEvent("YouAreOutOfPicks");
		
		/// <summary>
		/// Post event "noSoundHover" on _btn_Collect.
		/// </summary>
		public void Btn_Collect_NoSoundHover() => _btn_Collect.PostStateMachineEvent("noSoundHover");
		
		/// <summary>
		/// Post event "clickSound" on _btn_Collect.
		/// </summary>
		public void Btn_Collect_ClickSound() => _btn_Collect.PostStateMachineEvent("clickSound");
		
		/// <summary>
		/// Post event "yesSoundHover" on _btn_Collect.
		/// </summary>
		public void Btn_Collect_YesSoundHover() => _btn_Collect.PostStateMachineEvent("yesSoundHover");
		
		/// <summary>
		/// Post event "up" on _btn_Collect.
		/// </summary>
		public void Btn_Collect_Up() => _btn_Collect.PostStateMachineEvent("up");
		
		/// <summary>
		/// Order matters: the parent nodes must be found before the text nodes nested under them
		/// are searched.
		/// </summary>
		protected override void InitializeComponents()
		{ 
			_wasPrice = _sceneObject.FindById<ControlNode>("wasPrice");
			_btn_PickOneMore = _sceneObject.FindById<ButtonNode>("btn_PickOneMore");
			_roundsConditionCon = _sceneObject.FindById<ControlNode>("roundsConditionCon");
			_titleOutOfPicksPopup = _sceneObject.FindById<ControlNode>("titleOutOfPicksPopup");
			_placeBubbleContainer = _sceneObject.FindById<ContainerNode>("placeBubbleContainer");
			_btn_Collect = _sceneObject.FindById<ButtonNode>("btn_Collect");
			_gemsIndicatorObject = _sceneObject.FindById<ContainerNode>("gemsIndicatorObject");
			// Each text node is searched under its own parent node, not the whole scene.
			_txt_wasPrice = _wasPrice.FindById<BitmapTextNode>("txt_wasPrice");
			_activateBtnPrice = _btn_PickOneMore.FindById<BitmapTextNode>("activateBtnPrice");
			_txt_NumberRoundsPicksLeft = _roundsConditionCon.FindById<BitmapTextNode>("txt_NumberRoundsPicksLeft");
			// Both buttons hold a child named "nameBtn", so the search is scoped to each button to
			// tell them apart.
			_btn_PickOneMorenameBtn = _btn_PickOneMore.FindById<BitmapTextNode>("nameBtn");
			_btn_CollectnameBtn = _btn_Collect.FindById<BitmapTextNode>("nameBtn");
			
			// The base call comes last, after every node field has been assigned.
			base.InitializeComponents();
		}
	}
}
