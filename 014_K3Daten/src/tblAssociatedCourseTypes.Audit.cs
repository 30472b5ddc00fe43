/*
 * Writes the audit trail for associated course type records: after a save or during a delete,
 * UpdateAudit creates one Audit row for the record and one ModificationInfo row per collected
 * Change, commits when the session is a UnitOfWork, and then empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;

using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using K3Daten;

namespace K3Daten
{
    public partial class tblAssociatedCourseTypes : XPCustomObject
    {
        // Structure to represent a change
        struct Change
        {
            public string PropertyName;     // name of the property
            public string PrevValue;     // value of the property
            public string Value;            // value of the property
            public byte[] OldByte;
            public byte[] NewByte;
        }

        // list of changes
        private List<Change> changes = new List<Change>();

        // update the audit
        private void UpdateAudit(Action act)
        {
            // Insert and Delete audits are written even with an empty change list; only an Update
            // with nothing collected is skipped.
            if (act == Action.Update && changes.Count == 0)
                return;                      // no changes to update audit

            // create an audit on the session
            Audit a = new Audit(this.Session);
            a.Action = act;
            a.Date = DateTime.Now;
            // Combines class name and key, e.g. K3Daten.tblAssociatedCourseTypes followed by the
            // Guid key in parentheses.
            a.AuditedRecord = string.Format("{0}({1})",
                this.ClassInfo.FullName,
                this.Session.GetKeyValue(this)
                );
            a.AuditedTableName = this.ClassInfo.TableName;
            a.AuditedRecordID = (this.Session.GetKeyValue(this)).ToString();
            // Stores the operating system user name and login_helper.GetUser, separated by a
            // space.
            a.User = string.Format("{0} {1}",System.Environment.UserName,login_helper.GetUser);
            a.K3Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            a.Save();

            foreach (Change ch in changes)
            {
                // Log the change
                ModificationInfo modInfo = new ModificationInfo(this.Session);
                modInfo.Audit = a;
                modInfo.PropertyName = ch.PropertyName;
                modInfo.OldValue = ch.PrevValue;
                modInfo.NewValue = ch.Value;
                modInfo.OldBytes = ch.OldByte;
                modInfo.NewBytes = ch.NewByte;
                modInfo.Save();
            }

			// The type name check ignores case, so only sessions whose type name contains
			// "unitofwork" are committed here; any exception from the commit is swallowed and the
			// list is still cleared.
			try
			{
				var objType = Session.GetType();
				if (objType.Name.ToLower().Contains("unitofwork"))
				{
					UnitOfWork unitOfWork = (UnitOfWork)Session;
					unitOfWork.CommitChanges();
				}
			}
			catch { }

			// clear the changes
			changes.Clear();
        }
  
        protected override void OnSaved()
        {
            base.OnSaved();

            // update the audit with 'Insert' or 'Update'
            if (this.Session.IsNewObject(this))
                UpdateAudit(Action.Insert);
            else
                UpdateAudit(Action.Update);
        }

    }

}
