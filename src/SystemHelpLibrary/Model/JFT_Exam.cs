namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// 试卷
    /// </summary>
    public class JFT_Exam
    {
        public string Number { get; set; }

        /// <summary>
        /// 考试时长（分钟）
        /// </summary>
        public int Time { get; set; }
    }
}
