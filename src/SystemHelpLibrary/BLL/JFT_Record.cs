/*
 * Stores per-question answer records in jft_record, keyed by the pair ResId and ExamId, so one
 * question can hold separate records for different papers. IfRight is an integer column and is
 * converted here: any nonzero value reads as true, and true is written as 1.
 */
using System;
using System.Data;
using SystemHelpLibrary.DAL;

namespace SystemHelpLibrary.BLL
{
    public class JFT_Record
    {
        public Model.JFT_Record GetModelByIdAndExamNumber(string resId, string examNumber)
        {
            // Both key parts are needed; when more than one row matches the pair, only the first
            // is used.
            DataTable dt = SQLiteHelper.Query("select * from jft_record where ResId=@p0 and ExamId=@p1", int.Parse(resId), examNumber);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow dr = dt.Rows[0];
            return new Model.JFT_Record()
            {
                ResId = Convert.ToInt32(dr["ResId"]),
                ExamId = dr["ExamId"].ToString(),
                AddTime = dr["AddTime"].ToString(),
                Totals = Convert.ToInt32(dr["Totals"]),
                IfRight = Convert.ToInt32(dr["IfRight"]) != 0,
                Wrongs = Convert.ToInt32(dr["Wrongs"])
            };
        }

        public bool ExistsByResidAndExamId(string resId, string examId)
        {
            // Uses the same key as GetModelByIdAndExamNumber, which lets a caller choose between
            // UpdateModel and InsertModel, since InsertModel adds a row even when the pair already
            // exists.
            return SQLiteHelper.Exists("select 1 from jft_record where ResId=@p0 and ExamId=@p1", int.Parse(resId), examId);
        }

        public void UpdateModel(Model.JFT_Record model)
        {
            // Arguments bind by position: @p0 and @p1 are the key in the where clause and @p2 to
            // @p5 the new values, so the argument order must follow the parameter numbers.
            SQLiteHelper.Execute("update jft_record set AddTime=@p2, Totals=@p3, IfRight=@p4, Wrongs=@p5 where ResId=@p0 and ExamId=@p1",
                model.ResId, model.ExamId, model.AddTime, model.Totals, model.IfRight ? 1 : 0, model.Wrongs);
        }

        public void InsertModel(Model.JFT_Record model)
        {
            SQLiteHelper.Execute("insert into jft_record (ResId, ExamId, AddTime, Totals, IfRight, Wrongs) values (@p0, @p1, @p2, @p3, @p4, @p5)",
                model.ResId, model.ExamId, model.AddTime, model.Totals, model.IfRight ? 1 : 0, model.Wrongs);
        }
    }
}
