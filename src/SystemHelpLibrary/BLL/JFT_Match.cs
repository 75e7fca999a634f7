/*
 * Reads every row of jft_match through SQLiteHelper.Query and turns each row into a
 * Model.JFT_Match, in the order the query returns them; an empty table gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SystemHelpLibrary.DAL;

namespace SystemHelpLibrary.BLL
{
    public class JFT_Match
    {
        public List<Model.JFT_Match> Select()
        {
            List<Model.JFT_Match> list = new List<Model.JFT_Match>();
            foreach (DataRow dr in SQLiteHelper.Query("select ExamNumber, ProblemTypeId, MatchExamNumber from jft_match").Rows)
            {
                // A null text column becomes an empty string through ToString, but a null or
                // non-numeric ProblemTypeId makes Convert.ToInt32 throw and ends the whole read.
                list.Add(new Model.JFT_Match()
                {
                    ExamNumber = dr["ExamNumber"].ToString(),
                    ProblemTypeId = Convert.ToInt32(dr["ProblemTypeId"]),
                    MatchExamNumber = dr["MatchExamNumber"].ToString()
                });
            }
            return list;
        }
    }
}
