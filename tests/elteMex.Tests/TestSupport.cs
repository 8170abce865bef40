using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program keeps one static database layer and reads config.xml beside the host, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace elteMex.Tests
{
    /// <summary>
    /// A new database from the template, config.xml beside the running host pointing at it (the program
    /// reads it from Application.StartupPath), and a log folder.
    /// </summary>
    public sealed class TestApp : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "eltemex-" + Guid.NewGuid().ToString("N"));
        public readonly string DbPath;
        public readonly string Logs;
        readonly string configPath = Path.Combine(Application.StartupPath, "config.xml");
        readonly string savedConfig;

        public TestApp(bool withDatabase = true)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Directory.CreateDirectory(Dir);
            Logs = Directory.CreateDirectory(Path.Combine(Dir, "logs")).FullName + "/";
            DbPath = Path.Combine(Dir, "test.mdb");
            savedConfig = File.Exists(configPath) ? File.ReadAllText(configPath) : null;
            File.Copy(Path.Combine(Output, "config.xml"), configPath, true);
            if (withDatabase)
            {
                File.Copy(Path.Combine(Output, "eltemex.mxx"), DbPath);
                Form1._dbInt.changeDBprovider(DbPath);
            }
            Form1._dbInt.connectDatabase(Application.StartupPath);
            if (withDatabase) Form1._dbInt.modifyDatabase();
            Properties.Settings.Default.logFilePath = Logs;
        }

        public static string Output
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static int Count(string sql)
        {
            return Convert.ToInt32(Form1._dbInt.buildDataTable(sql).Rows[0][0]);
        }

        /// <summary>Adds a connection row as Form1's Add button writes it and returns its ID.</summary>
        public static string AddConnection(string program)
        {
            string id = Guid.NewGuid().ToString();
            Form1._dbInt.executeNonQuery("INSERT INTO tbl_connection(connectionID,name,programNumber,[password],[username],createDate,feedFormatID) VALUES('"
                + id + "','conn " + program + "','" + program + "','secret','user','" + DateTime.Now + "',1)");
            return id;
        }

        /// <summary>The Argos server stand-in's sample archive, its dates moved by the given days.</summary>
        public static List<string> Sample(int days)
        {
            var lines = new List<string>();
            foreach (string l in File.ReadAllLines(Path.Combine(Output, "sample.ds")))
                lines.Add(Regex.Replace(l, @"\d{4}-\d{2}-\d{2}", m => DateTime.Parse(m.Value).AddDays(days).ToString("yyyy-MM-dd")));
            return lines;
        }

        public void Dispose()
        {
            Form1._dbInt.closeDB();
            if (savedConfig != null) File.WriteAllText(configPath, savedConfig); else File.Delete(configPath);
            try { Directory.Delete(Dir, true); } catch { }
        }
    }

    /// <summary>Private members of the program's forms, reached as the designer's handlers reach them.</summary>
    public static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, All).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            foreach (MethodInfo m in o.GetType().GetMethods(All))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                {
                    try { return m.Invoke(o, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            throw new MissingMethodException(name);
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Runs action and answers every message box it opens with answer, and a file dialog with
        /// fileName; returns the message boxes' texts.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action, string fileName = null)
        {
            var texts = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (fileName != null && f.GetType().Name == "DialogForm")
                    {
                        // Mono's file dialog: its editable file name box, then its Save or Open button,
                        // clicked after this tick so that the tick can answer the overwrite prompt.
                        foreach (Control c in f.Controls)
                            if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = fileName;
                        foreach (Control c in f.Controls)
                            if (c is Button && (c.Text == "Save" || c.Text == "Open")) f.BeginInvoke((MethodInvoker)((Button)c).PerformClick);
                        fileName = null;
                        continue;
                    }
                    if (!f.GetType().Name.Contains("MessageBox")) continue;
                    texts.Add(Text(f));
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        static string Text(Control c)
        {
            string s = c is Form ? "" : c.Text;
            foreach (Control child in c.Controls) s += Text(child);
            FieldInfo msg = c.GetType().GetField("msgbox_text", All);
            return msg != null ? s + msg.GetValue(c) : s;
        }
    }
}
