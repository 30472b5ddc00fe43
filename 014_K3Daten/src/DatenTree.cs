/*
 * Declares the flag, contact, task and mail enums shared in the K3Daten namespace.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Xpo;

namespace K3Daten
{
    public enum FlagStatus { Today, Tomorrow, ThisWeek, NextWeek, NoDate, Custom, Completed };
    public enum ContactTitle { None, Dr, Miss, Mr, Mrs, Ms, Prof };
    public enum ContactGender { Male, Female };
    public enum TaskCategory { HouseChores, Shopping, Office };

    /// <summary>
    /// Folders combine by bitwise OR. Because All is 0, HasFlag(All) is always true.
    /// </summary>
    [Flags]
    public enum MailFolder
    {
        All = 0,
        Announcements = 1,
        ASP = 2,
        WinForms = 4,
        IDETools = 8,
        Frameworks = 16,
        Deleted = 32,
        Custom = 1024
    }
    public enum MailType { Inbox, Deleted, Sent, Draft };
}
