/*
 * ClanQuestionDto and ClanQuestions mirror the downloaded question asset. ClanQuestionModel is the
 * per-row view model, and the presenters toggle its AnswerVisible flag to expand or collapse a
 * row.
 */
using Monosyne.MVC;

namespace BRITEVEX.Clans.Arena.Questions.Model
{
    public class ClanQuestionDto
    {
        public int orderId;
        public string question;
        public string answer;
        public ClanQuestionDto() { }
    }
    
    public class ClanQuestionModel
    {
        public int PositionId { get; }
        public string Question { get; }
        public string Answer { get; }

        public bool AnswerVisible { get; set; }

        public ClanQuestionModel(string question, string answer, int position)
        {
            Question = question;
            Answer = answer;
            PositionId = position;
        }

        /// <summary>
        /// Shared placeholder held by item presenters until SetData supplies a real model.
        /// </summary>
        public static ClanQuestionModel Empty = new ClanQuestionModel(string.Empty, string.Empty, 0);
    }
    
    public class ClanQuestions
    {
        public ClanQuestionDto[] items;
        public ClanQuestions() { }
    }
}
