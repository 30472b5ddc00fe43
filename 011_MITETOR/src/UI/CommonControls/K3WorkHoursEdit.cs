/*
 * A DevExpress text editor that turns typed work time such as "1d 2h 30m" or "90" into a
 * K3WorkingTime. OnTextChanged keeps the raw text the user typed. Validation or Return parses that
 * text: the compiled patterns are tried in order, and the day, hour and minute groups of the first
 * match are normalized into Value. Text is then rewritten to the formatted value, or back to the
 * raw input if nothing matched. While the control writes Text itself, a flag stops that text from
 * being captured as user input.
 */
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Linq;
using DevExpress.XtraEditors.Repository;

namespace MITETOR.UI.CommonControls
{
    [ToolboxItem(true)]
    public class K3WorkHoursEdit : TextEdit
    {
        #region Felder

        /// <summary>
        /// Runs once before the type is first used, so registration happens before any instance is
        /// built.
        /// </summary>
        static K3WorkHoursEdit()
        {
            RepositoryItemK3WorkHoursEdit.RegisterWorkHoursEdit();
        }

        string[] _parsePatterns;
        /// <summary>
        /// Parsing reads only this array; it is rebuilt whenever the patterns or the case option
        /// change.
        /// </summary>
        Regex[] _compiledParsePatterns;
        bool _allowIgnoreCase;
        /// <summary>
        /// The raw source for parsing, shown again when it could not be parsed so the user can
        /// correct it.
        /// </summary>
        string _originalInput;
        /// <summary>
        /// False only while UpdateTextToFormatted writes Text, so formatted output is not recorded
        /// as user input.
        /// </summary>
        bool _processTextChanged;

        #endregion

        #region Konstruktor

        /// <summary>
        ///		Initializes a new instance of the <see cref="K3WorkHoursEdit"/> class.
        /// </summary>
        public K3WorkHoursEdit()
        {
            // Standardwerte laden
            this.ParsePatterns = new string[]
                {
					// Zeiterfassungsformat angelehnt an VSTS Arbeitszeiteingabe
                    @"^\s*(?<days>\d+)d\s*(?<hours>\d+)h\s*(?<minutes>\d+)m\s*$",
                    @"^\s*(?<days>\d+)d\s*(?<hours>\d+)h\s*$",
                    @"^\s*(?<hours>\d+)h\s*(?<minutes>\d+)m\s*$",
                    @"^\s*(?<days>\d+)d\s*(?<minutes>\d+)m\s*$",
                    @"^\s*(?<days>\d+)d\s*$",
                    @"^\s*(?<minutes>\d+)m\s*$",
                    @"^\s*(?<hours>\d+)h\s*$",
                    @"^\s*(?<minutes>\d+)\s*$",
                };
            // These conversion factors are passed to normalization and to TotalMinutes, so the
            // same Value can map to different minute totals.
            this.HoursPerDay = 8;
            this.MinutesPerHour = 60;
            // Set after ParsePatterns, so the patterns compile a second time, now
            // case-insensitive, and "2H" matches like "2h".
            this.AllowIgnoreCase = true;

            _processTextChanged = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gibt die aktuelle Eigenschaften für K3WorkHoursEdit zurück.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemK3WorkHoursEdit Properties
        {
            get { return base.Properties as RepositoryItemK3WorkHoursEdit; }
        }
        public override string EditorTypeName
        {
            get { return "K3WorkHoursEdit"; }
        }
        /// <summary>
        /// An invalid entry is not replaced by the reset default value, so the user's text is kept.
        /// </summary>
        public string DisplayedValue { get => IsValidInput ? Value.ToString() : _originalInput; }
        public bool IsValidInput { get; private set; }
        public K3WorkingTime Value
        {
            get { return _value; }
            set
            {
                // Only a changed value rewrites Text. That write goes through OnTextChanged, so
                // outside of UpdateTextToFormatted the formatted string becomes the next text to
                // parse.
                if (_value != value)
                {
                    _value = value;

                    // Anzeige aktualisieren
                    this.Text = _value.ToString();
                }
            }
        }
        public int TotalMinutes
        {
            get => Value.GetTotalMinutes(HoursPerDay, MinutesPerHour);
            // The result depends on HoursPerDay and MinutesPerHour at the moment of the call.
            set => Value = K3WorkingTime.FromTotalMinutes(value, HoursPerDay, MinutesPerHour);
        }
        public int HoursPerDay { get; set; }
        public int MinutesPerHour { get; set; }
        public string[] ParsePatterns
        {
            get { return _parsePatterns; }
            set
            {
                // Validation throws before assignment, so a rejected array leaves the previous
                // patterns in place.
                ValidateParsePatterns(value);

                _parsePatterns = value;

                CompileParsePatterns();
            }
        }
        public bool AllowIgnoreCase
        {
            get { return _allowIgnoreCase; }
            set
            {
                // Unchanged values skip the costly recompilation.
                if (_allowIgnoreCase != value)
                {
                    _allowIgnoreCase = value;

                    CompileParsePatterns();
                }
            }
        }

        #endregion

        #region Methoden überschrieben

        /// <summary>
        /// Fires when an edit value is validated.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            // Leaving the field commits the typed text the same way Return does.
            UpdateTextToFormatted();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (_processTextChanged)
            {
                // Original-Eingabe merken
                _originalInput = this.Text;
            }
        }

