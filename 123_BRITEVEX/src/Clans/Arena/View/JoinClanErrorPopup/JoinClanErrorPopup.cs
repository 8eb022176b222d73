/*
 * Wraps the clan-join error popup scene. InitializeComponents resolves each named node from the
 * loaded scene hierarchy into the public fields, and the constructor then wires closing and plays
 * the show state. Callers set the message with WithErrorMessage. The close button and the back
 * button both close the popup with Unit.Nothing as its result. The read-only text properties
 * expose the visible text of the preset message nodes kept under the texts container.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using System.Collections.Generic;

namespace BRITEVEX.Clans.Arena.View.JoinClanErrorPopup
{
	[SceneResource(sceneHierarchyPath: "Clans/Popups/Errors/sceneClansErrorsPopup.object")]
	public class JoinClanErrorPopup : PopupV3<Unit>
	{
		public ControlNode _clansErrorsPopups;
		public RenderStatesNode _errosContainer;
		public MultilineBitmapTextNode _errorsTxt;
		public ContainerNode _texts;
		public ButtonNode _closeBtn;
		public MultilineBitmapTextNode _errorsTxt_This_Clan_no_longer_exists;
		public MultilineBitmapTextNode _errorsTxt_Oops_You_can_only_be_in_one_Clan_at_a_time;
		public MultilineBitmapTextNode _errorsTxt_Oops_You_need_to_have_a_higher_Status_to_join_this_Clan;
		public MultilineBitmapTextNode _errorsTxt_Sorry_This_Clan_is_full;
		public MultilineBitmapTextNode _errorsTxt_Something_went_wrong;
		public IReadOnlyCollection<BitmapTextNode> _closeBtnbtnTxt;

		/// <summary>
		/// Each getter reads the rendered text of its preset node, so InitializeComponents must
		/// have run first.
		/// </summary>
		public string ErrorsTxtThisClanNoLongerExistsText { get { return _errorsTxt_This_Clan_no_longer_exists.GetVisualText(); } }
		public string ErrorsTxtOopsYouCanOnlyBeInOneClanAtATimeText { get { return _errorsTxt_Oops_You_can_only_be_in_one_Clan_at_a_time.GetVisualText(); } }
		public string ErrorsTxtOopsYouNeedToHaveAHigherStatusToJoinThisClanText { get { return _errorsTxt_Oops_You_need_to_have_a_higher_Status_to_join_this_Clan.GetVisualText(); } }
		public string ErrorsTxtSorryThisClanIsFullText { get { return _errorsTxt_Sorry_This_Clan_is_full.GetVisualText(); } }
		public string ErrorsTxtSomethingWentWrongText { get { return _errorsTxt_Something_went_wrong.GetVisualText(); } }

		public JoinClanErrorPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			// Relies on InitializeComponents having assigned _closeBtn before this body runs.
			_closeBtn.Clicked += () => DoClose(Unit.Nothing);

			ClansErrorsPopups_Show();
		}

		protected override void OnBackButton()
		{
			DoClose(Unit.Nothing);
		}

		/// <summary>
		/// Replaces the text shown in the main errorsTxt node and returns the same popup, so the
		/// call can be chained after creation.
		/// </summary>
		public JoinClanErrorPopup WithErrorMessage(string errorMessage)
		{
			_errorsTxt.TextBlockRenderer.Text = errorMessage;
			return this;
		}

		/// <summary>
		/// Each helper posts one named event to its node's state machine; the constructor posts the
		/// show event itself.
		/// </summary>
		public void ClansErrorsPopups_Default() { _clansErrorsPopups.PostStateMachineEvent("default"); }
		public void ClansErrorsPopups_Show() { _clansErrorsPopups.PostStateMachineEvent("show"); }
		public void ClansErrorsPopups_Hide() { _clansErrorsPopups.PostStateMachineEvent("hide"); }
		public void CloseBtn_Up() { _closeBtn.PostStateMachineEvent("up"); }

		/// <summary>
		/// Lookups run parent first: each node is searched inside one found on an earlier line, so
		/// reordering these lines would search a parent that is still null.
		/// base.InitializeComponents runs only after every field is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_clansErrorsPopups = _sceneObject.FindById<ControlNode>("clansErrorsPopups");
			_errosContainer = _clansErrorsPopups.FindById<RenderStatesNode>("errosContainer");
			_errorsTxt = _errosContainer.FindById<MultilineBitmapTextNode>("errorsTxt");
			_texts = _errosContainer.FindById<ContainerNode>("texts");
			_closeBtn = _errosContainer.FindById<ButtonNode>("closeBtn");
			_errorsTxt_This_Clan_no_longer_exists = _texts.FindById<MultilineBitmapTextNode>("errorsTxt_This_Clan_no_longer_exists");
			_errorsTxt_Oops_You_can_only_be_in_one_Clan_at_a_time = _texts.FindById<MultilineBitmapTextNode>("errorsTxt_Oops_You_can_only_be_in_one_Clan_at_a_time");
			_errorsTxt_Oops_You_need_to_have_a_higher_Status_to_join_this_Clan = _texts.FindById<MultilineBitmapTextNode>("errorsTxt_Oops_You_need_to_have_a_higher_Status_to_join_this_Clan");
			_errorsTxt_Sorry_This_Clan_is_full = _texts.FindById<MultilineBitmapTextNode>("errorsTxt_Sorry_This_Clan_is_full");
			_errorsTxt_Something_went_wrong = _texts.FindById<MultilineBitmapTextNode>("errorsTxt_Something_went_wrong");
			// Collects every node with the id btnTxt under the close button, not just one.
			_closeBtnbtnTxt = _closeBtn.FindAllById<BitmapTextNode>("btnTxt");
			base.InitializeComponents();
		}
	}
}
