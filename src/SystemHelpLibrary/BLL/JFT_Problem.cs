/*
 * Returns jft_problem rows as DataTables, either for SQL text given by the caller and run with no
 * parameters, or for one ResID.
 */
using System.Data;
using SystemHelpLibrary.DAL;

namespace SystemHelpLibrary.BLL
{
    public class JFT_Problem
    {
        /// <summary>
        /// 按调用方给出的查询语句取题目
        /// </summary>
        public DataTable GetProblem(string sql)
        {
            return SQLiteHelper.Query(sql);
        }

        public DataTable GetProblemById(string resID)
        {
            // int.Parse throws on a non-numeric id.
            return SQLiteHelper.Query("select * from jft_problem where ResID=@p0", int.Parse(resID));
        }
    }
}
