/*
 * Plain Id and Name pair for one jft_problemtype row.
 */
namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// 题目类型
    /// </summary>
    public class JFT_ProblemType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
