/*
 * Appends a list of objects to a semicolon-separated CSV file, one line per object, with the
 * public properties of T as columns. The file is named fileName plus ".csv" and is placed in
 * PathToSave, or in the application base directory when PathToSave is empty. A header of property
 * names is written only when the file does not exist yet, so repeated calls add rows under the
 * first header.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using K3Daten;

namespace K3Daten.commonExtensions
{
    public static class ExportData
    {
        public static void ExportCsv<T>(List<T> genericList, string fileName, string PathToSave = "")
        {
            var sb = new StringBuilder();
            string Path = AppDomain.CurrentDomain.BaseDirectory;
            if (!string.IsNullOrEmpty(PathToSave))
                Path = PathToSave;
            var filePath = System.IO.Path.Combine(Path, fileName + ".csv");
            string toLoadString = "";


            PropertyInfo[] infos = typeof(T).GetProperties();
            //Kopf schreiben wenn Datei nicht exisitiert
            if (!File.Exists(filePath))
            {
                var Fs = File.Create(filePath);
                Fs.Close();
                foreach (PropertyInfo info in typeof(T).GetProperties())
                {
                    toLoadString = toLoadString + info.Name + "; ";
                }
                // Removes the separator and space left after the last property name.
                toLoadString = toLoadString.Substring(0, toLoadString.Length - 2);
                sb.AppendLine(toLoadString);
                TextWriter tw = new StreamWriter(filePath, true);
                tw.Write(sb.ToString());
                tw.Close();
            }

            //Es geht los
            foreach (var obj in genericList)
            {

                sb = new StringBuilder();
                toLoadString = "";
                foreach (PropertyInfo info in infos)
                {
                    // A null property value becomes an empty column.
                    toLoadString = toLoadString + info.GetValue(obj, null)?.ToString() + "; ";
                }
                toLoadString = toLoadString.Substring(0, toLoadString.Length - 2);
                sb.AppendLine(toLoadString);
                // Each row opens the file in append mode and closes it again.
                TextWriter tw = new StreamWriter(filePath, true);
                tw.Write(sb.ToString());
                tw.Close();
            }
        }
    }
}
