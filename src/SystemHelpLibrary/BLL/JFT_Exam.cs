/*
 * Finds one exam by its number through a parameterized query and maps the first row to a model. It
 * returns null when no row matches. Time must convert to an int.
 */
using System;
using System.Data;
using SystemHelpLibrary.DAL;

namespace SystemHelpLibrary.BLL
{
    public class JFT_Exam
    {
        /// <summary>
        /// 按试卷编号取试卷，没有时返回 null
        /// </summary>
        public Model.JFT_Exam GetModelByNumber(string number)
        {
            // @p0 binds to the first argument after the SQL text.
            DataTable dt = SQLiteHelper.Query("select Number, Time from jft_exam where Number=@p0", number);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return new Model.JFT_Exam()
            {
                Number = dt.Rows[0]["Number"].ToString(),
                Time = Convert.ToInt32(dt.Rows[0]["Time"])
            };
        }
    }
}
