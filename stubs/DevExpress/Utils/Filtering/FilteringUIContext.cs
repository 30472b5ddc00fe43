// Stand-in for DevExpress.Utils.Filtering (a filter panel's context: one bindable value per column of its client view, each filtering that view), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.Utils.Filtering
{
    public enum BooleanUIEditorType { Default, NotSpecified, Check, DropDown, List }
    public enum DateTimeRangeUIEditorType { Default, NotSpecified, Range, Calendar }
    public enum LookupUIEditorType { Default, NotSpecified, List, DropDown }
    public enum RangeUIEditorType { Default, NotSpecified, Range, Text }

    /// <summary>Filter values bound to filter editors (Binding("EditValue", context, "FieldName")): each value set filters the client
    /// view to the rows whose text in that column contains it.</summary>
    public class FilteringUIContext : Component, ISupportInitialize, ICustomTypeDescriptor
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public FilteringUIContext(IContainer container) { container?.Add(this); }
        public ColumnView Client { get; set; }
        public Control Control { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        internal object GetValue(string fieldName) => values.TryGetValue(fieldName, out var v) ? v : null;
        internal void SetValue(string fieldName, object value)
        {
            values[fieldName] = value;
            // Each value here replaces that column's filter with a plain text match, and null or
            // DBNull clears it, unlike the DevExpress context, which turns filter values into
            // typed criteria such as ranges and lookups.
            Client?.SetColumnFilter(fieldName, value == null || value is DBNull ? "" : value.ToString());
        }

        class FilterValueDescriptor : PropertyDescriptor
        {
            readonly string path;
            public FilterValueDescriptor(string name) : this(name, name) { }
            public FilterValueDescriptor(string name, string path) : base(name, null) { this.path = path; }
            static FilteringUIContext Context(object component) => component as FilteringUIContext ?? ((FilterPath)component).Context;
            public override Type ComponentType => typeof(FilteringUIContext);
            public override bool IsReadOnly => false;
            public override Type PropertyType => typeof(object);
            public override bool CanResetValue(object component) => true;
            public override object GetValue(object component) => Context(component).GetValue(path);
            public override void ResetValue(object component) => Context(component).SetValue(path, null);
            public override void SetValue(object component, object value) { Context(component).SetValue(path, value); OnValueChanged(component, EventArgs.Empty); }
            public override bool ShouldSerializeValue(object component) => false;
        }

        /// <summary>A binding to "Reference.Member" reads the member of the object that "Reference" gives: the part of the
        /// filter values below a path.</summary>
        class FilterPath : CustomTypeDescriptor
        {
            public FilterPath(FilteringUIContext context, string path) { Context = context; Path = path; }
            public FilteringUIContext Context { get; }
            public string Path { get; }
            public override PropertyDescriptorCollection GetProperties() => Context.PropertiesBelow(Path + ".");
            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) => GetProperties();
        }

        class FilterPathDescriptor : PropertyDescriptor
        {
            readonly string path;
            public FilterPathDescriptor(string name, string path) : base(name, null) { this.path = path; }
            public override Type ComponentType => typeof(FilteringUIContext);
            public override bool IsReadOnly => true;
            public override Type PropertyType => typeof(FilterPath);
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => new FilterPath(component as FilteringUIContext ?? ((FilterPath)component).Context, path);
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) => false;
        }

        readonly Dictionary<string, FilterValueDescriptor> descriptors = new Dictionary<string, FilterValueDescriptor>();
        /// <summary>One property per name asked for (the client's columns may come later than the bindings).</summary>
        PropertyDescriptorCollection FilterProperties()
        {
            foreach (var c in Client?.Columns.Select(k => k.FieldName) ?? Enumerable.Empty<string>())
                if (!string.IsNullOrEmpty(c) && !descriptors.ContainsKey(c)) descriptors[c] = new FilterValueDescriptor(c);
            return new PropertyDescriptorCollection(descriptors.Values.ToArray<PropertyDescriptor>().Concat(PropertiesBelow("").Cast<PropertyDescriptor>().Where(p => p is FilterPathDescriptor)).ToArray());
        }

        /// <summary>The properties one level below a path ("" for the top): values, and paths that lead further down.</summary>
        PropertyDescriptorCollection PropertiesBelow(string prefix)
        {
            List<PropertyDescriptor> below = new List<PropertyDescriptor>();
            HashSet<string> seen = new HashSet<string>();
            foreach (string name in descriptors.Keys.ToList().Where(n => n.StartsWith(prefix, StringComparison.Ordinal)))
            {
                string rest = name.Substring(prefix.Length);
                int dot = rest.IndexOf('.');
                string part = dot < 0 ? rest : rest.Substring(0, dot);
                if (part.Length == 0 || !seen.Add(part + (dot < 0 ? "" : "."))) continue;
                if (dot < 0) below.Add(new FilterValueDescriptor(part, name));
                else below.Add(new FilterPathDescriptor(part, prefix + part));
            }
            return new PropertyDescriptorCollection(below.ToArray());
        }
        internal void EnsureProperty(string name) { if (!descriptors.ContainsKey(name)) descriptors[name] = new FilterValueDescriptor(name); }

        AttributeCollection ICustomTypeDescriptor.GetAttributes() => TypeDescriptor.GetAttributes(this, true);
        string ICustomTypeDescriptor.GetClassName() => TypeDescriptor.GetClassName(this, true);
        string ICustomTypeDescriptor.GetComponentName() => TypeDescriptor.GetComponentName(this, true);
        TypeConverter ICustomTypeDescriptor.GetConverter() => TypeDescriptor.GetConverter(this, true);
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() => null;
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) => null;
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() => TypeDescriptor.GetEvents(this, true);
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) => TypeDescriptor.GetEvents(this, attributes, true);
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() => FilterProperties();
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) => FilterProperties();
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) => this;
    }
}
