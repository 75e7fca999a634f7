/*
 * Checks for, deletes and inserts exam log rows through SQLiteHelper. Exists and delete both match
 * on the Name column. Arguments bind by position to @p0, @p1 and so on.
 */
using SystemHelpLibrary.DAL;

namespace SystemHelpLibrary.BLL
{
    public class JFT_ExamLog
    {
        public bool CheckExistByExamName(string name)
        {
            return SQLiteHelper.Exists("select 1 from jft_examlog where Name=@p0", name);
        }

        public void DeleteByExamName(string name)
        {
            SQLiteHelper.Execute("delete from jft_examlog where Name=@p0", name);
        }

        public void Insert(Model.JFT_ExamLog model)
        {
            // Argument order must match the column list, because @p0 to @p8 bind by position.
            // IsSubmit is stored as 1 or 0.
            SQLiteHelper.Execute("insert into jft_examlog (ExamNumber, Name, ResIds, Answers, Score, AddTime, IsSubmit, ElapsedTime, TotalGoal) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                model.ExamNumber, model.Name, model.ResIds, model.Answers, model.Score, model.AddTime, model.IsSubmit ? 1 : 0, model.ElapsedTime, model.TotalGoal);
        }
    }
}
