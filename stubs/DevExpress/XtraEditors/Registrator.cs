// Stand-in for DevExpress.XtraEditors.Registrator (which repository item belongs to which editor name), written from this repo's callers.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType;
        }
        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public Collection<EditorClassInfo> Editors { get; } = new Collection<EditorClassInfo>();

        /// <summary>A new repository item of the editor registered under <paramref name="editorTypeName"/>, or null.</summary>
        public RepositoryItem CreateRepositoryItem(string editorTypeName)
        {
            var info = Editors.LastOrDefault(e => e.Name == editorTypeName);
            return info?.PropertiesType == null ? null : (RepositoryItem)Activator.CreateInstance(info.PropertiesType);
        }
        /// <summary>A new editor registered under <paramref name="editorTypeName"/>, or null.</summary>
        public System.Windows.Forms.Control CreateEditor(string editorTypeName)
        {
            var info = Editors.LastOrDefault(e => e.Name == editorTypeName);
            return info?.EditorType == null ? null : (System.Windows.Forms.Control)Activator.CreateInstance(info.EditorType);
        }
    }
}
