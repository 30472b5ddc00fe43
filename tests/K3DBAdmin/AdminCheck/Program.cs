using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace K3.Tests.K3DBAdmin.AdminCheck
{
    /// <summary>
    /// "AdminCheck.exe binFolder [Nachname]": makes K3DBAdmin's window as its Main does, in the folder of this exe
    /// (whose xml/ names the profile), with the assemblies of binFolder. Prints the participants' surnames and the
    /// projects' headlines that the two grids show; with a surname, selects the participant rows that have it,
    /// clicks the navigator's Remove button and prints the participants again.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string name = new AssemblyName(e.Name).Name;
                string file = new[] { ".dll", ".exe" }.Select(x => Path.Combine(args[0], name + x)).FirstOrDefault(File.Exists);
                return file == null ? null : Assembly.LoadFrom(file);
            };
            Run(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Run(string[] args)
        {
            var form = new global::K3DBAdmin.Form1();
            form.Show();
            Application.DoEvents();
            GridControl participants = Grid(form, "gridControl1");
            Console.WriteLine("participants=" + string.Join(",", Values(participants, "Nachname")));
            Console.WriteLine("projects=" + string.Join(",", Values(Grid(form, "gridControl2"), "Headline")));
            if (args.Length < 2) return;

            var view = (ColumnView)participants.MainView;
            participants.ClearSelection();
            for (int i = 0; i < view.RowCount; i++)
                if (Value(view.GetRow(i), "Nachname") == args[1]) participants.Rows[i].Selected = true;
            participants.Controls.OfType<ToolStrip>().Single().Items["Remove"].PerformClick();
            Application.DoEvents();
            Console.WriteLine("participants=" + string.Join(",", Values(participants, "Nachname")));
        }

        static GridControl Grid(Form form, string name) => (GridControl)form.Controls.Find(name, true).Single();

        static string Value(object row, string field) => Convert.ToString(row.GetType().GetProperty(field).GetValue(row));

        static string[] Values(GridControl grid, string field)
        {
            var view = (ColumnView)grid.MainView;
            return Enumerable.Range(0, view.RowCount).Select(i => Value(view.GetRow(i), field)).OrderBy(v => v).ToArray();
        }
    }
}
