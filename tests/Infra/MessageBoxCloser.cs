using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace K3.Tests
{
    /// <summary>
    /// Answers the message boxes of the thread that makes it, as a user closes them, and hands their texts on
    /// (in the tests, and linked into the helper programs that start a program behind its check).
    /// </summary>
    internal sealed class MessageBoxCloser : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };

        public MessageBoxCloser(Action<string> message)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    message((string)(text != null ? text.GetValue(box) : box.Text));
                    box.Close();
                }
            };
            timer.Start();
        }

        public void Dispose() => timer.Dispose();
    }
}
