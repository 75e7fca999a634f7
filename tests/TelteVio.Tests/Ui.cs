/*
 * Shared test harness that runs every test body in turn on one background STA thread and rebuilds
 * a SQLite test file before each body. Run queues the body together with a signal, then waits, and
 * rethrows anything the body threw. While that thread pumps messages, a 50 ms timer finds each
 * visible modal form once, records its caption and text, and sets its DialogResult from Answer.
 * The Dialogs list, Answer, the answered set and the database file are shared across tests, which
 * is why parallel test runs are turned off.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelteVio.Tests
{
    /// <summary>
    /// Runs every test body on one WinForms thread, answers the modal dialogs it opens and makes
    /// the test database from the shipped schema.sql and sample-exam.sql.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Bodies queued by Run and consumed one by one, in order, by the worker thread.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        /// <summary>Caption and message of each modal dialog that was answered.</summary>
        public static readonly List<string> Dialogs = new List<string>();

        /// <summary>Decides how a modal dialog is answered; it may inspect or click it first.</summary>
        public static Func<Form, DialogResult> Answer;

        /// <summary>
        /// Keeps each modal form from being answered twice; entries are never removed.
        /// </summary>
        private static readonly HashSet<Form> answered = new HashSet<Form>();

        private static readonly string database = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TelteVio.Tests.db");

        static Ui()
        {
            // Set before the worker thread creates any control.
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            Thread thread = new Thread(delegate ()
            {
                // Created on the worker thread, this timer ticks only while that thread pumps
                // messages, including the nested loop of a modal dialog, which is how such dialogs
                // get closed.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 };
                timer.Tick += delegate { AnswerDialogs(); };
                timer.Start();
                // Blocks waiting for the next body; the loop never ends, so the thread lives as
                // long as the process.
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            // A background thread does not keep the test process alive once the tests finish.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private static void AnswerDialogs()
        {
            // Setting DialogResult closes the form and changes Application.OpenForms, so the loop
            // walks a copy.
            foreach (Form frm in ToArray())
            {
                if (frm.Modal && frm.Visible && answered.Add(frm))
                {
                    // The message text is read from a private msgbox_text field when the form has
                    // one; otherwise an empty string is recorded.
                    FieldInfo text = frm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Dialogs.Add(frm.Text + "|" + (text == null ? "" : text.GetValue(frm)));
                    // With no Answer set, a dialog is cancelled.
                    frm.DialogResult = Answer == null ? DialogResult.Cancel : Answer(frm);
                }
            }
        }

        private static Form[] ToArray()
        {
            List<Form> forms = new List<Form>();
            foreach (Form frm in Application.OpenForms)
            {
                forms.Add(frm);
            }
            return forms.ToArray();
        }

        /// <summary>Runs the body on the WinForms thread with a new database, then closes what it opened.</summary>
        public static void Run(Action body, params string[] sql)
        {
            // Written on the worker thread and read here only after done is signalled.
            Exception error = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                work.Add(delegate ()
                {
                    try
                    {
                        MakeDatabase(sql);
                        // Static state from an earlier test is reset before the body starts.
                        Dialogs.Clear();
                        Answer = null;
                        JFTUtility.Common.iTerminal = -1;
                        body();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    // Forms are closed even when the body failed, so the next test starts with
                    // none open.
                    foreach (Form frm in ToArray())
                    {
                        frm.Close();
                    }
                    done.Set();
                });
                done.WaitOne();
            }
            if (error != null)
            {
                // The original exception is kept as the inner exception, together with its stack
                // trace.
                throw new Exception(error.Message, error);
            }
        }

        private static void MakeDatabase(string[] sql)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // File.Delete does nothing when the file is missing, so the first run needs no special
            // case.
            File.Delete(database);
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + database))
            {
                conn.Open();
                // The schema comes first, then the sample exam, then any extra statements given to
                // Run, each sent as a single command.
                List<string> scripts = new List<string>() { File.ReadAllText(Path.Combine(dir, "schema.sql")), File.ReadAllText(Path.Combine(dir, "sample-exam.sql")) };
                scripts.AddRange(sql);
                foreach (string script in scripts)
                {
                    using (SqliteCommand cmd = new SqliteCommand(script, conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row of a query on the test database, or null when
        /// there are no rows.
        /// </summary>
        public static object Scalar(string sql)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + database))
            {
                conn.Open();
                return new SqliteCommand(sql, conn).ExecuteScalar();
            }
        }

        /// <summary>Calls a private handler or method of a screen.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                // An unknown method name makes GetMethod return null and fails with a
                // NullReferenceException; overloads with the same name throw
                // AmbiguousMatchException.
                return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // The wrapper from reflection is removed so the handler's own exception, such as a
                // failed assertion, reaches the test.
                throw ex.InnerException;
            }
        }

        /// <summary>Reads a private field of a screen.</summary>
        public static T Get<T>(object target, string field)
        {
            // An unknown field name fails with a NullReferenceException, and a field of another
            // type fails the cast.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Opens the plain exam screen on the sample paper, as the start does.</summary>
        public static ChoiceFrm OpenExam()
        {
            // The paper and the course are given to the form through static state set before its
            // constructor runs, whereas OpenPractice passes the same values as arguments.
            JFTUtility.Common.ExamNumber = "EX01";
            JFTUtility.Common.CurrentCourse.Sign = "demo";
            ChoiceFrm frm = new ChoiceFrm();
            frm.Show();
            return frm;
        }

        /// <summary>Opens the practice exam screen on the sample paper, as the start does.</summary>
        public static ChoiceFrm OpenPractice()
        {
            ChoiceFrm frm = new ChoiceFrm("EX01", "demo", true, "", null);
            frm.Show();
            return frm;
        }
    }
}
