/*
 * Part of the ProjectsP3 control that keeps its German user-facing texts as static string fields:
 * confirmation questions for deleting, adding subordinate tasks and creating an offer, plus
 * notices about the calendar module, blocked deletion, missing first record and absent
 * appointments.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Security.Policy;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraScheduler;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using MITETOR;
using K3Daten;
using K3ExtendedSearch;
namespace MITETOR;

public partial class ProjectsP3 : XtraUserControl, IObserver
{
	/// <summary>
	/// These fields are static and not readonly, so reassigning one changes the text for every
	/// ProjectsP3 instance at once.
	/// </summary>
	private static string TLS_Kalendermodulmanuellladen = "Bitte laden Sie das Kalendermodul initial manuell, um diese Funktion zu nutzen.";

	private static string TLS_Eintragloeschen = "Möchten Sie den Eintrag wirklich löschen?";

	private static string TLS_Loeschennichtmoeglich = "Löschen nicht möglich. Es bestehen schon Beziehungen oder Einträge";

	/// <summary>
	/// Worded as a yes/no question about also adding all subordinate tasks.
	/// </summary>
	private static string TLS_AlleTaskshinzufuegen = "Möchten Sie alle untergeordneten Tasks auch hinzufügen?";

	private static string TLS_Datensatzerstellen = "Bitte erstellen Sie den ersten Datensatz, um das Fenster zu öffnen.";

	private static string TLS_Angeboterstellen = "Möchten Sie ein neues Angebot erstellen?";

	private static string TLS_KeineTermineVorhanden = "Keine Termine vorhanden";
}
