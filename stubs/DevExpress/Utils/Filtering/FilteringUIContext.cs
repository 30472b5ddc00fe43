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
            Client?.SetColumnFilter(fieldName, value == null || value is DBNull ? "" : value.ToString());
        }

        class FilterValueDescriptor : PropertyDescriptor
        {
            public FilterValueDescriptor(string name) : base(name, null) { }
            public override Type ComponentType => typeof(FilteringUIContext);
            public override bool IsReadOnly => false;
            public override Type PropertyType => typeof(object);
            public override bool CanResetValue(object component) => true;
            public override object GetValue(object component) => ((FilteringUIContext)component).GetValue(Name);
            public override void ResetValue(object component) => ((FilteringUIContext)component).SetValue(Name, null);
            public override void SetValue(object component, object value) { ((FilteringUIContext)component).SetValue(Name, value); OnValueChanged(component, EventArgs.Empty); }
            public override bool ShouldSerializeValue(object component) => false;
        }
        readonly Dictionary<string, FilterValueDescriptor> descriptors = new Dictionary<string, FilterValueDescriptor>();
        /// <summary>One property per name asked for (the client's columns may come later than the bindings).</summary>
        PropertyDescriptorCollection FilterProperties()
        {
            foreach (var c in Client?.Columns.Select(k => k.FieldName) ?? Enumerable.Empty<string>())
                if (!string.IsNullOrEmpty(c) && !descriptors.ContainsKey(c)) descriptors[c] = new FilterValueDescriptor(c);
            return new PropertyDescriptorCollection(descriptors.Values.ToArray<PropertyDescriptor>());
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
