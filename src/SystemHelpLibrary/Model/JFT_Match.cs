/*
 * Plain data holder for one jft_match row, filled by BLL.JFT_Match.Select.
 */
namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// 试卷与题目的匹配
    /// </summary>
    public class JFT_Match
    {
        public string ExamNumber { get; set; }
        public int ProblemTypeId { get; set; }
        public string MatchExamNumber { get; set; }
    }
}
