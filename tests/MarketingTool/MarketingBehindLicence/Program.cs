using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraBars.Navigation;
using K3Daten;
using MITETOR.classes;
using MITETOR.MarketingTool;

namespace K3.Tests.MarketingStart
{
    /// <summary>
    /// Runs the marketing tool's start behind its licence check, in the folder of this exe: the steps that the
    /// MarketingTool constructor takes after BuchungsserverLizenzCheck (MarketingTool.cs:334-357), the same calls
    /// in the same order (the empty serial table _dtSerial, which nothing reads, left out), on the window as the
    /// tool's translation mode creates it (new MarketingTool(true) runs
    /// InitializeComponent and the localisation only). A message box is answered as a user closes it, and its
    /// text is written to the output. After the start it writes what the start left, one "name=value" a line:
    /// the logged-in user, the mail account of the user's properties, the stored filters of the menu, the
    /// courses listed for new filters.
    ///   MarketingBehindLicence.exe            the start and the report
    ///   MarketingBehindLicence.exe show       the start, then the window with the first stored filter opened
    /// </summary>
    internal static class Program
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [STAThread]
        private static void Main(string[] args)
        {
            MessageBoxCloser closer = new MessageBoxCloser(text => Console.WriteLine("MessageBox: " + text));

            MarketingTool form = new MarketingTool(true);
            Start(form);
            Report(form);

            if (args.Length > 0 && args[0] == "show")
            {
                closer.Dispose();
                form.Shown += (s, e) => Call(form, "OnExistingFilterElementClick", ((AccordionControlElement)Get(form, "accElementGroupKnownFilters")).Elements.First(), EventArgs.Empty);
                Application.Run(form);
            }
        }

        private static void Start(MarketingTool form)
        {
            // :335-358
            Call(form, "InitDb");
            form.GetType().GetField("<DataPool>k__BackingField", Members).SetValue(form, new MarketingToolDataPool(XpoDefault.Session));
            LegacyData legacy = new LegacyData();
            legacy.ReadXml(Path.Combine(streamHelper.AssemblyDirectory, @"xml", "Legacy.xml"));
            globaleWerte.Instance().dsLegacy = legacy;
            VarList.Instance().addCompleteList(legacy);
            VarListExtended.Instance().addCompleteList(legacy);
            form.GetPropertiesFromDb();
            form.CreateMenuForExistingFilters();
            ((AccordionControlElement)Get(form, "accElementGroupNewFilters")).Expanded = true;
            DataCollections.LoadData();
        }

        private static void Report(MarketingTool form)
        {
            Console.WriteLine("User=" + login_helper.UserDictionary[Process.GetCurrentProcess().SessionId.ToString()]);
            eMailAccountData mail = globaleWerte.Instance().MailAccount;
            Console.WriteLine("MailAccount=" + mail.UserName + " " + mail.Smtp + ":" + mail.Port);
            foreach (AccordionControlElement element in ((AccordionControlElement)Get(form, "accElementGroupKnownFilters")).Elements)
                Console.WriteLine("Filter=" + element.Text);
            Console.WriteLine("Courses=" + string.Join(";", DataCollections.XpKursPool.Select(k => k.KursBezeichung)));
        }

        private static object Get(object target, string field) => target.GetType().GetField(field, Members).GetValue(target);

        private static void Call(object target, string method, params object[] arguments) => target.GetType().GetMethod(method, Members).Invoke(target, arguments);
    }
}
