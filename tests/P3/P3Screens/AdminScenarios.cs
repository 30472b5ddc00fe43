using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using KursOrganizer;
using P3;

namespace K3.Tests.P3Screens
{
    /// <summary>
    /// The admin entries (tile Admin, then an entry of P3Admin's accordion): each scenario opens its screen as a
    /// user does, uses it, and writes what it shows.
    /// </summary>
    internal static partial class Screens
    {
        /// <summary>Opens the tile Admin and clicks the accordion entry with that text; the screen it opened.</summary>
        private static Control ClickAdmin(string entry)
        {
            P3Admin admin = (P3Admin)ClickTile("Admin");
            AccordionControl accordion = admin.accordionControl1;
            Rectangle row = ((Dictionary<AccordionControlElement, Rectangle>)Get(accordion, "rowBounds")).First(r => r.Key.Text == entry).Value;
            Call(accordion, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, row.X + 20, row.Y + row.Height / 2, 0));
            Pump();
            TabbedView tabs = (TabbedView)Get(admin, "tabbedView1");
            Console.WriteLine("admin document=" + tabs.ActiveDocument?.Caption + " control=" + tabs.ActiveDocument?.Control?.GetType().FullName);
            return tabs.ActiveDocument?.Control;
        }

        private static SimpleButton Button(Control screen, string text) => All(screen).OfType<SimpleButton>().First(b => b.Text == text);

        /// <summary>Tarif | Vertragskonfiguration: the tariff "Alt" deleted, "Jahresabo" for 480 added, saved.</summary>
        private static void AdminTarife()
        {
            Control screen = ClickAdmin("Tarif | Vertragskonfiguration");
            Dump(screen);
            FocusRow(screen, "gridControlTarife", "Description", "Alt");
            Answer(DialogResult.Yes);
            Click(screen, "btnLoeschen");
            Pump();
            Click(screen, "btnNeu");
            SetCell(screen, "gridControlTarife", "ID", "0", "Grundpreis", "480");
            SetCell(screen, "gridControlTarife", "ID", "0", "Bezeichnung", "Jahresabo");
            Click(screen, "btnSpeichern");
            Dump(screen);
        }

        /// <summary>Produktkonfiguration: the product "Beratungsstunde" for 90 added, saved.</summary>
        private static void AdminProdukte()
        {
            Control screen = ClickAdmin("Produktkonfiguration");
            Dump(screen);
            Click(screen, "btnNeu");
            SetCell(screen, "gridControlProducts", "Produktname", "", "Verkaufspreis", "90");
            SetCell(screen, "gridControlProducts", "Produktname", "", "Produktname", "Beratungsstunde");
            Click(screen, "btnSpeichern");
            Dump(screen);
        }

        /// <summary>Finanzen: the open item of Huber booked as paid on 15.01.2030.</summary>
        private static void AdminFinanzen()
        {
            Control screen = ClickAdmin("Finanzen");
            Dump(screen);
            FocusRow(screen, "gridControlOffenePosten", "Buchungsvermerk1", "KDNR Huber");
            Find<DateEdit>(screen, "dateEditBezahltAm").EditValue = new DateTime(2030, 1, 15);
            Click(screen, "btnZahlungBuchen");
            Pump();
            Dump(screen);
        }

        /// <summary>Vertragsverwaltung: the contract of Huber marked as expired, saved.</summary>
        private static void AdminVertraege()
        {
            Control screen = ClickAdmin("Vertragsverwaltung");
            Dump(screen);
            SetCell(screen, "gridControlVertraege", "Person", "Huber, Karl", "abgelaufen", true);
            Click(screen, "btnSpeichern");
        }

