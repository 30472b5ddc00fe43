using System;
using System.Text;
using System.IO;

namespace K3Daten.Data
{
    public class TextDatei
    {
        /// <summary>
        /// Liest eine Textdatei und gibt den Inhalt als string wieder.
        /// Bei Fehler wir ein emptyString übermittelt. Es kann also nicht zwischen
        /// einer leeren und einer nicht vorhandenen Datei unterschieden werden.
        /// </summary>
        /// <param name=“sFilename”>Dateiname + Pfad</param>
        /// <returns>Inhalt der Datei</returns>
        public string ReadFile(string sFilename)
        {
            string sText = "";

            // A missing file gives an empty string, the same result as an empty file.
            if (File.Exists(sFilename))
            {
                // Encoding.Default is the system ANSI code page, so files written elsewhere in
                // UTF-8 may read wrongly.
                StreamReader sr = new StreamReader(sFilename,System.Text.Encoding.Default); 
                sText = sr.ReadToEnd();
                sr.Close();
            }

            return sText;
        }

        /// <summary>
        /// Schreibt einen string in eine Textdatei. eine vorhandene Datei wird gelöscht.
        /// </summary>
        /// <param name=“sFilename”>Dateiname + Pfad</param>
        public void WriteFile(string sFilename, string sLines)
        {
            // Overwrites an existing file and writes UTF-8, unlike the readers which use
            // Encoding.Default.
            StreamWriter sw = new StreamWriter(sFilename);
            sw.Write(sLines);
            sw.Close();
        }

        /// <summary>
        /// Hängt angegebenen Text an die vorhandene Datei an oder erstellt sie neu.
        /// </summary>
        /// <param name=“sFilename”>Dateiname + Pfad</param>
        public void Append(string sFilename, string sLines)
        {
            StreamWriter sw = new StreamWriter(sFilename, true);
            sw.Write(sLines);
            sw.Close();
        }

        /// <summary>
        /// Liest eine Zeile aus der Datei. Ist die Datei nicht vorhanden wird ein EmptyString übermittelt.
        /// </summary>
        /// <param name=“sFilename”>Dateiname + Pfad</param>
        /// <param name=“iLine”>Nummer der Zeile, beginnend bei 1</param>
        /// <returns>Zeile als string</returns>
        public string ReadLine(string sFilename, int iLine)
        {
            string sText = "";
            // Counts lines read so far; after the loop it is below iLine only if the file ended
            // first.
            float fActual = 0;
            if (File.Exists(sFilename))
            {
                StreamReader sr = new StreamReader(sFilename,System.Text.Encoding.Default);
                while (!sr.EndOfStream && fActual < iLine)
                {
                    fActual++;
                    sText = sr.ReadLine();
                }
                sr.Close();
                // Too few lines gives an empty string rather than the last line read; iLine 0 or
                // less also returns empty.
                if (fActual < iLine)
                    sText = "";
            }
            return sText;
        }

        /// <summary>
        /// Schreibt einen string in eine bestimmte Zeile der Datei. Ist die Zeilennummer größer
        /// als die vorhandenen Zeilen, so wird die Datei mit Leerzeilen bis zu "iLine" aufgefüllt.
        /// </summary>
        /// <param name=“sFilename”>Dateiname + Pfad</param>
        /// <param name=“iLine”>Nummer der Zeile, beginnend bei 1</param>
        /// <param name=“sLines”>Neuer Inhalt für die Zeile</param>
        /// <param name=“bReplace”>True: Alte Zeile wird überschrieben | False: Neue Zeile wird eingefügt, der Rest rutscht runter</param>
        public void WriteLine(string sFilename, int iLine, string sLines, bool bReplace)
        {
            string sFile = "";
            if (File.Exists(sFilename))
            {
                StreamReader sr = new StreamReader(sFilename,System.Text.Encoding.Default);
                sFile = sr.ReadToEnd();
                sr.Close();
            }

            // Splits only on CRLF; a file with bare LF endings becomes one single entry.
            string[] sr2 = {"\r\n"};
            string[] sarry = sFile.Split(sr2,StringSplitOptions.None);

            // Example: "a\r\nb" splits to 2 entries; iLine 2 replaces "b", iLine 4 takes the else
            // branch.
            if (sarry.Length >= iLine)
            {
                // Insert mode puts the new text before the old line, pushing the rest down.
                if (!bReplace)
                    sarry[iLine-1] = sLines + "\r\n" + sarry[iLine-1];
                else
                    sarry[iLine - 1] = sLines;
                sFile = "";
                for (int i = 0; i < sarry.Length-1; i++)
                {
                    sFile = sFile + sarry[i] + "\r\n";
                }
                // The last entry gets no trailing CRLF, so the file ending is kept as it was.
                sFile = sFile + sarry[sarry.Length - 1];
            }
            else
            {
                //Falls die Datei zu kurz ist mit Leerzeilen auffüllen
                for (int i = 0; i < (iLine - sarry.Length); i++)
                    sFile = sFile + "\r\n";
                // Example: 2 entries and iLine 4 add 2 CRLFs, putting the text on line 4; an empty
                // or missing file still splits to one entry.
                sFile = sFile + sLines;
            }

            // Writes back the whole file in UTF-8, even if it was read in the ANSI code page.
            StreamWriter sw = new StreamWriter(sFilename);
            sw.Write(sFile);
            sw.Close();
        }



    }
}
