/*
 * Loads a semicolon-separated postal code file, read as ISO-8859-1 with a header row, into a
 * static list of code and description pairs taken from its first two columns.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using GenericParsing;
using System;


namespace K3Daten.ImportClasses
{
    public class ICAS_PLZ
    {


      /// <summary>
      /// The list is shared process-wide and is not cleared here, so importing twice appends every
      /// row again.
      /// </summary>
      public static List<IcasPlz> list = new List<IcasPlz>();



        public static void import(string pathToFile)
        {

            using (GenericParser parser = new GenericParser())
            {

                //Get content of the File as it contains
                //char which f.e. CsvReader cannot parse.
                string s = File.ReadAllText(pathToFile, Encoding.GetEncoding(28591));

                parser.SetDataSource(pathToFile, Encoding.GetEncoding(28591));
                String seperator = ";";

                parser.ColumnDelimiter = Convert.ToChar(";");
                parser.FirstRowHasHeader = true;
                parser.MaxBufferSize = 4096;
                // The parser limits reading to 15000 rows.
                parser.MaxRows = 15000;
                parser.TextQualifier = '\"';

                while (parser.Read())
                {
                    IcasPlz line = new IcasPlz();
                    line.PLZ = parser[0];

                    line.Description = parser[1];
                    list.Add(line);
                }

            }
        
        }
    }

    public class IcasPlz
    {
        public string PLZ { get; set; }
        public string Description { get; set; }
    }
}
