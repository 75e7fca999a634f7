/*
 * Plain data holder for one jft_memory row, read and written by BLL.JFT_Memory.
 */
namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// 记忆单词
    /// </summary>
    public class JFT_Memory
    {
        public int ResId { get; set; }
        public string AddTime { get; set; }
        public int MemoryStep { get; set; }
    }
}
