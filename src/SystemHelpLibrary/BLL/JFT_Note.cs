/*
 * Keeps at most one free-text note per question in jft_note, keyed by the ResId parsed from a
 * string.
 */
using SystemHelpLibrary.DAL;

namespace SystemHelpLibrary.BLL
{
    /// <summary>
    /// 题目笔记
    /// </summary>
    public class JFT_Note
    {
        /// <summary>
        /// 取该题的笔记，没有时返回空字符串
        /// </summary>
        public string GetContent(string resId)
        {
            System.Data.DataTable dt = SQLiteHelper.Query("select Content from jft_note where ResId=@p0", int.Parse(resId));
            return dt.Rows.Count == 0 ? "" : dt.Rows[0]["Content"].ToString();
        }

        public void Save(string resId, string content)
        {
            // Deleting before inserting makes Save replace the note rather than add a second one;
            // the two statements run on separate connections with no transaction between them.
            SQLiteHelper.Execute("delete from jft_note where ResId=@p0", int.Parse(resId));
            SQLiteHelper.Execute("insert into jft_note (ResId, Content) values (@p0, @p1)", int.Parse(resId), content);
        }
    }
}
