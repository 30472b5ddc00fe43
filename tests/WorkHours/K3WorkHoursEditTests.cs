/*
 * Drives K3WorkHoursEdit and the XtraForm1 test form without real key presses: the text is set
 * directly, and the editor's non-public key handlers are called through reflection. Each case
 * checks the normalized text, IsValidInput and TotalMinutes, or the value written back into the
 * grid's data source.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using MITETOR.UI.CommonControls;
using Xunit;

namespace K3.Tests.WorkHours
{
    /// <summary>
    /// The work-hours editor of 011 (K3WorkHoursEdit) and its test form (XtraForm1): durations typed as
    /// "1d 2h 30m" and finished with Enter, 8 hours a day.
    /// </summary>
    public class K3WorkHoursEditTests
    {
        /// <summary>
        /// Calling OnEditorKeyDown with Return runs the editor's Enter handling without needing
        /// focus or a shown window.
        /// </summary>
        private static void Type(K3WorkHoursEdit edit, string text)
        {
            edit.Text = text;
            typeof(K3WorkHoursEdit).GetMethod("OnEditorKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new object[] { new KeyEventArgs(Keys.Return) });
        }

        [Fact]
        public void TypedDurationIsNormalizedOnEnter()
        {
            using (K3WorkHoursEdit edit = new K3WorkHoursEdit())
            {
                // 65m becomes 1h 5m, and the resulting 71 hours become 8d 7h, which gives 18d 7h
                // 5m. In minutes, 10*480 + 70*60 + 65 = 9065 = (18*8+7)*60+5.
                Type(edit, "10d 70h 65m");

                Assert.True(edit.IsValidInput);
                Assert.Equal("18d 7h 5m", edit.Text);
                Assert.Equal((18 * 8 + 7) * 60 + 5, edit.TotalMinutes);
            }
        }

        [Fact]
        public void UnreadableInputStaysAsTyped()
        {
            using (K3WorkHoursEdit edit = new K3WorkHoursEdit())
            {
                // Text that does not parse is kept as typed, with IsValidInput false and
                // TotalMinutes at 0.
                Type(edit, "zwei Stunden");

                Assert.False(edit.IsValidInput);
                Assert.Equal("zwei Stunden", edit.Text);
                Assert.Equal(0, edit.TotalMinutes);
            }
        }

        [Fact]
        public void TestFormWritesTheSpinValueIntoTheEditorAndItsGridNormalizesOnEnter()
        {
            using (XtraForm1 form = new XtraForm1())
            {
                // The form's controls are private fields, so they are read through reflection.
                SpinEdit spin = (SpinEdit)typeof(XtraForm1).GetField("spinEdit1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                K3WorkHoursEdit edit = (K3WorkHoursEdit)typeof(XtraForm1).GetField("k3WorkHoursEdit1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                GridControl grid = (GridControl)typeof(XtraForm1).GetField("gridControl1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

                spin.EditValue = 412m;

                // 412 minutes are 6h 52m (6*60 = 360, remainder 52). That is less than an 8-hour
                // day, so no day part is shown.
                Assert.Equal("6h 52m", edit.Text);

                // the grid's cell (RepositoryItemK3WorkHoursEdit) edits through the registered editor; releasing Enter ends the edit
                form.Show();
                grid.CurrentCell = grid.Rows[0].Cells[0];
                grid.BeginEdit(true);
                K3WorkHoursEdit cellEdit = Assert.Single(grid.EditingControl.Controls.OfType<K3WorkHoursEdit>());
                // 75m gives 1h 15m, and 13h gives 1d 5h, so 1d 12h 75m becomes 2d 5h 15m.
                Type(cellEdit, "1d 12h 75m");
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cellEdit, new object[] { new KeyEventArgs(Keys.Return) });

                Assert.Equal("2d 5h 15m", Data.DataSource[0].Value1);
            }
        }
    }
}
