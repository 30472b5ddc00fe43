/*
 * Shows one project item for editing and writes changes straight back into that object.
 * ShowTemplate fills every editor from the item and reloads its booked times; it runs on
 * construction, on a language change and whenever a time or note observer fires. The english flag
 * set there decides whether btnSave_Click writes the German fields or the EN fields, so saving
 * always targets the language currently shown. Tasks get two extra date rows, with
 * DateTime.MinValue standing for an empty date in both directions. AddRow is also used by other
 * dialogs to build their caption-and-editor layout.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// Shows and edits one project item: headline and description in the current language, the
    /// state (in work, resolved), the estimate and, for a task, its dates; below, the times booked on
    /// it. It is registered for new times and notes (ObserverPatternStore) and reloads on them.
    /// </summary>
    public class BaseTemplateViewer : XtraUserControl, IObserver
    {
        private readonly ProjectBaseTemplate template;
        private readonly TextEdit txtHeadline = new TextEdit();
        private readonly RichEditControl richDescription = new RichEditControl();
        private readonly CheckEdit chkWorkInProgress = new CheckEdit { Text = "In Arbeit" };
        private readonly CheckEdit chkResolved = new CheckEdit { Text = "Erledigt" };
        private readonly SpinEdit spinEstimation = new SpinEdit();
        private readonly DateEdit dateStart = new DateEdit();
        private readonly DateEdit dateEnd = new DateEdit();
        private readonly SimpleButton btnSave = new SimpleButton { Text = "Speichern" };
        private readonly GridControl gridControlTimes = new GridControl();
        private readonly GridView gridViewTimes = new GridView();
        /// <summary>
        /// Set by ShowTemplate; tells btnSave_Click which language fields to overwrite.
        /// </summary>
        private bool english;

        public BaseTemplateViewer(ProjectBaseTemplate template)
        {
            this.template = template;
            richDescription.Height = 140;
            gridControlTimes.MainView = gridViewTimes;
            gridControlTimes.Height = 140;
            int index = 0;
            foreach (string[] column in new[] { new[] { "StartWork", "Beginn" }, new[] { "SpentTimeString", "Dauer" }, new[] { "WorkType", "Tätigkeit" }, new[] { "Creator", "Erfasst von" }, new[] { "Note", "Notiz" } })
                gridViewTimes.Columns.Add(new GridColumn { FieldName = column[0], Caption = column[1], VisibleIndex = index++, OptionsColumn = { AllowEdit = false } });
            btnSave.Click += btnSave_Click;

            // Column 0 holds captions at a fixed 110 pixels; column 1 gives the editors the rest
            // of the width, and the table scrolls when the rows do not fit.
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6), AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, "Titel", txtHeadline);
            AddRow(table, "Beschreibung", richDescription);
            AddRow(table, "", chkWorkInProgress);
            AddRow(table, "", chkResolved);
            AddRow(table, "Aufwand (min)", spinEstimation);
            // Only a ProjectsTask has start and completion dates, so the date editors are laid out
            // only for tasks.
            if (template is ProjectsTask)
            {
                AddRow(table, "Beginn", dateStart);
                AddRow(table, "Fertig bis", dateEnd);
            }
            AddRow(table, "", btnSave);
            AddRow(table, "Zeiten", gridControlTimes);
            Controls.Add(table);

            // The editors are filled before the control registers itself, so observer calls always
            // find a loaded view.
            ShowTemplate();
            // The control registers for both time and note changes; UpdateObserver returns early
            // once the control is disposed.
            ObserverPatternStore.AddTimeObserverList.Add(this);
            ObserverPatternStore.ProjectsNoteObserverList.Add(this);
        }

        /// <summary>One row of a two-column dialog (also of AddTask, CreateAndEditProject, frmBookingTarifSpecs): the caption, then the editor.</summary>
        internal static void AddRow(TableLayoutPanel table, string caption, Control editor)
        {
            editor.Dock = DockStyle.Fill;
            // The current RowCount is the index of the new row: the first call places its controls
            // in row 0 and raises RowCount to 1.
            table.Controls.Add(new LabelControl { Text = caption, AutoSize = true }, 0, table.RowCount);
            table.Controls.Add(editor, 1, table.RowCount);
            // Each row takes the height of its tallest control.
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowCount++;
        }

        /// <summary>Switches the texts shown between German and English (AuthProvider.Language).</summary>
        public void ChangeLanguage()
        {
            english = AuthProvider.Language != AuthProvider.supportedLanguages.German;
            ShowTemplate();
        }

        private void ShowTemplate()
        {
            // Any language other than German, English or Source, shows the EN fields.
            english = AuthProvider.Language != AuthProvider.supportedLanguages.German;
            txtHeadline.Text = english ? template.HeadlineEN : template.Headline;
            string description = english ? template.DescriptionEN : template.Description;
            // Text starting with "{" is loaded as RTF; anything else as plain text, and null as an
            // empty text.
            if (!string.IsNullOrEmpty(description) && description.StartsWith("{"))
                richDescription.RtfText = description;
            else
                richDescription.Text = description ?? string.Empty;
            chkWorkInProgress.Checked = template.IsWorkInProgress;
            chkResolved.Checked = template.IsResolved;
            spinEstimation.Value = template.Estimation;
            if (template is ProjectsTask task)
            {
                // DateTime.MinValue means no date and is shown as an empty editor.
                dateStart.EditValue = task.TaskDefiendStartDate == DateTime.MinValue ? (object)null : task.TaskDefiendStartDate;
                dateEnd.EditValue = task.TaskLatestCompletionDate == DateTime.MinValue ? (object)null : task.TaskLatestCompletionDate;
            }
            // The times are read again from the database so that bookings made elsewhere show up,
            // and the grid is unbound and rebound to show them.
            template.TimeToProjectsBaseTemplate.Reload();
            gridControlTimes.DataSource = null;
            gridControlTimes.DataSource = template.TimeToProjectsBaseTemplate;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (english)
            {
                template.HeadlineEN = txtHeadline.Text;
                // The description is always stored as RTF, so on the next load ShowTemplate finds
                // the leading "{" and shows it formatted.
                template.DescriptionEN = richDescription.RtfText;
            }
            else
            {
                template.Headline = txtHeadline.Text;
                template.Description = richDescription.RtfText;
            }
            template.IsWorkInProgress = chkWorkInProgress.Checked;
            template.IsResolved = chkResolved.Checked;
            template.Estimation = spinEstimation.Value;
            if (template is ProjectsTask task)
            {
                // An empty date editor is stored as DateTime.MinValue, which ShowTemplate shows as
                // empty again.
                task.TaskDefiendStartDate = dateStart.EditValue is DateTime start ? start : DateTime.MinValue;
                task.TaskLatestCompletionDate = dateEnd.EditValue is DateTime end ? end : DateTime.MinValue;
            }
            template.Save();
        }

        /// <summary>A time or a note was added somewhere: the times of the item are read again.</summary>
        public void UpdateObserver(ISubject subject)
        {
            if (IsDisposed) return;
            ShowTemplate();
        }
    }
}
