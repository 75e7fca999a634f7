/*
 * Reads and writes jft_memory rows keyed by the numeric ResId, each with an AddTime string and a
 * MemoryStep count. Exists lets a caller choose between update, which only changes a row already
 * there, and Insert, which adds a row without checking for one.
 */
using System;
using System.Data;
using SystemHelpLibrary.DAL;

namespace SystemHelpLibrary.BLL
{
    public class JFT_Memory
    {
        public Model.JFT_Memory GetModel(string resId)
        {
            // resId is parsed with int.Parse, so a non-numeric id throws before any query runs;
            // when several rows match, only the first is read.
            DataTable dt = SQLiteHelper.Query("select * from jft_memory where ResId=@p0", int.Parse(resId));
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return new Model.JFT_Memory()
            {
                ResId = Convert.ToInt32(dt.Rows[0]["ResId"]),
                AddTime = dt.Rows[0]["AddTime"].ToString(),
                MemoryStep = Convert.ToInt32(dt.Rows[0]["MemoryStep"])
            };
        }

        public bool Exists(string resId)
        {
            return SQLiteHelper.Exists("select 1 from jft_memory where ResId=@p0", int.Parse(resId));
        }

        public void update(Model.JFT_Memory model)
        {
            // If no row has this ResId, nothing changes and no error is raised.
            SQLiteHelper.Execute("update jft_memory set AddTime=@p1, MemoryStep=@p2 where ResId=@p0", model.ResId, model.AddTime, model.MemoryStep);
        }

        public void Insert(Model.JFT_Memory model)
        {
            SQLiteHelper.Execute("insert into jft_memory (ResId, AddTime, MemoryStep) values (@p0, @p1, @p2)", model.ResId, model.AddTime, model.MemoryStep);
        }
    }
}
