/*
 * Holds one exam log entry as plain properties; ResIds and Answers are each a single string, Score
 * is a float and TotalGoal an int.
 */
namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// 考试记录
    /// </summary>
    public class JFT_ExamLog
    {
        public string ExamNumber { get; set; }
        public string Name { get; set; }
        public string ResIds { get; set; }
        public string Answers { get; set; }
        public float Score { get; set; }
        public string AddTime { get; set; }
        public bool IsSubmit { get; set; }
        public string ElapsedTime { get; set; }
        public int TotalGoal { get; set; }
    }
}
