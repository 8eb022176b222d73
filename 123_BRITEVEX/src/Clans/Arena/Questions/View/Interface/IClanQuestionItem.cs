/*
 * Contract the item presenter uses to drive a question row: text setters, opening and closing of
 * the answer, row size, and a click event.
 */
using System;
using Monosyne;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Questions.View.Interface
{
    public interface IClanQuestionItem : IScrollItemResizableView
    {
        event Action Clicked;
        Size SizeOfItem { get; set; }
        int AnswerResponseHeight { get; }
        
        void OpenAnswer();
        
        void CloseAnswer();

        void SetQuestionText(string question);
        
        void SetAnswerText(string answer);
    }
}
