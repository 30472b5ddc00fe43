/*
 * Runs as a console program. Main syncs contact data with a remote service, using an address and
 * login from the command line or from built-in defaults, and reports success. It then round-trips
 * one course-pool selection through KontaktInterface's serialize and deserialize methods and waits
 * for Enter. LoadAny is a separate interactive routine. It fetches entity pages by table name
 * through KontaktInterface.TryLoadAnyEntity and shows them on the console. It can also write them
 * to a timestamped text file, can pause between tables, and ends the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using KontactInterface.Models;
using KontactInterface;

namespace KontactInterface
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Welcome!!!");

            // The sync runs first and blocks; if it throws, the serialization check and the final
            // pause never run.
            // Base URL, e-mail and password of the service: the command line's, else the code's.
            KontaktInterface.SyncKontaktData(args.Length > 0 ? args[0] : "https://tutoring-service.example", args.Length > 1 ? args[1] : "k3@examplecorp.example", args.Length > 2 ? args[2] : "<password>");

            Console.WriteLine("Sync Finished Sucessfully!!!");


            TestSerializeSchoolGradesAndType();

            Console.ReadLine();
        }

        /// <summary>
        /// Builds a selection from the first school type in dataHelper's list, a grade from that
        /// type's MinGrade and GradeOffset, and the A-level degree. It then serializes the
        /// selection, reads it back and compares the name, grade and degree value. First() throws
        /// if the list is empty.
        /// </summary>
        static void TestSerializeSchoolGradesAndType()
        {

            SchoolType schoolType = dataHelper.serviceSchoolTypeList.First();
            SchoolGrade schoolGrade = new SchoolGrade(schoolType.MinGrade, schoolType.GradeOffset);
            SchoolDegree degree = SchoolDegree.FromValue(IcasKnownSchoolDegree.ALevel);

            string json1 =
                KontaktInterface.SerializeCoursePoolSelection(schoolType, schoolGrade, degree);

            KontaktInterface.TryDeserializeCoursePoolSelection(json1, out SchoolType schoolType2, out SchoolGrade schoolGrade2, out SchoolDegree degree2);
            // The comparison is kept only in ok; nothing prints it, so a mismatch is visible only
            // under a debugger.
            bool ok = schoolType2.Name == schoolType.Name && schoolGrade2.Grade == schoolGrade.Grade && degree2.Value == degree.Value;
        }

        /// <summary>
        /// doWriteResultsToFile starts a new report file and appends every table to it.
        /// promptForEnterAfterEach waits for a key and clears the screen after each table that
        /// returned data.
        /// </summary>
        private static void LoadAny(Boolean doWriteResultsToFile, Boolean promptForEnterAfterEach)
        {
            // Used only when the user types nothing; each name is passed unchanged to
            // TryLoadAnyEntity.
            string[] iCASorMySQLTABLENAMES =
                    {
                    "address", "application", "approval", "approval_limit", "approval_limit_counter", "area", "balance_account_allocation", "bank_account", "bonus", "cash_book", "center", "complaint", "complaint_event", "configuration", "contact", "contact_attribute", "contact_attribute_label", "contact_center", "contact_relation", "contract", "contract_break", "contract_item", "count_pupil_attendance_by_course", "coupon", "course", "course_member", "creditor", "debitor", "debitor_product_price", "document", "email", "emphasis", "enquiry", "enquiry_event", "event", "invoice", "invoice_item", "journal", "journal_cc", "mark", "mark_statistics", "message_template", "note", "payment", "payment_item", "period", "phone", "product", "product_option", "product_option_visibility", "product_price", "product_visibility", "pupil", "pupil_attendance", "pupil_attendance_adjustment", "pupil_progress_survey", "pupil_subject", "region", "reminder", "schedule", "schooltype", "sepa_mandate", "staff", "subject", "substitute", "substitute_offer", "teacher", "teacher_attendance", "teacher_subject", "tenant", "termination", "todo", "user", "vacation", "vacation_schedule"
                };

            string previousConsoleTitle = Console.Title;


            Console.WriteLine("ENTER a single table name you want to inspect, oder enter nothing to inspect all");
            Console.WriteLine("Then continue with ENTER");

            string singleTableFromUserInput = Console.ReadLine();
            // Whitespace-only input counts as no input and selects the full list; a typed name is
            // used untrimmed.
            bool hasUsersInput = !String.IsNullOrWhiteSpace(singleTableFromUserInput);

            string[] tableNames = hasUsersInput ? new string[] { singleTableFromUserInput } : iCASorMySQLTABLENAMES;


            String reportOutputFilePath = null;

            if (doWriteResultsToFile)
            {
                // The yyyy-MM-dd_HH-mm stamp means two runs in the same minute share one file
                // name, and WriteAllText then overwrites the earlier report. The folder must
                // already exist, or WriteAllText throws.
                reportOutputFilePath = $"C:\\_DatenTransfer\\Examplecorp\\DataDumps\\icas_entities_data_dump_{DateTime.Now:yyyy-MM-dd_HH-mm}.txt";

                File.WriteAllText(reportOutputFilePath, $"Inhalt EXAMPLECORP ICAS Datenbank \n\n", System.Text.Encoding.UTF8);
            }


            foreach (string tableName in tableNames)
            {

                List<Newtonsoft.Json.Linq.JObject> nonNullableResponse = KontaktInterface.TryLoadAnyEntity(tableName); ;

                // Null and an empty list are treated alike. The console note appears only for a
                // typed name, so a full scan lists just the tables with data, while the file
                // records every table.
                bool responseIsNullOrEmpty = nonNullableResponse == null || !nonNullableResponse.Any();

                if (responseIsNullOrEmpty)
                {
                    if (hasUsersInput)
                    {
                        Console.WriteLine("Not accessible or not existing: {0}", tableName);
                    }

                    if (doWriteResultsToFile)
                    {
                        File.AppendAllText(reportOutputFilePath, $"Tabelle {tableName}\n\n\tNOT EXISTING\n\n-----------------------------------------------------------\n\n", System.Text.Encoding.UTF8);
                    }

                    continue;
                }
                else
                {

                    Console.Title = $"Content {tableName}";
                    Console.WriteLine("Avaliable: {0}", tableName);
                    Console.WriteLine("BEGIN content: {0}", tableName);
                    Console.WriteLine();

                    int counter = 0;

                    // Each JObject is shown as one page, numbered from 1.
                    foreach (var table in nonNullableResponse)
                    {
                        Console.WriteLine("page {0}", ++counter);

                        Console.Write(table);
                    }

                    Console.Write($"\n\nEND content: {tableName}\n");

                    if (promptForEnterAfterEach)
                    {
                        Console.Write("\n\nWeiter mit beliebiger Taste\n\n");
                        Console.ReadKey();
                        Console.Clear(); // otherwise we will see the one loaded before since one will continue plus this is quite confusing 
                    }



                    if (doWriteResultsToFile)
                    {
                        File.AppendAllText(reportOutputFilePath, $"Tabelle {tableName}\n\n", System.Text.Encoding.UTF8);

                        foreach (var table in nonNullableResponse)
                        {
                            // Pages follow each other with no separator; this overload without an
                            // encoding also writes UTF-8.
                            File.AppendAllText(reportOutputFilePath, table.ToString());
                        }
                        File.AppendAllText(reportOutputFilePath, $"\n\n-----------------------------------------------------------\n\n", System.Text.Encoding.UTF8);
                    }


                }


            }
            // The title is restored only here, so an exception inside the loop leaves the last
            // table's title in place.
            Console.Title = previousConsoleTitle;

            if (doWriteResultsToFile)
            {
                ConsoleColor prevColor = Console.ForegroundColor;
                ConsoleColor prevColorBg = Console.BackgroundColor;
                Console.ForegroundColor = ConsoleColor.Red;
                Console.BackgroundColor = ConsoleColor.DarkBlue;
                Console.Write("\n\nICAS-Data was written into the file:\n");
                Console.ForegroundColor = ConsoleColor.Cyan;
                Console.Write($"    {reportOutputFilePath}\n\n");
                Console.BackgroundColor = prevColorBg;
                Console.ForegroundColor = prevColor;
            }


            Console.Write("\n\nWeiter mit beliebiger Taste\n\n");
            Console.ReadKey();
            // Ends the whole process after the final key press, so no code after a LoadAny call in
            // its caller runs.
            Environment.Exit(666);
        }

    }

}
