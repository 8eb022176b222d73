/*
 * Builds and drives the popup's question list. The constructor measures a throwaway item view for
 * the default row size, then creates the table with a binding. The binding's factory makes one
 * item presenter per view, tracks it and subscribes to its clicks. SetQuestionText supplies the
 * models. A click closes every other answer, refreshes all tracked rows and invalidates the table
 * model.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Src.Utils;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Clans.Arena.Questions.Model;
using BRITEVEX.Clans.Arena.Questions.View.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Questions.View.Presenter
{
    public class ClanQuestionPresenter : PresenterBase<IClanQuestionPopup>
    {
        private readonly UIFactory _uiFactory;
        private readonly Monosyne.Game _game;
        private ClanQuestionTableNode _scroll;
        private readonly List<ClanQuestionItemPresenter> _questionsItems = new List<ClanQuestionItemPresenter>();

        private Size _defaultItemSize = Size.Empty;

        private ClanQuestionModel[] _questionModels = new ClanQuestionModel[0];

        public ClanQuestionPresenter(PresenterParameters parameters, UIFactory uiFactory, Monosyne.Game game) : base(parameters)
        {
            _uiFactory = uiFactory;
            _game = game;
            // Order matters: CreateAndAddScroll reads _defaultItemSize, which stays empty until it
            // is measured here.
            InitDefaultScrollItemSize();
            CreateAndAddScroll();
        }

        private void CreateAndAddScroll()
        {
            _scroll = new ClanQuestionTableNode(_game, View.ScrollContainerSize, CreateDataViewBinding());
            _scroll.Initialize();
            // The row height and the column width, first taken from the container, are replaced
            // with the measured item size.
            _scroll.DefaultRowHeight = _defaultItemSize.Height;
            _scroll.DefaultColumnWidth = _defaultItemSize.Width;
            View.AddScroll(_scroll);
        }

        private DataViewBindingEx CreateDataViewBinding()
        {
            var dataViewBinding = new DataViewResizableBindingEx();
            dataViewBinding.Bind<ClanQuestionModel, ClanQuestionItemPresenter>();
            dataViewBinding.RegisterViewFactory(ClanQuestionItemFactory);
            return dataViewBinding;
        }
        
        private ClanQuestionItemPresenter ClanQuestionItemFactory()
        {
            Guard.EnsureThread(Guard.ThreadType.Main);
            var view = _uiFactory.CreateAndInitialize<ClanQuestionItem>();
            var presenter = new ClanQuestionItemPresenter(new PresenterParameters { View = view});
            presenter.Clicked += QuestionItemClicked;
            // Tracked so that a click can refresh every row the table has created, not only the
            // tapped one.
            _questionsItems.Add(presenter);
            return presenter;
        }

        private void InitDefaultScrollItemSize()
        {
            using (var tempView = _uiFactory.CreateAndInitialize<ClanQuestionItem>())
            {
                _defaultItemSize = new Size(tempView.ItemSize.Width, tempView.ItemSize.Height);
            }
        }

        public void SetQuestionText(ClanQuestionModel[] questions)
        {
            _questionModels = questions;
            var model = new WrappedListModel<ClanQuestionModel>(questions, 1);
            _scroll.DataModel = model;
        }

        private void QuestionItemClicked(ClanQuestionModel currentModel)
        {
            Guard.EnsureThread(Guard.ThreadType.Main);
            // Models are compared by reference. With row 2 open, a tap on row 4 has already
            // toggled row 4 open, and here row 2 is set closed. Tapping row 4 again while it is
            // open leaves every row closed.
            _questionModels.Each(model =>
            {
                if (model != currentModel)
                {
                    model.AnswerVisible = false;
                }
            });

            _questionsItems.ToArray().Each(item =>
            {
                item.RefreshAnswerState();
            });
            
            _scroll.DataModel.Invalidate(0);
        }
    }
}
