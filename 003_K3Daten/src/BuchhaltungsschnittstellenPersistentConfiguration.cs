/*
 * Holds the accounting-interface settings as static, process-wide state for the KursOrganizer,
 * Abacus and DATEV account charts and interface properties, along with two DATEV lookup
 * dictionaries. Callers assign these properties before use. Only CommonKontenrahmen creates a
 * default on first read; every other property stays null until it is set. kundennummerErsetzung
 * reads the global ESR flag and then either passes the customer number through or has
 * getDebitorenNummerAbacus map the name's first letter to a debtor account in
 * AbacusKontenrahmenConfig.
 */
using AbacusSchnittstelle;
using DatevSchnittstelle;
using KursOrganizer;
using System;
using System.Collections.Generic;

namespace MITETOR.classes
{
    public class BuchhaltungsschnittstellenPersistentConfiguration
    {
        /// <summary>
        /// This field is public, so code that reads it directly skips the lazy creation in
        /// CommonKontenrahmen and can see null.
        /// </summary>
        public static KursOrganizer.CKontenRahmen _CommonKontenrahmen;

        /// <summary>
        /// The first read creates an empty chart and caches it, so later reads share that instance
        /// until a setter replaces it. Setting null causes the next read to create a fresh chart.
        /// </summary>
        public static KursOrganizer.CKontenRahmen CommonKontenrahmen
        {
            get
            {
                if (_CommonKontenrahmen == null)
                    _CommonKontenrahmen = new KursOrganizer.CKontenRahmen();
                return _CommonKontenrahmen;
            }
            set
            {
                _CommonKontenrahmen = value;
            }
        }

        /// <summary>
        /// This has no lazy default, so it is null until assigned. getDebitorenNummerAbacus
        /// dereferences it unconditionally.
        /// </summary>
        private static AbacusSchnittstelle.CKontenRahmen _AbacusKontenrahmenConfig;

        public static AbacusSchnittstelle.PropertiesForAbacus AbacusSchittstellenConfig
        {
            get
            {
                return _AbacusSchittstellenConfig;
            }
            set
            {
                _AbacusSchittstellenConfig = value;
            }
        }

        public static AbacusSchnittstelle.CKontenRahmen AbacusKontenrahmenConfig
        {
            get
            {
                return _AbacusKontenrahmenConfig;
            }
            set
            {
                _AbacusKontenrahmenConfig = value;
            }
        }

        private static AbacusSchnittstelle.PropertiesForAbacus _AbacusSchittstellenConfig;
        private static DatevSchnittstelle.CKontenRahmen _DatevKontenrahmenConfig;
        private static DatevSchnittstelle.PropertiesForDatev _DatevSchnittstellenConfig;

        public static DatevSchnittstelle.PropertiesForDatev DatevSchnittstellenConfig
        {
            get
            {
                return _DatevSchnittstellenConfig;
            }
            set
            {
                _DatevSchnittstellenConfig = value;
            }
        }

        /// <summary>
        /// This is initialized once, when the type is first used, and is shared by all callers in
        /// the process. Add throws on a duplicate key, while the indexer overwrites an existing
        /// entry.
        /// </summary>
        public static Dictionary<string, DatevSchnittstelle.PropertiesForDatev> DatevDictionary = new Dictionary<string, DatevSchnittstelle.PropertiesForDatev>();

        public static DatevSchnittstelle.CKontenRahmen DatevKontenrahmenConfig
        {
            get
            {
                return _DatevKontenrahmenConfig;
            }
            set
            {
                _DatevKontenrahmenConfig = value;
            }
        }

        /// <summary>
        /// This is shared process-wide like DatevDictionary and maps a string key to a DATEV
        /// account chart.
        /// </summary>
        public static Dictionary<string, DatevSchnittstelle.CKontenRahmen> DatevKontenrahmenDictionary = new Dictionary<string, DatevSchnittstelle.CKontenRahmen>();

