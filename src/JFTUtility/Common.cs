using System.Collections.Generic;
using System.Windows.Forms;

namespace JFTUtility
{
    /// <summary>
    /// 考试过程中共享的全局数据
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 考生的回答
        /// </summary>
        public static List<TiMuInfo> UserAnswer;

        /// <summary>
        /// 标准答案
        /// </summary>
        public static List<TiMuInfo> TestAnswer;

        /// <summary>
        /// 剩余时间（秒）
        /// </summary>
        public static int TestTimeleft;

        /// <summary>
        /// 是否练习模式
        /// </summary>
        public static bool Practice;

        /// <summary>
        /// 当前课程
        /// </summary>
        public static CourseInfo CurrentCourse = new CourseInfo();

        /// <summary>
        /// 终端号，-1 表示没有终端
        /// </summary>
        public static int iTerminal = -1;

        /// <summary>
        /// 试卷编号
        /// </summary>
        public static string ExamNumber;

        /// <summary>
        /// 主窗体
        /// </summary>
        public static Form MainFrm;

        /// <summary>
        /// 题目类型
        /// </summary>
        public static List<SystemHelpLibrary.Model.JFT_ProblemType> ProblemTypeS;
    }
}
