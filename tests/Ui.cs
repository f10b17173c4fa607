using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TALVANEX.Commons;
using TALVANEX.DB;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TALVANEX.XH.IgE.Tests
{
    /// <summary>
    /// Drives the forms as a user does: steps run from a timer inside the modal loop the program
    /// enters, message boxes are answered from a timer, and private controls are reached by name.
    /// </summary>
    internal static class Ui
    {
        public static readonly List<string> Messages = new List<string>();

        /// <summary>A new database file for this test, and the start's settings.</summary>
        public static void FreshDatabase()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ige-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            SysVar.UserName = Environment.UserName;
            SysVar.CurrentMenuInfo.strMenuName = "检测详细信息";
            Messages.Clear();
        }

        private static readonly Queue<Func<Form, bool>> Pending = new Queue<Func<Form, bool>>();
        private static readonly List<Exception> Errors = new List<Exception>();
        private static readonly HashSet<Form> Handled = new HashSet<Form>();

        /// <summary>Calls open (which shows a modal form) and runs inside once the form is up, while the
        /// expected dialogs are answered in order; every form left open is closed.</summary>
        public static void Modal(Action open, Action inside)
        {
            Exception error = null;
            Timer step = new Timer { Interval = 100 };
            Timer serve = new Timer { Interval = 50 };
            step.Tick += (s, e) =>
            {
                step.Stop();
                try { inside(); }
                catch (Exception ex) { error = ex; }
                foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList()) form.Close();
            };
            DateTime waiting = DateTime.Now;
            serve.Tick += (s, e) =>
            {
                List<Form> shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                Form top = shown.LastOrDefault(f => !Handled.Contains(f));
                bool stuck = top != null && top != shown[0];
                if (Pending.Count > 0 && top != null && Pending.Peek()(top))
                {
                    Handled.Add(top);
                    Pending.Dequeue();
                    stuck = false;
                }
                if (!stuck) waiting = DateTime.Now;
                else if (DateTime.Now - waiting > TimeSpan.FromSeconds(20))
                {
                    // A dialog nobody answers would wait for ever: close it and fail.
                    Errors.Add(new TimeoutException("no answer for \"" + MessageText(top) + "\""));
                    Pending.Clear();
                    top.Close();
                }
            };
            Pending.Clear();
            Errors.Clear();
            step.Start();
            serve.Start();
            open();
            serve.Dispose();
            step.Dispose();
            if (error == null && Errors.Count > 0) error = Errors[0];
            Errors.Clear();
            if (error != null) throw new Exception("step failed", error);
        }

        /// <summary>Answers the next message box with result, keeping its text in Messages.</summary>
        public static void Answer(DialogResult result)
        {
            Pending.Enqueue(box =>
            {
                if (!box.GetType().Name.Contains("MessageBox")) return false;
                Messages.Add(MessageText(box));
                box.DialogResult = result;
                return true;
            });
        }

        /// <summary>Types the path into the next file dialog and presses its Open button.</summary>
        public static void ChooseFile(string path)
        {
            Pending.Enqueue(dialog =>
            {
                if (dialog.GetType().Name != "DialogForm") return false;
                Label label = dialog.Controls.OfType<Label>().First(l => l.Text == "File name:");
                dialog.Controls.OfType<ComboBox>().First(c => c.Top == label.Top).Text = Path.GetFullPath(path);
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                return true;
            });
        }

        /// <summary>Runs steps on the next form of type T once it is up; on a failure the form is closed.</summary>
        public static void Within<T>(Action<T> steps) where T : Form
        {
            Pending.Enqueue(form =>
            {
                if (!(form is T)) return false;
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    timer.Dispose();
                    try { steps((T)form); }
                    catch (Exception ex) { Errors.Add(ex); form.Close(); }
                };
                timer.Start();
                return true;
            });
        }

        /// <summary>In the next lookup, keeps its rows in LookUpRows and double-clicks the row holding
        /// value, or closes the lookup when value is null.</summary>
        public static void LookUp(string value)
        {
            LookUpRows = new List<string>();
            Within<frmLookUp_Cust>(form =>
            {
                DataGridView grid = form.Controls.OfType<DataGridView>().Single();
                LookUpRows = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue))).ToList();
                if (value == null)
                {
                    form.Close();
                    return;
                }
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.FormattedValue, value)));
                grid.CurrentCell = row.Cells[0];
                Invoke(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, row.Index));
            });
        }

        public static List<string> LookUpRows = new List<string>();

        /// <summary>Presses and releases the mouse in the middle of a grid cell.</summary>
        public static void ClickCell(DataGridView grid, string column, int row)
        {
            Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
            if (cell.IsEmpty) throw new InvalidOperationException("the cell is not on screen");
            MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            Invoke(grid, "OnMouseDown", mouse);
            Invoke(grid, "OnMouseUp", mouse);
            Invoke(grid, "OnMouseClick", mouse);
        }

        public static void Invoke(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).First(m => m.Name == method && m.GetParameters().Length == args.Length && m.GetParameters()[0].ParameterType == args[0].GetType()).Invoke(owner, args);
        }

        private static string MessageText(Form box)
        {
            FieldInfo field = box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(f => f.Name.Contains("text") && f.FieldType == typeof(string));
            return field == null ? box.Text : (string)field.GetValue(box);
        }

        /// <summary>Runs SQL with the values as parameters @p0, @p1, …; returns the first value.</summary>
        public static object Sql(string sql, params object[] values)
        {
            using (DBAccess dbcon = new DBAccess(false, false))
            {
                return Sql(dbcon, sql, values);
            }
        }

        public static object Sql(DBAccess dbcon, string sql, params object[] values)
        {
            using (DbCommand command = dbcon.Con.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                return command.ExecuteScalar();
            }
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(object owner, string name)
        {
            object item = Get<object>(owner, name);
            if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
            else ((Button)item).PerformClick();
        }
    }
}