        /// <summary>
        /// Fires when a key is pressed while the text-editing control has focus.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnEditorKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnEditorKeyDown(e);
            if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Return)
                UpdateTextToFormatted();
        }

        #endregion

        #region Hilfsmethoden

        private void UpdateTextToFormatted()
        {
            _processTextChanged = false;
            // Parses the remembered input, not Text, so a previously formatted display is not
            // parsed again.
            var workingTime = ParseTextInputAsWorkingTime(_originalInput);
            if (workingTime.HasValue)
            {
                // Working-Time ist gültig, Wert setzen
                Value = workingTime.Value;
                IsValidInput = true;
            }
            else
            {
                // Working-Time ist ungültig, Wert zurücksetzen
                Value = default(K3WorkingTime);
                IsValidInput = false;
            }
            this.Text = DisplayedValue;
            _processTextChanged = true;
        }
        private void CompileParsePatterns()
        {
            // RegexOptions.Compiled trades a slower rebuild for faster matching on every commit.
            _compiledParsePatterns = ParsePatterns.Select(pp => new Regex(pp, (AllowIgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None) | RegexOptions.Compiled)).ToArray();
        }
        private K3WorkingTime? ParseTextInputAsWorkingTime(string value)
        {
            // Blank input counts as invalid, not as zero time.
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            // Select is lazy, so patterns are tried in array order and matching stops at the first
            // success. Null means no pattern matched.
            var result = _compiledParsePatterns.Select(cpp => cpp.Match(value)).FirstOrDefault(m => m.Success);
            if (result != null)
            {
                // Zeiteinheiten parsen
                var days = result.Groups["days"]?.Value;
                var hours = result.Groups["hours"]?.Value;
                var minutes = result.Groups["minutes"]?.Value;
                int dayValue = -1, hourValue = -1, minutesValue = -1;
                if (!string.IsNullOrWhiteSpace(days))
                {
                    // If TryParse fails, for example because "99999999999" overflows int, it sets
                    // the value to 0, not -1.
                    int.TryParse(days, out dayValue);
                }
                if (!string.IsNullOrWhiteSpace(hours))
                {
                    int.TryParse(hours, out hourValue);
                }
                if (!string.IsNullOrWhiteSpace(minutes))
                {
                    int.TryParse(minutes, out minutesValue);
                }

                // Zeiten zurückgeben
                if (!(dayValue <= -1 && hourValue <= -1) || minutesValue > -1)
                {
                    // Normalization gets the -1 markers for the missing units together with the
                    // current conversion factors.
                    K3WorkingTime.NormalizeDateTimeValues(ref dayValue, ref hourValue, ref minutesValue, this.HoursPerDay, this.MinutesPerHour);
                    return new K3WorkingTime(
                        // Pflicht-Einträge, werden nur gefunden, wenn diese im Pattern auch vorhanden sind
                        dayValue, hourValue, minutesValue);
                }
            }
            return null;
        }

        #endregion

        #region Helper

        void ValidateParsePatterns(string[] value)
        {
            // Rejects null, empty arrays and blank entries before the per-pattern group check.
            if (value == null) { throw new ArgumentNullException("value"); }
            if (value.Length == 0) { throw new ArgumentException("Die Parse-Muster Collection darf nicht leer sein", "value"); }
            foreach (var pp in value)
            {
                if (string.IsNullOrWhiteSpace(pp)) { throw new ArgumentException("Die Parse-Muster Collection darf keine leeren Muster enthalten", "value"); }
            }
            foreach (var pp in value)
            {
                // Checks the pattern text only. "(?<days>\d+)" counts, but "(?<days>)" does not,
                // because the group body must be non-empty and free of ')'.
                bool hasDays = System.Text.RegularExpressions.Regex.IsMatch(pp, @"\(\?\<days\>[^\)]+\)");
                bool hasMinutes = System.Text.RegularExpressions.Regex.IsMatch(pp, @"\(\?\<minutes\>[^\)]+\)");
                bool hasHours = System.Text.RegularExpressions.Regex.IsMatch(pp, @"\(\?\<hours\>[^\)]+\)");
                // Each pattern needs at least one unit group, otherwise a match could never yield
                // a value.
                if (!(hasHours || hasMinutes || hasDays)) { throw new ArgumentException("Das Parse-Muster muss mindestens einen der Ausdrücke: days, minutes, hours enthalten", "value"); }
            }
        }

        #endregion

        #region Dev

        /// <summary>
        /// Windows Forms needs a single-threaded apartment thread to host the form.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new XtraForm1());
        }
        #endregion

        /// <summary>
        /// Configures a RepositoryItemTextEdit with ValidateOnEnterKey between BeginInit and
        /// EndInit, with layout suspended meanwhile.
        /// </summary>
        private void InitializeComponent()
        {
            this.fProperties = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // fProperties
            // 
            this.fProperties.Name = "fProperties";
            this.fProperties.ValidateOnEnterKey = true;
            ((System.ComponentModel.ISupportInitialize)(this.fProperties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit fProperties;
        /// <summary>
        /// Backing field for Value; its default is also what a failed parse stores.
        /// </summary>
        private K3WorkingTime _value;
    }
}
