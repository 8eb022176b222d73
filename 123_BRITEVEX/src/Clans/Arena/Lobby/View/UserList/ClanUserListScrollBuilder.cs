/*
 * Builds the TableNode scroll for the clan user list and wraps it in a
 * ClanUserListScrollPresenter. Each row model type is bound to its view type, with a factory per
 * view that creates it through IUIFactory. The button factory forwards clicks to the caller's
 * callback, and the mascot factory stamps the given container id. GetMascotScrollItemSize measures
 * a temporary mascot container so callers can size the list before it has any data.
 */
using System;
using Monosyne;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.Clans.Arena.Builders;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;
using BRITEVEX.Clans.Arena.Model;

namespace BRITEVEX.Clans.Arena.Lobby.View.UserList
{
	public class ClanUserListScrollBuilder
	{
		private readonly ClanScrollBuilder<ClanUserViewModel,ClanUserInfoView> _clanScrollBuilder;
		private readonly IUIFactory _uiFactory;

		public ClanUserListScrollBuilder(ClanScrollBuilder<ClanUserViewModel,ClanUserInfoView> clanScrollBuilder, IUIFactory uiFactory)
		{
			_clanScrollBuilder = clanScrollBuilder;
			_uiFactory = uiFactory;
		}

		public ClanUserListScrollPresenter Build(Size scrollSize, string mascotContainerId, Action actionButtonClicked)
		{
			return new ClanUserListScrollPresenter(_clanScrollBuilder.BuildScroll(scrollSize, CreateDataViewBinding(mascotContainerId, actionButtonClicked)));
		}

		private DataViewBindingEx CreateDataViewBinding(string mascotContainerId, Action actionButtonClicked)
		{
			var viewBinding = new DataViewBindingEx();

			viewBinding.Bind<ClanUserViewModel, ClanUserInfoView>();
			viewBinding.Bind<ClanUserListHeaderModel, ClanUserListHeader>();
			viewBinding.Bind<ClanUserListButtonModel, ClanUserListButton>();
			viewBinding.Bind<ClanUserListEndBackgroundModel, ClanUserListEndBackground>();
			viewBinding.Bind<ClanMascotScrollModel, ClanMascotContainer>();

			viewBinding.RegisterViewFactory(() => _uiFactory.CreateAndInitialize<ClanUserListHeader>());
			viewBinding.RegisterViewFactory(() => _uiFactory.CreateAndInitialize<ClanUserInfoView>());
			viewBinding.RegisterViewFactory(() =>
			{
				var buttonView = _uiFactory.CreateAndInitialize<ClanUserListButton>();

				// Every button view the table creates forwards to the same callback.
				buttonView.ActionButtonClicked += () => actionButtonClicked();

				return buttonView;
			});
			viewBinding.RegisterViewFactory(()=>_uiFactory.CreateAndInitialize<ClanUserListEndBackground>());
			viewBinding.RegisterViewFactory(()=>
			{
				var view = _uiFactory.CreateAndInitialize<ClanMascotContainer>();
				// Every mascot container created gets the same holder id.
				view.SetHolderId(mascotContainerId);
				return view;
			});
			return viewBinding;
		}

		public Size GetMascotScrollItemSize()
		{
			// The temporary view is disposed by using. Its size is copied into a new Size before
			// disposal.
			using (var item = _uiFactory.CreateAndInitialize<ClanMascotContainer>())
				return new Size(item.ItemSize.Width, item.ItemSize.Height);
		}
	}
}
