namespace K3.Reports
{
    // The customers' participant lists, chosen by customer name in FileSelector and FileSelectorEmbed; their own
    // layouts are not in the repository, so each is the default list under its name.
    public class repTeilnehmerliste : repTeilnehmerlisteDefault { }
    public class repTeilnehmerlisteKuLi : repTeilnehmerlisteDefault { }
    public class repGALSALIAErwachsene : repTeilnehmerlisteDefault { }
    public class repTeilnemerListeObnelia : repTeilnehmerlisteDefault { }
    public class repTeilnehmerlisteMehrKontaktDetails : repTeilnehmerlisteDefault { }
    public class repTNListALRENO : repTeilnehmerlisteDefault { }
    public class repTNDel : repTeilnehmerlisteDefault { }
    public class repTeilnehmerlisteSolsafen : repTeilnehmerlisteDefault { }
    public class repTeilnehmerlisteCyvezo : repTeilnehmerlisteDefault { }
    public class repTeilnehmerlisteRalbeTia : repTeilnehmerlisteDefault { }
    public class repTeilnehmerlisteUHd : repTeilnehmerlisteDefault { }
    public class repTORLARA : repTeilnehmerlisteDefault { }
    public class repFenvitecBasic : repTeilnehmerlisteDefault { }
    public class repMinedexStiftung : repTeilnehmerlisteDefault { }
}
