/*
 * Item view that shows or hides terms and raises TermsClicked when the terms are clicked.
 */
using System;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;

namespace BRITEVEX.NewsFeed.Presenter.Contract.Item
{
    public interface INewsFeedTermsView : INewsFeedItemPresenterView, IPresenterView
    {
        void ShowTerms();
        void HideTerms();
        event Action TermsClicked;
    }
}
