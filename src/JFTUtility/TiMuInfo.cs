namespace JFTUtility
{
    /// <summary>
    /// 一道题目的答案，每个空一个位置
    /// </summary>
    public class TiMuInfo
    {
        public string ResID;
        public int ProblemTypeId;
        public double Score;

        /// <summary>
        /// 每个空的答案
        /// </summary>
        public string[] Answers;

        /// <summary>
        /// 每个空是否已回答
        /// </summary>
        public bool[] isAnswered;

        /// <summary>
        /// 每个空的 A/B 标记，0 为 A
        /// </summary>
        public int[] pos;

        /// <summary>
        /// 每个空的标记图片
        /// </summary>
        public string[] AnswersImg;

        public TiMuInfo(int count)
        {
            Answers = new string[count];
            for (int i = 0; i < count; i++)
            {
                Answers[i] = "";
            }
            isAnswered = new bool[count];
            pos = new int[count];
            AnswersImg = new string[count];
        }
    }
}
