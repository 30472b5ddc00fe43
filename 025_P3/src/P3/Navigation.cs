using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;

namespace P3
{
    /// <summary>
    /// Opens a screen next to the calling one: as a document of the document manager that shows the
    /// caller (an open one of that kind is activated), or as a window of its own.
    /// </summary>
    public static class Navigation
    {
        public static T GoTo<T>(Control caller) where T : Control, new()
        {
            for (Control container = caller; container != null; container = container.Parent)
            {
                DocumentManager manager = DocumentManager.FromControl(container);
                if (manager?.View == null) continue;
                BaseDocument open = manager.View.Documents.FirstOrDefault(d => d.Control is T);
                T screen = open == null ? new T() : (T)open.Control;
                if (open == null) manager.View.AddDocument(screen);
                manager.View.ActivateDocument(screen);
                return screen;
            }

            T window = new T();
            Form form = new Form { Text = window.Text, ClientSize = new System.Drawing.Size(800, 600) };
            window.Dock = DockStyle.Fill;
            form.Controls.Add(window);
            form.Show(caller?.FindForm());
            return window;
        }
    }
}
