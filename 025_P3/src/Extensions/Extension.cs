/*
 * Finds the data-source row matching a lookup editor's key value, or null when none matches.
 */
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections;
using System.ComponentModel;

namespace Extensions
{
    public static class Extension

    {
        public static Object GetRowByKeyValue(this RepositoryItemSearchLookUpEdit edit, Object key)
        {
            // An IListSource such as a DataTable is unwrapped through GetList, and any other
            // source is used as a list directly.
            var src = edit.DataSource as IListSource;
            IList list;

            if (src != null)
            {
                list = src.GetList();
            }
            else
            {
                list = edit.DataSource as IList;
            }

            var index = edit.GetIndexByKeyValue(key);
            if (index < 0)
            {
                return null;
            }
            // The editor's index is applied directly to the unwrapped list.
            return list[index];
        }
    }
}
