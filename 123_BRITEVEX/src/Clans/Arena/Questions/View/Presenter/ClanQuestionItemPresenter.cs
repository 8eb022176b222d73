/*
 * Presents one question row. It binds a ClanQuestionModel into the view and maps the model's
 * AnswerVisible flag to an open or closed state and a row height. A tap flips the flag and passes
 * the model up, where the list presenter closes the other rows and calls RefreshAnswerState on
 * every row.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.MVC;
using SF.Common;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using BRITEVEX.Clans.Arena.Questions.Model;
using BRITEVEX.Clans.Arena.Questions.View.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Questions.View.Presenter
{
    public class ClanQuestionItemPresenter : PresenterBase<IClanQuestionItem>, IDataView<ClanQuestionModel>, IScrollItem
    {
        public event Action<ClanQuestionModel> Clicked = Stubs.Empty;

        private readonly int _defaultItemHeight;
        
        private ClanQuestionModel _model = ClanQuestionModel.Empty;
        
        public ClanQuestionItemPresenter(PresenterParameters parameters) : base(parameters)
        {
            // Read before any expansion, so it holds the collapsed height from the scene, which is
            // the base for expanded sizes.
            _defaultItemHeight = ItemSize.Height;
            View.Clicked += ViewClicked;
        }

        private void ViewClicked()
        {
            _model.AnswerVisible = !_model.AnswerVisible;
            Clicked(_model);
        }

        /// <summary>
        /// The tag argument is ignored; open or closed state comes entirely from the incoming
        /// model's flag.
        /// </summary>
        public void SetData(ClanQuestionModel model, int tag)
        {
            _model = model;
            View.SetQuestionText(model.Question);
            View.SetAnswerText(model.Answer);
            RefreshAnswerState();
        }

        public void RefreshAnswerState()
        {
            if(_model.AnswerVisible)
            {
                View.OpenAnswer();
                View.SizeOfItem = new Size(ItemSize.Width, View.AnswerResponseHeight + _defaultItemHeight); 
            }
            else
            {
                View.CloseAnswer();
                View.SizeOfItem = new Size(ItemSize.Width, _defaultItemHeight);
            }
            View.OnSizeChanged(this, ItemSize);
        }

        public IReadOnlyList<GameComponent> Views => View.Views;
        public Size ItemSize => View.SizeOfItem;

        public void Dispose()
        {
            View.Clicked -= ViewClicked;
            View.Dispose();
        }
    }
}
