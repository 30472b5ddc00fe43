// Stand-in for DevExpress.XtraEditors.Controls (editor buttons, list items, editor enums), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Combo, Close, Delete, Plus, Minus, Search, Clear, OK, Left, Right, Up, Down }
    public enum TextEditStyles { Standard, DisableTextEditor }
    public enum CheckBoxStyle { Default, CheckBox, Radio, SvgToggle1 }
    public enum BorderStyles { Default, NoBorder, Flat, UltraFlat, Style3D, Office2003 }
    public enum ResizeMode { Default, FrameResize }
    public enum SearchMode { AutoComplete }

    /// <summary>A button shown at the right of a button editor.</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public string ToolTip { get; set; }
        SuperToolTip superTip;
        public SuperToolTip SuperTip { get => superTip ?? (superTip = new SuperToolTip()); set => superTip = value; }
        /// <summary>Text on the WinForms button that shows this one.</summary>
        public virtual string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                // DevExpress draws a picture for each predefined kind; this stub shows a character
                // instead. A kind not listed falls to "…": a button of kind Up with an empty
                // Caption shows "…", while one of kind Up with Caption "Go" shows "Go".
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.Down: return "▾";
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "×";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Search: return "?";
                    case ButtonPredefines.OK: return "OK";
                    default: return "…";
                }
            }
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public event EventHandler CollectionChanged;
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    /// <summary>Items of a combo box editor (plain objects).</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        public event EventHandler CollectionChanged;
        public void AddRange(System.Collections.ICollection items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A column of a look-up editor's drop-down list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible,
            HorzAlignment alignment, Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort) : this(fieldName, caption)
        {
            Width = width; FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; SortOrder = sortOrder; AllowSort = allowSort;
        }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
        public Data.ColumnSortOrder SortOrder { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }
    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) Add(c); }
    }

    /// <summary>An item of a checked list box: a value, its text and its check state.</summary>
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public override string ToString() => Description ?? Value?.ToString() ?? "";
    }

    /// <summary>An option of a radio group.</summary>
    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public RadioGroupItem(object value, string description, bool enabled, object tag) : this(value, description) { Enabled = enabled; Tag = tag; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public override string ToString() => Description ?? "";
    }
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        public event EventHandler CollectionChanged;
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }
}
