namespace JFTUtility
{
    /// <summary>
    /// 课程信息
    /// </summary>
    public class CourseInfo
    {
        /// <summary>
        /// 资源路径标识
        /// </summary>
        public string Sign;

        /// <summary>
        /// 资源是否解密
        /// </summary>
        public bool IsActive;
    }
}
