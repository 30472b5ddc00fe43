/*
 * Holds the logged-in user's ID, name and company in process-wide static members.
 */
namespace K3Daten;

using DevExpress.Xpo;
using System.Runtime.CompilerServices;

internal class LoggedInPersonHelper
{
}

public static class LoggedInUserIdent
{
    public static int ID { get; set; }
    public static string User { get; set; }
    public static string Company;
}