        /// <summary>
        /// The replacement applies only when ESRNutzeKontenrahmenAbacusSchnittstelle equals
        /// boolTrue; any other value returns kundennummer unchanged. Example: with the flag on and
        /// kundenname "Meier", the result is AbacusKontenrahmenConfig.M_Debitoren rendered as a
        /// string, and kundennummer is ignored.
        /// </summary>
        public static string kundennummerErsetzung(string kundennummer, string kundenname)
        {
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.ESRNutzeKontenrahmenAbacusSchnittstelle == CProperties.boolVal.boolTrue)
            {
                return getDebitorenNummerAbacus(kundenname).ToString();
            }
            else
                return kundennummer;
        }

        /// <summary>
        /// Preconditions: nachname must be non-null and non-empty, and AbacusKontenrahmenConfig
        /// must be assigned. Otherwise Substring or the property access throws. Example: "Keller"
        /// gives "k" and returns K_Debitoren.
        /// </summary>
        public static int getDebitorenNummerAbacus(string nachname)
        {
            // Only the first character is used, lowered with the current culture. An uppercase or
            // lowercase name therefore picks the same case, and a letter outside a–z, such as "Ö",
            // falls through to the default case.
            string buchstabe = nachname.Substring(0, 1).ToLower();

            int debitor = 0;

            switch (buchstabe)
            {
                case "a":
                    debitor = AbacusKontenrahmenConfig.A_Debitoren;
                    break;
                case "b":
                    debitor = AbacusKontenrahmenConfig.B_Debitoren;
                    break;
                case "c":
                    debitor = AbacusKontenrahmenConfig.C_Debitoren;
                    break;
                case "d":
                    debitor = AbacusKontenrahmenConfig.D_Debitoren;
                    break;
                case "e":
                    debitor = AbacusKontenrahmenConfig.E_Debitoren;
                    break;
                case "f":
                    debitor = AbacusKontenrahmenConfig.F_Debitoren;
                    break;
                case "g":
                    debitor = AbacusKontenrahmenConfig.G_Debitoren;
                    break;
                case "h":
                    debitor = AbacusKontenrahmenConfig.H_Debitoren;
                    break;
                case "i":
                    debitor = AbacusKontenrahmenConfig.I_Debitoren;
                    break;
                case "j":
                    debitor = AbacusKontenrahmenConfig.J_Debitoren;
                    break;
                case "k":
                    debitor = AbacusKontenrahmenConfig.K_Debitoren;
                    break;
                case "l":
                    debitor = AbacusKontenrahmenConfig.L_Debitoren;
                    break;
                case "m":
                    debitor = AbacusKontenrahmenConfig.M_Debitoren;
                    break;
                case "n":
                    debitor = AbacusKontenrahmenConfig.N_Debitoren;
                    break;
                case "o":
                    debitor = AbacusKontenrahmenConfig.O_Debitoren;
                    break;
                case "p":
                    debitor = AbacusKontenrahmenConfig.P_Debitoren;
                    break;
                case "q":
                    debitor = AbacusKontenrahmenConfig.Q_Debitoren;
                    break;
                case "r":
                    debitor = AbacusKontenrahmenConfig.R_Debitoren;
                    break;
                case "s":
                    debitor = AbacusKontenrahmenConfig.S_Debitoren;
                    break;
                case "t":
                    debitor = AbacusKontenrahmenConfig.T_Debitoren;
                    break;
                case "u":
                    debitor = AbacusKontenrahmenConfig.U_Debitoren;
                    break;
                case "v":
                    debitor = AbacusKontenrahmenConfig.V_Debitoren;
                    break;
                case "w":
                    debitor = AbacusKontenrahmenConfig.W_Debitoren;
                    break;
                case "x":
                    debitor = AbacusKontenrahmenConfig.X_Debitoren;
                    break;
                case "y":
                    debitor = AbacusKontenrahmenConfig.Y_Debitoren;
                    break;
                case "z":
                    debitor = AbacusKontenrahmenConfig.Z_Debitoren;
                    break;
                // Digits, umlauts, punctuation and a leading space all land here, so each of them
                // shares the Sonderzeichen_Debitoren account.
                default:
                    debitor = AbacusKontenrahmenConfig.Sonderzeichen_Debitoren;
                    break;
            }

            return debitor;
        }
    }
}
