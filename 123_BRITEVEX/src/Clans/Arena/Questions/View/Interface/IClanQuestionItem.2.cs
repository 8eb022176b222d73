using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.MVC;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Questions.View.Interface
{
    /// <summary>
    /// One expandable help question row inside a scrolling list.
    /// </summary>
    public interface IClanQuestionItem : IPresenterView
    {
        event Action Clicked;
        void SetQuestionText(string question);
        void SetAnswerText(string answer);
        void OpenAnswer();
        void CloseAnswer();
        
        /// <summary>
        /// The item's current size within the scroll list. OnSizeChanged uses the IScrollItem
        /// callback signature so the item can be wired straight to a scroll item.
        /// </summary>
        Size SizeOfItem { get; set; }
        void OnSizeChanged(IScrollItem item, Size size);
        /// <summary>
        /// Height of the answer area; a caller can use it to size the row when the answer opens.
        /// </summary>
        int AnswerResponseHeight { get; }

        IReadOnlyList<GameComponent> Views { get; }
    }
}
