/*
 * Builds address records from participant data and writes them to an XML file the user chooses.
 * The adressKind argument picks the source: a query on the given session for course leaders or for
 * participants, the caller's own list, or no records at all. Every record is mapped the same way.
 * The array is then serialized with XmlSerializer, the file is read back, and the text is
 * rewritten with adjacent quote pairs collapsed before overwriting the same file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq;
using System.IO;
using DevExpress.Xpo;

namespace K3Daten
{
  public  class AdressExportXML
    {
        /// <summary>
        /// The selectedPArticipants list is read only by the selectedList case. A null list throws
        /// there, before the try block, so that exception reaches the caller.
        /// </summary>
        public static void exportAdressdataToXML(DevExpress.Xpo.Session ses , adressKind kindOfAdresses , List<tblTeilnehmer> selectedPArticipants=null)
        {
            
            // The query is lazy, so each Where filter runs against the session only when its
            // foreach enumerates it.
            var tn = new XPQuery<tblTeilnehmer>(ses);
            
            All _all = new All();
            List<AllAdressat> _list = new List<AllAdressat>();

            switch (kindOfAdresses )
            {
                case adressKind.Courseleaders:
                    var v = tn.Where(c => c.CourseLeader == true);
                    foreach (var t in v)
                    {
                        AllAdressat adress = new AllAdressat {Anrede  = t.Anrede , EMail=t.getEMail };
                        // Gender becomes "m" when its lowercase text contains the German word for
                        // male. Any other or unknown value becomes "w".
                        if (t.Gender.ToLower().Contains("männlich")) 
                            adress.Geschlecht = "m"; 
                        else 
                            adress.Geschlecht  = "w";

                        adress.ID = t.TNID;
                        // The correspondence language is fixed to "Deutsch" for every exported
                        // record, whatever the participant's data says.
                        adress.Korrespondenzsprache = "Deutsch";
                        adress.Name = t.Nachname;
                        adress.Vorname = t.Vorname;
                        _list.Add(adress);

                    }

                    break; 

                case adressKind.Participants:
                    var x = tn.Where(c => c.Participant == true);
                    foreach (var t in x)
                    {
                        AllAdressat adress = new AllAdressat { Anrede = t.Anrede, EMail = t.getEMail };
                        if (t.Gender.ToLower().Contains("männlich"))
                            adress.Geschlecht = "m";
                        else
                            adress.Geschlecht = "w";

                        adress.ID = t.TNID;
                        adress.Korrespondenzsprache = "Deutsch";
                        adress.Name = t.Nachname;
                        adress.Vorname = t.Vorname;
                        _list.Add(adress);

                    }
                    break;

                // No records are added for this case, so the written file holds an empty Adressat
                // array.
                case adressKind.internalMemers:
                    break;

                case adressKind.selectedList:
                    
                        foreach (var t in selectedPArticipants  )
                        {
                        AllAdressat  adress = new AllAdressat { Anrede = t.Anrede , EMail= t.getEMail };
                            
                            if (t.Gender.ToLower().Contains("männlich"))
                                adress.Geschlecht = "m";
                            else 
                                adress.Geschlecht = "w";

                        adress.ID = t.TNID;
                        adress.Korrespondenzsprache = "Deutsch";
                        adress.Name = t.Nachname;
                        adress.Vorname = t.Vorname;
                        _list.Add(adress);
                    }


                    break;

            }
            

            _all.Adressat = _list.ToArray();
            
            // Any exception from the dialog, serialization or file access is caught and discarded,
            // so the method returns normally.
            try
            {
                SaveFileDialog save_fileDialog = new SaveFileDialog();
                save_fileDialog.Filter = "abacus xml (*.xml)|*.xml";

                save_fileDialog.FileName = "AddressToXML.xml";

                // Cancel shows a message and reopens the dialog, so the method continues only once
                // a file name is confirmed.
                while (save_fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
                {
                    MessageBox.Show("Sie können diese Funktion nicht abbrechen");
                }

                XmlSerializer serializer = new XmlSerializer(typeof(All ));
                using (var textWriter = new StreamWriter(save_fileDialog.FileName))
                {
                    serializer.Serialize(textWriter, _all );
                }
                // The reader is closed before File.WriteAllText writes to the same path.
                using (StreamReader sr = new StreamReader(save_fileDialog.FileName))
                {
                    String line = sr.ReadToEnd();
                    sr.Close();
                    sr.Dispose();
                    // A double quote next to a single quote is collapsed into the single quote,
                    // e.g. "'x'" becomes 'x'.
                    String line2 = line.Replace("\"'", "\'").Replace("'\"", "\'");
                    // This prints the text as serialized, before the replacement.
                    System.Console.WriteLine(line);
                    File.WriteAllText(save_fileDialog.FileName, line2);

                }
            }
            catch 
            {
            }
        }


        /// <summary>
        /// The values are numbered 1 to 4, so default(adressKind) is 0. Zero matches no case, and
        /// the file then gets an empty list.
        /// </summary>
        public enum adressKind
        {
            Courseleaders = 1 ,
            Participants = 2 ,
            internalMemers = 3,
            selectedList = 4
        };

    }
}
