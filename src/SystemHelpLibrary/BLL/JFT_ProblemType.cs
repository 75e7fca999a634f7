/*
 * Loads every Id and Name pair from jft_problemtype into a list of Model.JFT_ProblemType; an empty
 * table gives an empty list, not null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SystemHelpLibrary.DAL;

namespace SystemHelpLibrary.BLL
{
    public class JFT_ProblemType
    {
        public List<Model.JFT_ProblemType> GetModels()
        {
            List<Model.JFT_ProblemType> list = new List<Model.JFT_ProblemType>();
            foreach (DataRow dr in SQLiteHelper.Query("select Id, Name from jft_problemtype").Rows)
            {
                list.Add(new Model.JFT_ProblemType() { Id = Convert.ToInt32(dr["Id"]), Name = dr["Name"].ToString() });
            }
            return list;
        }
    }
}