        /// <summary>Benutzerverwaltung: karl gets the password "neu123" and the right Mitgliedschaft, saved.</summary>
        private static void AdminBenutzer()
        {
            Control screen = ClickAdmin("Benutzerverwaltung");
            Dump(screen);
            FocusRow(screen, "gridControlBenutzer", "Loginname", "karl");
            Find<TextEdit>(screen, "textEditPasswort").Text = "neu123";
            Click(screen, "btnPasswort");
            PropertyGrid rights = Find<PropertyGrid>(screen, "propertyGridRechte");
            Console.WriteLine("rights of karl: Mitgliedschaft=" + ((UserProperties)rights.SelectedObject).Mitgliedschaft);
            ((UserProperties)rights.SelectedObject).Mitgliedschaft = UserProperties.Rechte.ZugriffAn;
            Click(screen, "btnSpeichern");
        }

        /// <summary>Programm Einstellungen: the customer's name changed to "Muster AG", saved.</summary>
        private static void AdminEinstellungen()
        {
            Control screen = ClickAdmin("Programm Einstellungen");
            CProperties settings = (CProperties)Find<PropertyGrid>(screen, "propertyGridEinstellungen").SelectedObject;
            Console.WriteLine("settings NameDesKunden=" + settings.NameDesKunden);
            settings.NameDesKunden = "Muster AG";
            Click(screen, "btnSpeichern");
        }

        /// <summary>Grundlagentexte: the contact method "Fax" added to KontaktArt, saved.</summary>
        private static void AdminGrundlagentexte()
        {
            Control screen = ClickAdmin("Grundlagentexte (Legacy)");
            Dump(screen);
            Click(screen, "btnNeu");
            SetCell(screen, "gridControlTabelle", "Methode", "", "Methode", "Fax");
            Click(screen, "btnSpeichern");
            Dump(screen);
        }

        /// <summary>Arbeitszeiten Übersicht: the work times of all users.</summary>
        private static void AdminArbeitszeiten()
        {
            Dump(ClickAdmin("Arbeitszeiten Übersicht"));
        }

        /// <summary>Vorlagen: the template "Brief" gets a new text, saved.</summary>
        private static void AdminVorlagen()
        {
            Control screen = ClickAdmin("Vorlagen");
            Dump(screen);
            RichEditControl text = All(screen).OfType<RichEditControl>().First();
            Console.WriteLine("template text=" + text.Text);
            text.Text = "Liebe Kundin, lieber Kunde";
            Button(screen, "Speichern").PerformClick();
            Dump(screen);
        }

        /// <summary>
        /// Datei Manager: the file of the environment variable P3_ADMIN_FILE added, "Brief.rtf" exported beside it
        /// (as Brief-export.rtf), "alt.txt" deleted.
        /// </summary>
        private static void AdminDateimanager()
        {
            string file = Environment.GetEnvironmentVariable("P3_ADMIN_FILE");
            Control screen = ClickAdmin("Datei Manager");
            Dump(screen);
            WhenDialog(dialog => AnswerFileDialog(dialog, file));
            Click(screen, "btnHinzufuegen");
            FocusRow(screen, "gridControlDateien", "DocName", "Brief.rtf");
            WhenDialog(dialog => AnswerFileDialog(dialog, Path.Combine(Path.GetDirectoryName(file), "Brief-export.rtf")));
            Click(screen, "btnExportieren");
            FocusRow(screen, "gridControlDateien", "DocName", "alt.txt");
            Answer(DialogResult.Yes);
            Click(screen, "btnLoeschen");
            Pump();
            Dump(screen);
        }

        /// <summary>A file dialog answered with that file, as a user types its name and presses the dialog's button.</summary>
        private static void AnswerFileDialog(Form dialog, string file)
        {
            Console.WriteLine("Dialog: " + dialog.Text);
            FileDialog owner = (FileDialog)Get(dialog, "owner");
            ((ComboBox)FileDialogField(owner, "fileNameComboBox")).Text = file;
            ((Button)FileDialogField(owner, "openSaveButton")).PerformClick();
        }

        private static object FileDialogField(FileDialog owner, string name) => typeof(FileDialog).GetField(name, Members).GetValue(owner);

        /// <summary>Benutzerverwaltung clicked by a user without the right AdminBenutzer.</summary>
        private static void AdminBenutzerOhneRecht()
        {
            ClickAdmin("Benutzerverwaltung");
        }
    }
}
