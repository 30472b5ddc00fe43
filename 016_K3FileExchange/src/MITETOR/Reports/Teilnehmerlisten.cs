using K3.Reports;

namespace MITETOR.Reports
{
    // The customers' participant lists of one course date, chosen by customer name in FileSelector and
    // FileSelectorEmbed; their own layouts are not in the repository, so each is the default list under its name
    // (repAlsaviaBild's extra switch has no part in it).
    public class repTeilnehmerListeBelravia : repTeilnehmerlisteDefault { }
    public class repMeltezo : repTeilnehmerlisteDefault { }
    public class repTorrador : repTeilnehmerlisteDefault { }
    public class repGALDARAFirmaStadt : repTeilnehmerlisteDefault { }
    public class repLanmetor : repTeilnehmerlisteDefault { }
    public class repWBA : repTeilnehmerlisteDefault { }
    public class repAlsaviaBild : repTeilnehmerlisteDefault { public void loadForm(int autoIDKursDates, bool kundenOption) => loadForm(autoIDKursDates); }
}
