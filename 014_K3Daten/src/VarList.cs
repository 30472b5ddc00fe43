/*
 * Builds a catalog that maps template placeholder tokens, written in angle brackets, to German
 * help texts that explain what each token inserts, and keeps that catalog in one dictionary that
 * callers share. Callers get the shared object through Instance, which creates it on first use.
 * They must call addCompleteList before reading varlist, because the dictionary starts empty.
 * addCompleteList fills it in one long run of Add calls grouped by document context, and it
 * returns at once on any later call that finds <JETZT> already present. When a DataSet is passed,
 * the rows of its KontaktArt table add contact-type tokens whose values are the normalized type
 * names rather than descriptions.
 */
namespace K3Daten
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Holds the placeholder catalog. There is no explicit constructor, so the compiler-supplied
    /// public default constructor exists alongside Instance. An object made with new gets its own
    /// empty dictionary, separate from the one Instance hands out, and stays empty until
    /// addCompleteList is called on that object.
    /// </summary>
    public class VarList
    {
        /// <summary>
        /// Populates varlist with the built-in placeholders and, when _dsLeagacy is not null, with
        /// tokens built from its KontaktArt rows. No built-in value is computed from data. Each one
        /// is a fixed key with fixed help text, often formed by concatenating a shared note kept in
        /// a local string. Dictionary.Add throws ArgumentException for a key that is already
        /// present. A collision therefore ends the run at that point, and the entries added before
        /// it stay in the dictionary.
        /// </summary>
        public void addCompleteList(System.Data.DataSet _dsLeagacy)
        {
            // This guard lets callers invoke the method repeatedly. <JETZT> is the second key
            // added, so once any run has passed that Add, every later call returns here instead of
            // reaching Add with keys that already exist. A later call with a different DataSet
            // therefore adds no new contact-type tokens. The catalog keeps whatever the first run
            // that got past <JETZT> produced.
            if (this.varlist.ContainsKey("<JETZT>"))
            {
                return;
            }

            // key and value are reused for every entry. Each block overwrites both and then passes
            // them to Add, so a pair reaches the dictionary only through the Add that follows its
            // own assignments. If an Add were moved above its assignments, it would resend the
            // previous block's key and throw ArgumentException. Keep each block as assign key,
            // assign value, then Add.
            string key;
            string value;
            // The date tokens open the catalog. Keys are matched exactly by the default ordinal,
            // case-sensitive comparer of Dictionary<string,string>. A lookup for
            // "<heutiges_datum>" or for "HEUTIGES_DATUM" without brackets would therefore not find
            // this entry. The angle brackets are part of every built-in key.
            key = "<HEUTIGES_DATUM>";
            value = "Fügt das heutige Datum hinzu";
            this.varlist.Add(key, value);

            // This is the sentinel key tested at the top of the method. Renaming it or moving its
            // Add changes when the early return applies. If the check and this key drift apart, a
            // second call would reach Add with existing keys and throw.
            key = "<JETZT>";
            value = "Fügt das heutige Datum und die Zeit hinzu";
            this.varlist.Add(key, value);

            // The value spells out the output layout (weekday, dd, month name, yyyy) only as help
            // text. Nothing in this class formats a date, so editing the wording changes the
            // description shown to users, not any generated output.
            key = "<HEUTIGES_DATUM_MONAT>";
            value = "Fügt das heutige Datum hinzu in der Schreibweise: Wochentag dd Monatsname yyyy";
            this.varlist.Add(key, value);

            // These are the personal fields of the selected record: salutation, letter salutation,
            // leading and trailing titles, names and customer number. The same stems recur later
            // with suffixes such as _RELATION, _BESTELLER, _VERANSTALTER or prefixes such as
            // ANGEBOT_ and U_. The dictionary treats each suffixed or prefixed form as an
            // unrelated key with its own text.
            key = "<ANREDE>";
            value = "Anrede";
            this.varlist.Add(key, value);

            key = "<BRIEFANREDE>";
            value = "Brief Anrede";
            this.varlist.Add(key, value);

            key = "<TITEL>";
            value = "Titel (Namenszusatz)";
            this.varlist.Add(key, value);

            key = "<NACHGESTELLTER_TITEL>";
            value = "Nachgestellter Titel";
            this.varlist.Add(key, value);

            key = "<NAME>";
            value = "Nachname";
            this.varlist.Add(key, value);

            key = "<VORNAME>";
            value = "Vorname";
            this.varlist.Add(key, value);

            key = "<KUNDENNUMMER>";
            value = "Kundennummer";
            this.varlist.Add(key, value);

            // There are four display-name variants. _REVERSE puts the first name before the last
            // name, and _FULLTITELS adds all titles, per the help texts. Each text also states
            // that companies get the company name instead. Combined, the two markers give plain,
            // _REVERSE, _FULLTITELS and _REVERSE_FULLTITELS, always in that order inside the key.
            key = "<DISPLAYNAME>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Nachname, Vorname - Bei Firmen: Firmenname";
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_REVERSE>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Vorname, Nachname - Bei Firmen: Firmenname";
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_FULLTITELS>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Nachname, Vorname mit allen Titeln - Bei Firmen: Firmenname";
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_REVERSE_FULLTITELS>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Vorname, Nachname mit allen Titeln - Bei Firmen: Firmenname";
            this.varlist.Add(key, value);

            // These tokens are described as returning lists. Qualifications and additional
            // qualifications are explained as semicolon-separated lists. The texts document the
            // separator for template authors; this class does not build any list.
            key = "<QUALIFIKATION>";
            value = "Gibt Qualifikationen in einer Semikolon liste zurück";
            this.varlist.Add(key, value);

            key = "<QUALIFIKATION_ZUSATZ>";
            value = "Gibt Zusatz Qualifikationen in einer Semikolon Liste zurück";
            this.varlist.Add(key, value);

            // Birth date and insurance number of the participant follow. These texts reappear word
            // for word in the ANGEBOT_ groups near the end, under both the orderer and the
            // contact-person keys.
            key = "<GEBURTSDATUM>";
            value = "Gibt das Geburtsdatum des Teilnehmers zurück";
            this.varlist.Add(key, value);

            key = "<VERSICHERTENNUMMER>";
            value = "Gibt die hinterlegte Versicherungsnummer bei der Krankenkasse zurück";
            this.varlist.Add(key, value);

            // This entry and the web account tokens that follow behave like the other built-in
            // entries: the stored value explains what the token inserts and holds none of the
            // inserted data.
            key = "<NAMENSZUSATZ_BEI_FIRMENNAMEN>";
            value = "Gibt den evtl. zusätzlichen Text bei einer Firmenadresse zurück";
            this.varlist.Add(key, value);

            key = "<WEBUSERNAME>";
            value = "Gibt ein evtl. vorhandenen Benutzernamen zu einem WebAccount eines normalen Benutzers zurück";
            this.varlist.Add(key, value);

            key = "<WEBPASSWORT>";
            value = "Gibt ein evtl. vorhandenes Passwort zu einem WebAccount eines normalen Benutzers zurück";
            this.varlist.Add(key, value);

            // Collective debtor number from an accounting-interface configuration. A twin key with
            // the _BESTELLER suffix appears in the orderer group further down and carries the
            // identical help text.
            key = "<DEBITORENKONTO_BUCHHALTUNG>";
            value = "Gibt eine evtl. vorhandene Sammeldebitorennummer aus einer Buchhaltungsschnittstellen Konfiguration zurück";
            this.varlist.Add(key, value);

            // Address block of the selected record. <STRASSE_INTERNATIONAL> is described as
            // formatting French street names in the required form. The plain and international
            // street pair recurs for relation, contact person, orderer, organizer, user and both
            // offer groups.
            key = "<STRASSE>";
            value = "Strasse";
            this.varlist.Add(key, value);

            key = "<STRASSE_INTERNATIONAL>";
            value = "Strasse mit dem Zusatz: französischen Strassennamen werden im erfoderlichen Format dargestellt ";
            this.varlist.Add(key, value);

            key = "<HAUSNUMMER>";
            value = "Hausnummer";
            this.varlist.Add(key, value);

            key = "<PLZ>";
            value = "PLZ";
            this.varlist.Add(key, value);

            key = "<LANDESKENNZEICHEN>";
            value = "Landeskennzeichen";
            this.varlist.Add(key, value);

            key = "<ORT>";
            value = "Ort";
            this.varlist.Add(key, value);

            // The help text says this field appears only when enabled in program settings. That
            // setting is not read here, so the entry is added regardless and the condition is
            // documentation only.
            key = "<ADRESSZUSATZ>";
            value = "Adresszusatz - falls in Programmeinstellungen aktiviert";
            this.varlist.Add(key, value);

            // Bank data of the customer account: legacy bank code and account number, holder when
            // different, and the account-holding institution, followed by IBAN and BIC.
            key = "<BLZ>";
            value = "Blz des Kundenkontos";
            this.varlist.Add(key, value);

            key = "<KTO>";
            value = "Kontonummer des Kunden";
            this.varlist.Add(key, value);

            key = "<INHABER>";
            value = "KontoInhaber des Kundenkontos (falls abweichend)";
            this.varlist.Add(key, value);

            key = "<INSTITUT>";
            value = "Kontoführendes Institut des Kundenkontos  ";
            this.varlist.Add(key, value);

            key = "<IBAN>";
            value = "IBAN des Kontoinhabers";
            this.varlist.Add(key, value);

            key = "<BIC>";
            value = "BIC des Kontoinhabers";
            this.varlist.Add(key, value);

            // The _X variants of the bank tokens carry exactly the same help texts as their
            // unsuffixed forms. For example, <BLZ_X> and <BLZ> both read "Blz des Kundenkontos",
            // so the key suffix is the only thing that tells them apart. The same _X pattern
            // recurs in the relation and CASH groups.
            key = "<BLZ_X>";
            value = "Blz des Kundenkontos";
            this.varlist.Add(key, value);

            key = "<KTO_X>";
            value = "Kontonummer des Kunden";
            this.varlist.Add(key, value);

            key = "<IBAN_X>";
            value = "IBAN des Kontoinhabers";
            this.varlist.Add(key, value);

            key = "<BIC_X>";
            value = "BIC des Kontoinhabers";
            this.varlist.Add(key, value);

            // Relation tokens. From here through <DISPLAYNAME_RELATION_REVERSE>, every help text
            // repeats the same definition. The relation is the record one level above the selected
            // one in the address-book hierarchy, or the record itself when it is already at the
            // top. Each copy is a separate literal rather than a shared variable, so a wording
            // change has to be made in each entry.
            key = "<ANREDE_RELATION>";
            value = "Anrede. Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<BRIEFANREDE_RELATION>";
            value = "Brief Anrede.  Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            // The stored text contains \r\n, a carriage return plus line feed, so wherever it is
            // displayed with line breaks honoured, the relation definition starts on a new line
            // after the field label.
            key = "<NAME_RELATION>";
            value = "Nachname.  Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<VORNAME_RELATION>";
            value = "Vorname. Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<KUNDENNUMMER_RELATION>";
            value = "Kundennummer. Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            // In the relation display names, a CRLF follows the name schema, so the schema sits on
            // its own line above the two-line relation definition. Editing the schema means
            // editing only the text before the first \r\n.
            key = "<DISPLAYNAME_RELATION>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Nachname, Vorname\r\n Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_RELATION_REVERSE>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Vorname Nachname\r\n Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            // The remaining relation tokens cover birth date, firm supplement and bank data.
            // Unlike the name tokens above, their texts do not repeat the relation definition, so
            // only the key shows that the related record is meant.
            key = "<GEBURTSDATUM_RELATION>";
            value = "Gibt das Geburtsdatum zurück";
            this.varlist.Add(key, value);

            key = "<NAMENSZUSATZ_BEI_FIRMENNAMEN_RELATION>";
            value = "Gibt den evtl. zusätzlichen Text bei einer Firmenadresse zurück";
            this.varlist.Add(key, value);

            // Relation bank data, plain first and then with _X. Inside the key the order is stem,
            // then _RELATION, then _X. A template must follow that order to match, because
            // <IBAN_X_RELATION> would not find this entry.
            key = "<IBAN_RELATION>";
            value = "IBAN des Kontoinhabers";
            this.varlist.Add(key, value);

            key = "<BIC_RELATION>";
            value = "BIC des Kontoinhabers";
            this.varlist.Add(key, value);

            key = "<BLZ_RELATION>";
            value = "Blz des Kundenkontos";
            this.varlist.Add(key, value);

            key = "<KTO_RELATION>";
            value = "Kontonummer des Kunden";
            this.varlist.Add(key, value);

            key = "<IBAN_RELATION_X>";
            value = "IBAN des Kontoinhabers";
            this.varlist.Add(key, value);

            key = "<BIC_RELATION_X>";
            value = "BIC des Kontoinhabers";
            this.varlist.Add(key, value);

            key = "<BLZ_RELATION_X>";
            value = "Blz des Kundenkontos";
            this.varlist.Add(key, value);

            key = "<KTO_RELATION_X>";
            value = "Kontonummer des Kunden";
            this.varlist.Add(key, value);

            key = "<INHABER_RELATION>";
            value = "KontoInhaber des Kundenkontos (falls abweichend)";
            this.varlist.Add(key, value);

            key = "<INSTITUT_RELATION>";
            value = "Kontoführendes Institut des Kundenkontos  ";

            // The _ONLY_RELATION tokens cover salutation, letter salutation and both display-name
            // orders. Their help texts are character-for-character copies of the plain _RELATION
            // texts above, so the key is the only thing that separates the two families.
            key = "<ANREDE_RELATION_ONLY_RELATION>";
            value = "Anrede. Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<BRIEFANREDE_RELATION_ONLY_RELATION>";
            value = "Brief Anrede.  Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_RELATION_ONLY_RELATION>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Nachname, Vorname\r\n Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_RELATION_REVERSE_ONLY_RELATION>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Vorname Nachname\r\n Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            // Health-insurer tokens. Each value is a short label followed by the same appended
            // sentence, which says the insurer's address is combined with data of the entered
            // participant. That sentence is repeated as a literal in each of the nine entries. For
            // example, <PLZ_KRANKENKASSE> stores "PLZ", a CRLF, then that sentence.
            key = "<ANREDE_KRANKENKASSE>";
            value = "Anrede" + "\r\nNutzt die Krankenkassen Adresse und  Daten des eingetragenen Teilnehmers. ";
            this.varlist.Add(key, value);

            key = "<BRIEFANREDE_KRANKENKASSE>";
            value = "BriefAnrede" + "\r\nNutzt die Krankenkassen Adresse und  Daten des eingetragenen Teilnehmers. ";
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_KRANKENKASSE>";
            value = "Zusammengesetzter Name (Nachname, Vorname) oder Firmenname" + "\r\nNutzt die Krankenkassen Adresse und  Daten des eingetragenen Teilnehmers. ";
            this.varlist.Add(key, value);

            key = "<STRASSE_KRANKENKASSE>";
            value = "Strasse" + "\r\nNutzt die Krankenkassen Adresse und  Daten des eingetragenen Teilnehmers. ";
            this.varlist.Add(key, value);

            key = "<HAUSNUMMER_KRANKENKASSE>";
            value = "Hausnummer" + "\r\nNutzt die Krankenkassen Adresse und  Daten des eingetragenen Teilnehmers. ";
            this.varlist.Add(key, value);

            key = "<PLZ_KRANKENKASSE>";
            value = "PLZ" + "\r\nNutzt die Krankenkassen Adresse und  Daten des eingetragenen Teilnehmers. ";
            this.varlist.Add(key, value);

            key = "<LANDESKENNZEICHEN_KRANKENKASSE>";
            value = "Landeskennzeichen" + "\r\nNutzt die Krankenkassen Adresse und  Daten des eingetragenen Teilnehmers. ";
            this.varlist.Add(key, value);

            key = "<ORT_KRANKENKASSE>";
            value = "Ort" + "\r\nNutzt die Krankenkassen Adresse und  Daten des eingetragenen Teilnehmers. ";
            this.varlist.Add(key, value);

            // The additional-info text carries the program-settings condition seen on
            // <ADRESSZUSATZ>, worded differently, and the insurer note is appended after it.
            key = "<ADRESSZUSATZ_KRANKENKASSE>";
            value = "Zusatzinfo, falls in den Programmeinstellungen aktiviert" + "\r\nNutzt die Krankenkassen Adresse und  Daten des eingetragenen Teilnehmers. ";
            this.varlist.Add(key, value);

            // Relation address tokens. The relation definition is repeated with small layout
            // differences between entries. For example, <STRASSE_RELATION> starts "Strasse. " then
            // CRLF, while <HAUSNUMMER_RELATION> continues on the same line. These texts are not
            // interchangeable with the earlier copies.
            key = "<STRASSE_RELATION>";
            value = "Strasse. \r\nRelation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<STRASSE_INTERNATIONAL_RELATION>";
            value = "Strasse International (mit französischem Strassenschema)\r\n Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<HAUSNUMMER_RELATION>";
            value = "Hausnummer. Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<PLZ_RELATION>";
            value = "PLZ. Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<LANDESKENNZEICHEN_RELATION>";
            value = "Landeskennzeichen\r\nRelation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            key = "<ORT_RELATION>";
            value = "Ort.\r\n Relation ist der Datensatz, der in der Adressbuch Hierarchie eins über dem ausgewählten Datensatzes steht.\r\n Sollte der Eintrag selbst die höchste Hierarchie hat, dann wird dieser Datensatz dargestellt.";
            this.varlist.Add(key, value);

            // <ADRESSZUSATZ_RELATION> stores the same text as the plain <ADRESSZUSATZ>, without
            // the relation definition, so its description alone does not reveal that the related
            // record is used.
            key = "<ADRESSZUSATZ_RELATION>";
            value = "Adresszusatz - falls in Programmeinstellungen aktiviert";
            this.varlist.Add(key, value);

            // Contact-person tokens for company entries. Apart from
            // <NAMENSZUSATZ_BEI_FIRMENNAMEN_FIRMA>, each help text explains that the contact
            // person is the record stored as contact person on a company entry in the address
            // book.
            key = "<ANREDE_ANSPRECHPARTNER_FIRMA>";
            value = "Anrede \r\nAnsprechpartner ist der Datensatz, der in der Adressbuch bei Firmeneinträgen als Ansprechpartner Datensatz hat.";
            this.varlist.Add(key, value);

            key = "<BRIEFANREDE_ANSPRECHPARTNER_FIRMA>";
            value = "BriefAnrede \r\nAnsprechpartner ist der Datensatz, der in der Adressbuch bei Firmeneinträgen als Ansprechpartner Datensatz hat.";
            this.varlist.Add(key, value);

            key = "<NAME_ANSPRECHPARTNER_FIRMA>";
            value = "Nachname \r\nAnsprechpartner ist der Datensatz, der in der Adressbuch bei Firmeneinträgen als Ansprechpartner Datensatz hat.";
            this.varlist.Add(key, value);

            key = "<VORNAME_ANSPRECHPARTNER_FIRMA>";
            value = "Vorname \r\nAnsprechpartner ist der Datensatz, der in der Adressbuch bei Firmeneinträgen als Ansprechpartner Datensatz hat.";
            this.varlist.Add(key, value);

            key = "<KUNDENNUMMER_ANSPRECHPARTNER_FIRMA>";
            value = "Kundennummer_relation \r\nAnsprechpartner ist der Datensatz, der in der Adressbuch bei Firmeneinträgen als Ansprechpartner Datensatz hat.";
            this.varlist.Add(key, value);

            // This key ends in _FIRMA without the _ANSPRECHPARTNER part used by its neighbours,
            // and its text is the plain firm-supplement description. Templates must use this exact
            // spelling, since no _ANSPRECHPARTNER_FIRMA form of it is added.
            key = "<NAMENSZUSATZ_BEI_FIRMENNAMEN_FIRMA>";
            value = "Gibt den evtl. zusätzlichen Text bei einer Firmenadresse zurück";
            this.varlist.Add(key, value);

            key = "<STRASSE_ANSPRECHPARTNER_FIRMA>";
            value = "Strasse \r\nAnsprechpartner ist der Datensatz, der in der Adressbuch bei Firmeneinträgen als Ansprechpartner Datensatz hat.";
            this.varlist.Add(key, value);

            key = "<STRASSE_INTERNATIONAL_ANSPRECHPARTNER_FIRMA>";
            value = "Strasse international \r\nAnsprechpartner ist der Datensatz, der in der Adressbuch bei Firmeneinträgen als Ansprechpartner Datensatz hat.";
            this.varlist.Add(key, value);

            key = "<HAUSNUMMER_ANSPRECHPARTNER_FIRMA>";
            value = "Hausnummer \r\nAnsprechpartner ist der Datensatz, der in der Adressbuch bei Firmeneinträgen als Ansprechpartner Datensatz hat.";
            this.varlist.Add(key, value);

            key = "<PLZ_ANSPRECHPARTNER_FIRMA>";
            value = "plz \r\nAnsprechpartner ist der Datensatz, der in der Adressbuch bei Firmeneinträgen als Ansprechpartner Datensatz hat.";
            this.varlist.Add(key, value);

            key = "<LANDESKENNZEICHEN_ANSPRECHPARTNER_FIRMA>";
            value = "Landeskennzeichen \r\nAnsprechpartner ist der Datensatz, der in der Adressbuch bei Firmeneinträgen als Ansprechpartner Datensatz hat.";
            this.varlist.Add(key, value);

            key = "<ORT_ANSPRECHPARTNER_FIRMA>";
            value = "Ort \r\nAnsprechpartner ist der Datensatz, der in der Adressbuch bei Firmeneinträgen als Ansprechpartner Datensatz hat.";
            this.varlist.Add(key, value);

            // Tokens for the current course. Most texts here end with the same sentence: the token
            // is usable whenever course information is present, for example in the central course
            // list, the booking mask or the OPOS list. That sentence is repeated as a literal. The
            // ZWEITKURS group later takes its shared text from local variables instead.
            key = "<KURSNAME>";
            value = "Kursname.\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSNAME_UNTERTITEL>";
            value = "Kursname Untertitel.\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // <KURSNAME_CAPITAL> has the same help text as <KURSNAME>. The _CAPITAL suffix is the
            // only mark of the capitalized form, and nothing in this class transforms any text.
            key = "<KURSNAME_CAPITAL>";
            value = "Kursname.\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSNUMMER>";
            value = "Kursnummer \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STARTDATUM>";
            value = "Startdatum des Kurses \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<ENDDATUM>";
            value = "Enddatum des Kurses \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // The weekday tokens pair with the start and end date tokens above. Their texts refer
            // to the weekday of the start date and of the last course date.
            key = "<STARTDATUM_WOCHENTAG>";
            value = "Wochentag des Startdatums \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<ENDDATUM_WOCHENTAG>";
            value = "Wochentag des letzten Kurstermins \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STARTZEIT>";
            value = "Start Uhrzeit des ersten Kurstermines \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<ENDZEIT>";
            value = "Uhrzeit an dem der letzte Kurstermins beendet ist \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // The help text states that the duration is in minutes and covers only the general
            // appointment length. This is description only, and the same text recurs on the
            // _KURSPOOL and STORNO_ duration tokens.
            key = "<DAUER>";
            value = "Dauer der Kurstermine - es wird nur die Dauer des allgemeinen Termines angegeben - in Minuten \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // These four entries are booking-bound. Each text contains the capitalized marker
            // BENÖTIGT EINE BUCHUNG, which says a booking must exist.
            // <TERMINE_DES_KURSES_AB_HEUTE> has the same text as the two booked-dates entries, so
            // only its key distinguishes it.
            key = "<ANZAHL_TERMINE_GEBUCHT_TEILNEHMER>";
            value = "Anzahl der derzeit tatsächlich gebuchten Kurseinheiten \r\n BENÖTIGT EINE BUCHUNG - Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<TERMINE_GEBUCHT_TEILNEHMER>";
            value = "Termine der derzeit tatsächlich gebuchten Kurseinheiten \r\n BENÖTIGT EINE BUCHUNG - Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<TERMINE_GEBUCHT_TEILNEHMER_OHNE_UHRZEIT>";
            value = "Termine der derzeit tatsächlich gebuchten Kurseinheiten \r\n BENÖTIGT EINE BUCHUNG - Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<TERMINE_DES_KURSES_AB_HEUTE>";
            value = "Termine der derzeit tatsächlich gebuchten Kurseinheiten \r\n BENÖTIGT EINE BUCHUNG - Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // The planned-unit count goes back to the unmarked course sentence; the booking marker
            // stops at the entry above.
            key = "<ANZAHL_TERMINE>";
            value = "Anzahl der derzeit geplanten Kurseinheiten \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // Venue tokens. <VERANSTALTUNGSORT_HNr> is mixed case, and lookups are case-sensitive,
            // so "<VERANSTALTUNGSORT_HNR>" would not match it. The same mixed-case HNr part
            // appears in the ZWEITKURS, STORNO and EMAILWEBANTWORT venue keys.
            key = "<VERANSTALTUNGSORT>";
            value = "Veranstaltungsort \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_OHNE_RAUM>";
            value = "Veranstaltungsort ohne Raum \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_STRASSE>";
            value = "Strassenname des Veranstaltungsortes \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_PLZ>";
            value = "PLZ des Veranstaltungsortes \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_HNr>";
            value = "Hausnummer des Veranstaltungsortes \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSSTADT>";
            value = "Stadt in der die Veranstaltung stattfindet \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_TELEFON>";
            value = "TElefonnummer der Location in der die Veranstaltung stattfindet \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // The picture token's text says the image is inserted at its original size unless
            // pixel values are set in program settings. <VERANSTALTUNGSORT_BILD2> only refers back
            // to this entry with a short cross-reference, so users must read this entry to learn
            // the sizing rule.
            key = "<VERANSTALTUNGSORT_BILD1>";
            value = "Das Bild, dass Sie bei diesem Veranstaltungsort kann eingefügt werden. Bitte beachten Sie, dass die Originalgröße wiedergegeben wird. Sonst können Sie in den Programmeinstellungen die Pixel eintragen. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_BILD2>";
            value = "siehe Bild1";
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_TEXTBAUSTEIN>";
            value = "Veranstaltungsort TEXTBAUSTEIN. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // Course-type text-block tokens. The _INHALT forms draw on the content text, and the
            // _NO_CARRIAGE_RETURN form is described as cutting off the trailing line break.
            // <KURSART_TEXTBAUSTEIN> and <KURSART_TEXTBAUSTEIN1> both carry the TEXTBAUSTEIN1
            // description.
            key = "<KURSART_TEXTBAUSTEIN_INHALT>";
            value = "Kursart TEXTBAUSTEIN aus Inhalt! \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN_INHALT_NO_CARRIAGE_RETURN>";
            value = "Kursart TEXTBAUSTEIN aus Inhalt! Am Ende wird der Zeilenumbruch abgeschnitten. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN>";
            value = "Kursart TEXTBAUSTEIN1 \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN1>";
            value = "Kursart TEXTBAUSTEIN1 \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN2>";
            value = "Kursart TEXTBAUSTEIN2 \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN3>";
            value = "Kursart TEXTBAUSTEIN3 \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN4>";
            value = "Kursart TEXTBAUSTEIN4 \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // The special-remark and target-group tokens use the text and target-group entries
            // stored with the course, if any. Twins with _KURSPOOL appear later with identical
            // texts.
            key = "<KURS_SPEZIALBEMERKUNG>";
            value = "Nutzt einen evtl. hinterlegten Text aus  \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURS_ZIELGRUPPEN>";
            value = "Nutzt die evtl. hinterlegten Zielgruppeneinträge  \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // Seat tokens for occupied and maximum participant places of the course. Both texts
            // describe current figures; no count is read in this class.
            key = "<BELEGTE_PLAETZE>";
            value = "Derzeit durch Teilnehmer belegte Kursplätze. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<MAX_PLAETZE>";
            value = "Maximale Anzahl an Teilnehmerplätzen. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // Course-leader tokens. The first entry returns only the first registered leader,
            // while the _ALLE forms return all of them. The _REVERSE text states the name order
            // first name then last name.
            key = "<KURSLEITER>";
            value = "Der 1. eingetragen Kursleiter wird wiedergegeben. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_ALLE>";
            value = "Alle eingetragen Kursleiter werden hier wiedergegeben. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // <TEILNEHMER_ALLE_MIT_RETURN> sits among the leader tokens but lists participants.
            // Its text limits it to those entered for the first course day.
            key = "<TEILNEHMER_ALLE_MIT_RETURN>";
            value = "Alle eingetragen Teilnehmer des ersten Kurstages werden hier wiedergegeben. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_ALLE_MIT_UND>";
            value = "Alle eingetragen Kursleiter werden hier wiedergegeben. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_ALLE_MIT_UND_REVERSE>";
            value = "Alle eingetragen Kursleiter werden hier wiedergegeben. Der Name wird dabei mit: Vorname Nachname gebildet \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // Price tokens. Each text warns in capitals that the regular selling price, or the
            // regular price per unit or surcharge per unit, is given and that customer-specific
            // discounts are ignored.
            key = "<KURS_BRUTTOBETRAG>";
            value = "BruttoBetrag - ACHTUNG GIBT DEN REGULÄREN VK AN. SPEZIELLE KUNDENRABATTE WERDEN HIER NICHT BERÜCKSICHTIGT\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURS_ALLE_PREISKATEGORIEN>";
            value = "Gibt alle hinterlegten Preiskategorien zu einer Kursart wieder - ACHTUNG GIBT DEN REGULÄREN VK AN. SPEZIELLE KUNDENRABATTE WERDEN HIER NICHT BERÜCKSICHTIGT\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURS_PREIS_JE_EINHEIT>";
            value = "BruttoBetrag - ACHTUNG GIBT DEN REGULÄREN PREIS JE EINHEIT AN. SPEZIELLE KUNDENRABATTE WERDEN HIER NICHT BERÜCKSICHTIGT\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURS_UMLAGE_EINTRITT_JE_EINHEIT>";
            value = "BruttoBetrag - ACHTUNG GIBT DEN REGULÄREN UMLAGEPREIS JE EINHEIT AN. SPEZIELLE KUNDENRABATTE WERDEN HIER NICHT BERÜCKSICHTIGT\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURS_ANMELDESCHLUSS>";
            value = "Gibt den Anmeldeschluss für den ausgewählten Kurs zurück.\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // An entry whose value is OBSOLET is still added, so its key stays present in varlist.
            // Only the text marks it as retired, and nothing prevents a template from using it.
            key = "<KURSDETAIL_LISTE>";
            value = "OBSOLET";
            this.varlist.Add(key, value);

            // Schedule list tokens: a horizontal date list in the form date1, date2 and so on, and
            // three table forms, the last adding the leaders of each appointment. The two
            // _MIT_UHRZEITEN forms, with and without _KURSBASIERT, share one text.
            key = "<KURSDETAIL_LISTE_DATUM_HORIZ>";
            value = "gibt eine Liste mit allen Kursterminen zurück im Format: Datum1, Datum2,...";
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_LISTE_TABELLE_MIT_UHRZEITEN>";
            value = "gibt eine Tabelle mit allen Kursterminen zurück im Format: Datum1 Uhrzeiten des Termines";
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_LISTE_TABELLE_MIT_UHRZEITEN_KURSBASIERT>";
            value = "gibt eine Tabelle mit allen Kursterminen zurück im Format: Datum1 Uhrzeiten des Termines";
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_LISTE_TABELLE_MIT_UHRZEITEN_KURSBASIERT_UND_KURSLEITER>";
            value = "gibt eine Tabelle mit allen Kursterminen zurück im Format: Datum1 Uhrzeiten des Termines. zusätzlich werden die Kusleiter der einzelnen Termine angezeigt.";
            this.varlist.Add(key, value);

            // Eight X_GKV tokens, numbered 1 to 8. Each text ties its token to one prevention
            // principle stored with the course and describes placing an X mark. The GKV1 to GKV8
            // entries below use the same principle for the same number; for example, 4 is
            // non-smoking in both families. Only the digit links the two.
            key = "<X_GKV1>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Reduzierung von Bewegungsmangel durch gesundheits-sportliche Aktivitäten";
            this.varlist.Add(key, value);

            key = "<X_GKV2>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vermeidung von Mangel-/Fehlernährung";
            this.varlist.Add(key, value);

            key = "<X_GKV3>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung von Stressbewältigungskompetenzen";
            this.varlist.Add(key, value);

            key = "<X_GKV4>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung des Nichtrauchens";
            this.varlist.Add(key, value);

            key = "<X_GKV5>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vorbeugung/Reduzierung spezieller gesundheitlicher Risiken durch geeignete Bewegungsprogramme";
            this.varlist.Add(key, value);

            key = "<X_GKV6>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vermeidung und Reduktion von Übergewicht";
            this.varlist.Add(key, value);

            key = "<X_GKV7>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung von Entspannung";
            this.varlist.Add(key, value);

            key = "<X_GKV8>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Gesundheitsgerechter Umgang mit Alkohol/Reduzierung des Alkoholkonsums";
            this.varlist.Add(key, value);

            // Plain-text forms of the same eight prevention principles. They keep the same
            // numbering, and their descriptions say they put the principle's text in place of the
            // X mark.
            key = "<GKV1>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Reduzierung von Bewegungsmangel durch gesundheits-sportliche Aktivitäten";
            this.varlist.Add(key, value);

            key = "<GKV2>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vermeidung von Mangel-/Fehlernährung";
            this.varlist.Add(key, value);

            key = "<GKV3>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung von Stressbewältigungskompetenzen";
            this.varlist.Add(key, value);

            key = "<GKV4>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung des Nichtrauchens";
            this.varlist.Add(key, value);

            key = "<GKV5>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vorbeugung/Reduzierung spezieller gesundheitlicher Risiken durch geeignete Bewegungsprogramme";
            this.varlist.Add(key, value);

            key = "<GKV6>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vermeidung und Reduktion von Übergewicht";
            this.varlist.Add(key, value);

            key = "<GKV7>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung von Entspannung";
            this.varlist.Add(key, value);

            key = "<GKV8>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Gesundheitsgerechter Umgang mit Alkohol/Reduzierung des Alkoholkonsums";
            this.varlist.Add(key, value);

            // Link tokens that place a link in the current document: direct booking, direct order
            // confirmation, the list of similar courses, the division overview and the course list
            // of a location.
            key = "<LINK_KURS_DIREKT_ANMELDUNG>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die direkte Buchung zu ermöglichen";
            this.varlist.Add(key, value);

            key = "<LINK_KURS_DIREKT_AUFTRAGSBESTAETIGUNG>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die direkte Auftragsbestätigung zu ermöglichen";
            this.varlist.Add(key, value);

            key = "<LINK_KURSART_KURSLISTE>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die Liste mit gleichartigen Kursen zu zeigen";
            this.varlist.Add(key, value);

            key = "<LINK_KURSSPARTE_UEBERSICHT>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die Liste mit den Spartenangeboten zu zeigen";
            this.varlist.Add(key, value);

            key = "<LINK_KURSLISTE_STANDORT>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die Liste mit den Kursangeboten am Standort zu zeigen";
            this.varlist.Add(key, value);

            // The _MIT_TN form is described as pre-filling participant data for existing customers
            // in the booking link.
            key = "<LINK_KURS_DIREKT_ANMELDUNG_MIT_TN>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die direkte Buchung zu ermöglichen - Füllt die Teilnehmerdaten bei Bestandskunden direkt aus";
            this.varlist.Add(key, value);

            key = "<LINK_CUSTOMER_SURVEY>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die direkte Buchung zu ermöglichen - Füllt die Teilnehmerdaten bei Bestandskunden direkt aus";
            this.varlist.Add(key, value);

            // Course-basics tokens: admission requirements, credit points and deviating teaching
            // units, each taken from the course basics per its text. The key is spelled
            // ZULASSUNGSVORRAUSSETZUNGEN with a double R. It is a different key from
            // <ANGEBOT_ZULASSUNGSVORAUSSETZUNG> near the end.
            key = "<ZULASSUNGSVORRAUSSETZUNGEN>";
            value = "Setzt die Zulassungsvoraussetungen, die in den Kursgrundlagen zu dem Kurs definiert wurden.";
            this.varlist.Add(key, value);

            key = "<CREDIT_POINTS>";
            value = "Setzt die Credit Points | Fortbildungspunkte, die in den Kursgrundlagen definiert wurden";
            this.varlist.Add(key, value);

            key = "<ABWEICHENDE_UNTERRICHTSEINHEITEN>";
            value = "Setzt die Anzahl der als unterschiedlich definierten Unterrichtseinheiten, die in den Kursgrundlagen definiert wurden.";
            this.varlist.Add(key, value);

            // Cost-center tokens. The second one is described as usable only in certain
            // configurations; that restriction is stated in text and not checked here.
            key = "<KURS_KOSTENSTELLE>";
            value = "Gibt die Kostenstelle aus";
            this.varlist.Add(key, value);

            key = "<KOSTENSTELLE_TERMINIERTER_KURS>";
            value = "Gibt die Kostenstelle eines ausgewählten Kurses aus - NUR in bestimmten Konfigurationen nutzbar ";
            this.varlist.Add(key, value);

            // The text gives the total length in hours plus hundredths. The same unit warning
            // appears on <GESAMTSTUNDEN_DES_KURSES_PERSONAL> in the staff group.
            key = "<KURS_GESAMTWERTUNTERRICHTSEINHEITEN>";
            value = "Gibt die gesamtlänge in Stunden + Hunderterminuten aus.";
            this.varlist.Add(key, value);

            // Course group, category and group-detail tokens. _KURSPOOL twins with identical texts
            // follow later.
            key = "<KURSGRUPPE>";
            value = "Gibt die Kursgruppe aus";
            this.varlist.Add(key, value);

            key = "<KURSKATEGORIE>";
            value = "Gibt die Kurskategorie aus";
            this.varlist.Add(key, value);

            key = "<KURSGRUPPENDETAIL>";
            value = "Gibt die Kursgruppen Details aus";
            this.varlist.Add(key, value);

            // Timetable list and credit-point figures in the course view. The open-points text
            // says the figure is computed from deviating course units and the number of cancelled
            // hours.
            key = "<STUNDENPLAN_TERMINE_UHRZEIT_KURSLEITER_RAUM_UE_STATUS>";
            value = "Erzeugt eine Terminliste mit den beschriebenen Eigenschaften.";
            this.varlist.Add(key, value);

            key = "<GENUTZTE_CREDITPOINTS_KURSVIEW>";
            value = "Erzeugt einen EIntrag mit den Creditpoints die bei offenen Terminen errechnet werden mit den beschriebenen Eigenschaften.";
            this.varlist.Add(key, value);

            key = "<OFFENE_CREDITPOINTS_KURSVIEW>";
            value = "Erzeugt einen Eintrag mit den noch zu vergebenden Creditpoints eines Kurses - wird berechnet durch abweichende Kurseinheiten und Anzahl gestrichener Stunden mit den beschriebenen Eigenschaften.";
            this.varlist.Add(key, value);

            // Shared notes for the second-course group. sameText1 says the token can describe any
            // current course the user chooses, and sameText2 adds that only the first course day
            // is used. Both start with \r\n, so appending them puts each note on a new line after
            // the label.
            string sameText1 = "\r\nDiese Variable können Sie benutzen, um Informationen zu einem beliebigen aktuellem Kurs Ihrer Wahl zu erstellen.";
            string sameText2 = "\r\nBitte beachten Sie, dass nur die Informationen des ersten Kurstages herangezogen werden.";

            // Worked value: "Kursname" + sameText1 gives "Kursname", a CRLF, then the any-course
            // sentence. Editing sameText1 changes the text of every entry that appends it at once,
            // which is the reason it is a variable.
            key = "<KURSNAME_ZWEITKURS>";
            value = "Kursname" + sameText1;
            this.varlist.Add(key, value);

            key = "<KURSNUMMER_ZWEITKURS>";
            value = "Kursnummer" + sameText1;
            this.varlist.Add(key, value);

            key = "<STARTDATUM_ZWEITKURS>";
            value = "Startdatum des Kurses" + sameText1;
            this.varlist.Add(key, value);

            key = "<ENDDATUM_ZWEITKURS>";
            value = "Letzter Tag des Kurses" + sameText1;
            this.varlist.Add(key, value);

            key = "<STARTDATUM_WOCHENTAG_ZWEITKURS>";
            value = "Wochentag des ersten Kurstermines" + sameText1;
            this.varlist.Add(key, value);

            key = "<ENDDATUM_WOCHENTAG_ZWEITKURS>";
            value = "Wochentag des letzten Kurstermines" + sameText1;
            this.varlist.Add(key, value);

            key = "<STARTZEIT_ZWEITKURS>";
            value = "Uhrzeit des ersten Kurstermines" + sameText1;
            this.varlist.Add(key, value);

            key = "<ENDZEIT_ZWEITKURS>";
            value = "Uhrzeit zu dem der letzte Kurstermines beendet sein wird." + sameText1;
            this.varlist.Add(key, value);

            key = "<ANZAHL_TERMINE_ZWEITKURS>";
            value = "Anzahl der derzeit geplanten Kurseinheiten" + sameText1;
            this.varlist.Add(key, value);

            // The venue entries append both notes, sameText1 then sameText2, so their text ends
            // with the first-day restriction. The name, date and time entries above append only
            // sameText1.
            key = "<VERANSTALTUNGSORT_ZWEITKURS>";
            value = "Ort des Kurses" + sameText1 + sameText2;
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_STRASSE_ZWEITKURS>";
            value = "Strasse des Kursortes" + sameText1 + sameText2;
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_PLZ_ZWEITKURS>";
            value = "PLZ des Kursortes" + sameText1 + sameText2;
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_HNr_ZWEITKURS>";
            value = "Hausnummer des Kursortes" + sameText1 + sameText2;
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSSTADT_ZWEITKURS>";
            value = "Stadt in dem die Veranstaltung stattfindet." + sameText1 + sameText2;
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_BILD1_ZWEITKURS>";
            value = "Das Bild, dass Sie bei diesem Veranstaltungsort kann eingefügt werden. Bitte beachten Sie, dass die Originalgröße wiedergegeben wird. Sonst können Sie in den Programmeinstellungen die Pixel eintragen." + sameText1 + sameText2;
            this.varlist.Add(key, value);

            // <VERANSTALTUNGSORT_BILD2_ZWEITKURS> appends neither note; its value is only a short
            // pointer to the picture-1 entry.
            key = "<VERANSTALTUNGSORT_BILD2_ZWEITKURS>";
            value = "siehe Bild 1";
            this.varlist.Add(key, value);

            key = "<VERANSTALTUNGSORT_TEXTBAUSTEIN_ZWEITKURS>";
            value = "Veranstaltungsort TEXTBAUSTEIN" + sameText1;
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN_ZWEITKURS>";
            value = "Kursart TEXTBAUSTEIN" + sameText1;
            this.varlist.Add(key, value);

            key = "<BELEGTE_PLAETZE_ZWEITKURS>";
            value = "Derzeit belegte Plätze im Kurs" + sameText1;
            this.varlist.Add(key, value);

            key = "<MAX_PLAETZE_ZWEITKURS>";
            value = "MaxPlaetze" + sameText1;
            this.varlist.Add(key, value);

            // The first-leader text adds that the leader may also be one set through web changes.
            key = "<KURSLEITER_ZWEITKURS>";
            value = "1. Kursleiter, der in der Planung eingetragen wurde (Oder zu diesem durch Webveränderungen gemacht wurde)" + sameText1;
            this.varlist.Add(key, value);

            key = "<KURS_BRUTTOBETRAG_ZWEITKURS>";
            value = "Brutto Betrag" + sameText1;
            this.varlist.Add(key, value);

            // Second-course link tokens. The ZWEITKURS part sits in different places in these
            // keys: after LINK_ or fused into ZWEITKURSART, ZWEITKURSSPARTE and ZWEITKURSLISTE.
            // Each key must be matched as written. The last entry, with _MIT_TN, appends neither
            // note.
            key = "<LINK_ZWEITKURS_DIREKT_ANMELDUNG>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die direkte Buchung zu ermöglichen" + sameText1 + sameText2;
            this.varlist.Add(key, value);

            key = "<LINK_ZWEITKURSART_KURSLISTE>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die Liste mit gleichartigen Kursen zu zeigen" + sameText1 + sameText2;
            this.varlist.Add(key, value);

            key = "<LINK_ZWEITKURSSPARTE_UEBERSICHT>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die Liste mit den Spartenangeboten zu zeigen" + sameText1 + sameText2;
            this.varlist.Add(key, value);

            key = "<LINK_ZWEITKURSLISTE_STANDORT>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die Liste mit den Kursangeboten am Standort zu zeigen" + sameText1 + sameText2;
            this.varlist.Add(key, value);

            key = "<LINK_ZWEITKURS_DIREKT_ANMELDUNG_MIT_TN>";
            value = "Setzt einen Link im aktuellen Dokument, um dem Teilnehmer die direkte Buchung zu ermöglichen - Füllt die Teilnehmerdaten bei Bestandskunden direkt aus";
            this.varlist.Add(key, value);

            // Course-pool tokens, each a _KURSPOOL copy of a current-course entry, mostly with the
            // identical text of its twin. In <KURSNAME_KURSPOOL_CAPITAL> the pool marker comes
            // before _CAPITAL, so the marker's position varies between keys.
            key = "<KURSNAME_KURSPOOL>";
            value = "Kursname.\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // <KURSNAME_UNTERTITEL_KURSPOOL> stores the plain course-name text rather than the
            // subtitle wording used by <KURSNAME_UNTERTITEL>.
            key = "<KURSNAME_UNTERTITEL_KURSPOOL>";
            value = "Kursname.\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSNAME_KURSPOOL_CAPITAL>";
            value = "Kursname.\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<DAUER_KURSPOOL>";
            value = "Dauer der Kurstermine - es wird nur die Dauer des allgemeinen Termines angegeben - in Minuten \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<ANZAHL_TERMINE_KURSPOOL>";
            value = "Anzahl der derzeit geplanten Kurseinheiten \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN_KURSPOOL>";
            value = "Kursart TEXTBAUSTEIN1 \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN1_KURSPOOL>";
            value = "Kursart TEXTBAUSTEIN1 \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN2_KURSPOOL>";
            value = "Kursart TEXTBAUSTEIN2 \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN3_KURSPOOL>";
            value = "Kursart TEXTBAUSTEIN3 \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURS_SPEZIALBEMERKUNG_KURSPOOL>";
            value = "Nutzt einen evtl. hinterlegten Text aus  \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // In this pair the _KURSPOOL marker stands before _NO_CARRIAGE_RETURN. The second text
            // says the content is given without a line break at the end.
            key = "<KURSART_TEXTBAUSTEIN_INHALT_KURSPOOL>";
            value = "Kursart TEXTBAUSTEIN aus Inhalt! \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURSART_TEXTBAUSTEIN_INHALT_KURSPOOL_NO_CARRIAGE_RETURN>";
            value = "Kursart TEXTBAUSTEIN aus Inhalt! OHNE Zeilenumbruch am Ende \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURS_ZIELGRUPPEN_KURSPOOL>";
            value = "Nutzt die evtl. hinterlegten Zielgruppeneinträge  \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<MAX_PLAETZE_KURSPOOL>";
            value = "Maximale Anzahl an Teilnehmerplätzen. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURS_BRUTTOBETRAG_KURSPOOL>";
            value = "BruttoBetrag - ACHTUNG GIBT DEN REGULÄREN VK AN. SPEZIELLE KUNDENRABATTE WERDEN HIER NICHT BERÜCKSICHTIGT\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURS_ALLE_PREISKATEGORIEN_KURSPOOL>";
            value = "Gibt alle hinterlegten Preiskategorien zu einer Kursart wieder - ACHTUNG GIBT DEN REGULÄREN VK AN. SPEZIELLE KUNDENRABATTE WERDEN HIER NICHT BERÜCKSICHTIGT\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURS_PREIS_JE_EINHEIT_KURSPOOL>";
            value = "BruttoBetrag - ACHTUNG GIBT DEN REGULÄREN PREIS JE EINHEIT AN. SPEZIELLE KUNDENRABATTE WERDEN HIER NICHT BERÜCKSICHTIGT\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<KURS_ANMELDESCHLUSS_KURSPOOL>";
            value = "Gibt den Anmeldeschluss für den ausgewählten Kurs zurück.\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // Course-pool forms of the eight X_GKV and eight GKV prevention tokens. Their texts
            // match the current-course ones number for number.
            key = "<X_GKV1_KURSPOOL>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Reduzierung von Bewegungsmangel durch gesundheits-sportliche Aktivitäten";
            this.varlist.Add(key, value);

            key = "<X_GKV2_KURSPOOL>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vermeidung von Mangel-/Fehlernährung";
            this.varlist.Add(key, value);

            key = "<X_GKV3_KURSPOOL>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung von Stressbewältigungskompetenzen";
            this.varlist.Add(key, value);

            key = "<X_GKV4_KURSPOOL>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung des Nichtrauchens";
            this.varlist.Add(key, value);

            key = "<X_GKV5_KURSPOOL>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vorbeugung/Reduzierung spezieller gesundheitlicher Risiken durch geeignete Bewegungsprogramme";
            this.varlist.Add(key, value);

            key = "<X_GKV6_KURSPOOL>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vermeidung und Reduktion von Übergewicht";
            this.varlist.Add(key, value);

            key = "<X_GKV7_KURSPOOL>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung von Entspannung";
            this.varlist.Add(key, value);

            key = "<X_GKV8_KURSPOOL>";
            value = "Setzt evtl ein X für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Gesundheitsgerechter Umgang mit Alkohol/Reduzierung des Alkoholkonsums";
            this.varlist.Add(key, value);

            key = "<GKV1_KURSPOOL>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Reduzierung von Bewegungsmangel durch gesundheits-sportliche Aktivitäten";
            this.varlist.Add(key, value);

            key = "<GKV2_KURSPOOL>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vermeidung von Mangel-/Fehlernährung";
            this.varlist.Add(key, value);

            key = "<GKV3_KURSPOOL>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung von Stressbewältigungskompetenzen";
            this.varlist.Add(key, value);

            key = "<GKV4_KURSPOOL>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung des Nichtrauchens";
            this.varlist.Add(key, value);

            key = "<GKV5_KURSPOOL>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vorbeugung/Reduzierung spezieller gesundheitlicher Risiken durch geeignete Bewegungsprogramme";
            this.varlist.Add(key, value);

            key = "<GKV6_KURSPOOL>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Vermeidung und Reduktion von Übergewicht";
            this.varlist.Add(key, value);

            key = "<GKV7_KURSPOOL>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Förderung von Entspannung";
            this.varlist.Add(key, value);

            key = "<GKV8_KURSPOOL>";
            value = "Setzt evtl den Klartext für ein Präventionsprizip, dass beim Kurs hinterlegt wurde. Hier: Gesundheitsgerechter Umgang mit Alkohol/Reduzierung des Alkoholkonsums";
            this.varlist.Add(key, value);

            key = "<ZULASSUNGSVORRAUSSETZUNGEN_KURSPOOL>";
            value = "Setzt die Zulassungsvoraussetungen, die in den Kursgrundlagen zu dem Kurs definiert wurden.";
            this.varlist.Add(key, value);

            key = "<CREDIT_POINTS_KURSPOOL>";
            value = "Setzt die Credit Points | Fortbildungspunkte, die in den Kursgrundlagen definiert wurden";
            this.varlist.Add(key, value);

            key = "<ABWEICHENDE_UNTERRICHTSEINHEITEN_KURSPOOL>";
            value = "Setzt die Anzahl der als unterschiedlich definierten Unterrichtseinheiten, die in den Kursgrundlagen definiert wurden.";
            this.varlist.Add(key, value);

            // Organizer display name for the course-pool context. The non-pool
            // <DISPLAYNAME_VERANSTALTER> further down appends the organizer note; this one does
            // not.
            key = "<DISPLAYNAME_VERANSTALTER_KURSPOOL>";
            value = "Zusammengesetzter Name (Nachname, Vorname).";
            this.varlist.Add(key, value);

            key = "<KURSGRUPPE_KURSPOOL>";
            value = "Gibt die Kursgruppe aus";
            this.varlist.Add(key, value);

            key = "<KURSKATEGORIE_KURSPOOL>";
            value = "Gibt die Kurskategorie aus";
            this.varlist.Add(key, value);

            key = "<KURSGRUPPENDETAIL_KURSPOOL>";
            value = "Gibt die Kursgruppen Details aus";
            this.varlist.Add(key, value);

            // Shared note for contract-bound tokens. It says they cannot be used in templates of
            // the master-data module or general communication, because no contract data is
            // reachable there, and that they are meant for invoices. It has no leading line break,
            // so "…die Buchung gilt." + sametext3 joins as "gilt.Diese…" directly after the
            // period.
            string sametext3 = "Diese Variable kann nicht für Vorlagen genutzt werden, die direkt im Stammdatenmodul und in der allgemeinen Kommunikation genutzt werden sollen. Da von dort kein Zugriff auf spezielle Vertragsdaten genommen werden kann.\r\nEigentlich sind diese Variablen für Rechnungen vorgesehen";

            // First and last booked date, each plain, with weekday and with start time. The block
            // is then repeated with _VERTRAGSBASIS. All twelve entries share one of two texts,
            // first or last, so only the keys tell the six forms apart.
            key = "<ERSTER_GEBUCHTER_KURSTERMIN>";
            value = "Erster Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<ERSTER_GEBUCHTER_KURSTERMIN_MIT_WOCHENTAG>";
            value = "Erster Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<ERSTER_GEBUCHTER_KURSTERMIN_MIT_STARTZEIT>";
            value = "Erster Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<LETZTER_GEBUCHTER_KURSTERMIN>";
            value = "Letzter Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<LETZTER_GEBUCHTER_KURSTERMIN_MIT_WOCHENTAG>";
            value = "Letzter Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<LETZTER_GEBUCHTER_KURSTERMIN_MIT_STARTZEIT>";
            value = "Letzter Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<ERSTER_GEBUCHTER_KURSTERMIN_VERTRAGSBASIS>";
            value = "Erster Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<ERSTER_GEBUCHTER_KURSTERMIN_MIT_WOCHENTAG_VERTRAGSBASIS>";
            value = "Erster Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<ERSTER_GEBUCHTER_KURSTERMIN_MIT_STARTZEIT_VERTRAGSBASIS>";
            value = "Erster Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<LETZTER_GEBUCHTER_KURSTERMIN_VERTRAGSBASIS>";
            value = "Letzter Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<LETZTER_GEBUCHTER_KURSTERMIN_MIT_WOCHENTAG_VERTRAGSBASIS>";
            value = "Letzter Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<LETZTER_GEBUCHTER_KURSTERMIN_MIT_STARTZEIT_VERTRAGSBASIS>";
            value = "Letzter Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            key = "<BEARBEITUNGSGEBUEHR_BUCHUNG>";
            value = "Erster Kurstermin, für den die Buchung gilt." + sametext3;
            this.varlist.Add(key, value);

            // Membership and contract tokens: the name of the membership, tariff or discount card,
            // the mandate reference, purchased units, expiry and start dates, registration type
            // and payment method. Each appends sametext3.
            key = "<MITGLIEDSCHAFT>";
            value = "Name der Mitgliedschaft, des Tarifes oder der Rabattkarte." + sametext3;
            this.varlist.Add(key, value);

            key = "<MANDATSREFERENZ_SEPA>";
            value = "generierte Mandatsreferenz des SEPA Verfahrens." + sametext3;
            this.varlist.Add(key, value);

            key = "<ANZAHL_EINTRITT>";
            value = "Anzahl der erworbenen Kurseinheiten" + sametext3;
            this.varlist.Add(key, value);

            key = "<VERFALLSDATUM>";
            value = "Datum zu dem das Produkt ausläuft." + sametext3;
            this.varlist.Add(key, value);

            key = "<STARTMITGLIEDSCHAFT>";
            value = "Datum an dem das Produkt gültig ist" + sametext3;
            this.varlist.Add(key, value);

            key = "<ANMELDEART>";
            value = "Anmeldeart" + sametext3;
            this.varlist.Add(key, value);

            key = "<ZAHLART>";
            value = "Zahlungsmethode" + sametext3;
            this.varlist.Add(key, value);

            // Tariff tokens: discount-card flag, base amount and its description, VAT, and VAT of
            // the base amount, all with the contract note.
            key = "<TARIF_IST_RABATTKARTE>";
            value = "Gibt an, ob es sich um eine Rabattkarte handelt" + sametext3;
            this.varlist.Add(key, value);

            key = "<TARIF_SOCKELBETRAGTEXT>";
            value = "SockebetragText" + sametext3;
            this.varlist.Add(key, value);

            key = "<TARIF_SOCKELBETRAG>";
            value = "SOCKELBETRAG" + sametext3;
            this.varlist.Add(key, value);

            key = "<TARIF_UMSATZSTEUER>";
            value = "Ust" + sametext3;
            this.varlist.Add(key, value);

            key = "<TARIF_UMSATZSTEUER_SOCKELBETRAG>";
            value = "UST des Sockelbetrages" + sametext3;
            this.varlist.Add(key, value);

            // The last three contract entries append no note: a tariff amount list, an entry for
            // what a membership contains, and a QR barcode of the contract number.
            key = "<TARIF_BETRAGSLISTE>";
            value = "erstellt eine Rechnungsliste";
            this.varlist.Add(key, value);

            key = "<IN_MITGLIEDSCHAFT_ENTHALTEN>";
            value = "noch zu beschreiben";
            this.varlist.Add(key, value);

            key = "<BARCODE_VERTRAGSNUMMER>";
            value = "erzeugt einen QRCode Barcode mit der Vertragsnummer an der angegebenen Stelle";
            this.varlist.Add(key, value);

            // Prefix for retired invoice tokens. Unlike the notes above it goes in front of the
            // label, and it ends with \r\n. For example, virtualOBSOLETE + "Rabatt" shows the
            // warning line first, then "Rabatt" on the next line.
            string virtualOBSOLETE = "OBSOLET! Bitte benutzen diese Variable NICHT MEHR!\r\n";

            key = "<RECHNUNG_NETTOBETRAG>";
            value = virtualOBSOLETE + "NettoBetrag";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_RABATT>";
            value = virtualOBSOLETE + "Rabatt";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_UMSATZSTEUER_VAT>";
            value = virtualOBSOLETE + "Steuer";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_UMSATZSTEUERBETRAG_VAT>";
            value = virtualOBSOLETE + "Steuer";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_BUCHUNGSTEXT>";
            value = virtualOBSOLETE + "Buchungstextbasal";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_BRUTTO>";
            value = virtualOBSOLETE + "Brutto";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_RABATTBETRAG_NETTO>";
            value = virtualOBSOLETE + "Brutto";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_RABATTBETRAG_BRUTTO>";
            value = virtualOBSOLETE + "Brutto";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_RE_NR>";
            value = virtualOBSOLETE + "FortlaufendeRENumb";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_BAREINNAHME>";
            value = virtualOBSOLETE + "Bareinnahme";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_ZAHLART>";
            value = virtualOBSOLETE + "Zahlungsart";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_VAT_HAUPTBETRAG>";
            value = virtualOBSOLETE + "Rechnungsliste";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_VAT_SOCKEL>";
            value = virtualOBSOLETE + "Rechnungsliste";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_VAT_IN_WAEHRUNG>";
            value = virtualOBSOLETE + "Rechnungsliste";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_BETRAGSLISTE>";
            value = virtualOBSOLETE + "Rechnungsliste";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_BETRAGSLISTE_OHNE_MWST>";
            value = virtualOBSOLETE + "Rechnungsliste ohne MWST";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_RABATTKARTENLISTE>";
            value = virtualOBSOLETE + "Rechnungsliste";
            this.varlist.Add(key, value);

            key = "<RECHNUNG_EXTRAKOSTEN>";
            value = virtualOBSOLETE + "Rechnungsliste";
            this.varlist.Add(key, value);

            // Shared note for receipt tokens. Its text says the token is meant only for documents
            // of type Beleg and that using it elsewhere aborts document creation. This class only
            // stores that text and performs no such check.
            string sameText1Cash = "\r\nDiese Variable ist nur für Dokumente der Gattung: Beleg vorgesehen. Falls Sie diese Variable in einer der anderen Vorlagen verwenden, wird die Erstellung des Dokumentes abgebrochen.";

            key = "<CASH_RECHNUNGSGESAMTBETRAG>";
            value = "Original Netto" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_ANZAHLTEILZAHLUNGEN>";
            value = "Anzahl Zahlungen" + sameText1Cash;
            this.varlist.Add(key, value);

            // Single payment amount. Per its text it is the whole invoice amount when no
            // instalments were agreed, and otherwise the instalment that is due.
            key = "<CASH_EINZELZAHLBETRAG>";
            value = "Der gesamte Rechungsbetrag, wenn keine Teilnzahlung vereinbart wurde. Bei Teilzahlung: der fällige Teilbetrag." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_ZAHLTERMIN>";
            value = "Ausfuehrungstermin" + sameText1Cash;
            this.varlist.Add(key, value);

            // Payment date plus an expected-receipt offset. The text names the settings parameter
            // ZahlungseingangInTagenErwartetNachAusfuehrungstermin as the source of the day count.
            key = "<CASH_ZAHLTERMIN_ZAHLUNGSEINGANG_ERWARTET_ZUM>";
            value = "Ausfuehrungstermin plus Berechnung des Eingangstermines über Programmeinstellungsparameter ZahlungseingangInTagenErwartetNachAusfuehrungstermin " + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_ZAHLMETHODE>";
            value = "Ausgewählte Zahlungsmethode bei der Produktbuchung" + sameText1Cash;
            this.varlist.Add(key, value);

            // Bank data of the account to be debited: bank code, BIC, IBAN, debit date, end-to-end
            // reference, running payment number and account. _X variants with the same texts
            // follow.
            key = "<CASH_BLZ>";
            value = "Blz, des Institutes, dass bei dieser Rechung belastet werden soll." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_BIC>";
            value = "BIC, des Institutes, dass bei dieser Rechung belastet werden soll." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_IBAN>";
            value = "IBAN, des Institutes, dass bei dieser Rechung belastet werden soll." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_ABBUCHUNG_ZUM>";
            value = "Der Tag an dem die Abbuchung im SEPA Verfahren angemeldet ist." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_ENDTOENDUSERREFERENCE>";
            value = "End To End Referenz im SEPA Verfahren." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_ZAHLNUMMER>";
            value = "Zahlnummer, ist die fortlaufende Zahlnummer bei Teilzahlungsbeträgen" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_KONTO>";
            value = "Konto, dass bei dieser Rechnung belastet werden soll" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_BLZ_X>";
            value = "Blz, des Institutes, dass bei dieser Rechung belastet werden soll." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_BIC_X>";
            value = "BIC, des Institutes, dass bei dieser Rechung belastet werden soll." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_IBAN_X>";
            value = "IBAN, des Institutes, dass bei dieser Rechung belastet werden soll." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_KONTO_X>";
            value = "Konto, dass bei dieser Rechnung belastet werden soll" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_KONTOINHABER>";
            value = "KontoInhaber, des Kontos, dass bei dieser Rechnung belastet werden soll." + sameText1Cash;
            this.varlist.Add(key, value);

            // Cash-payment token. The text quotes its two possible outputs, 'Barzahlung am:' and
            // 'bargeldlos am:'.
            key = "<CASH_BARZAHLUNG>";
            value = "Barzahlung - ergibt folgende Rückmeldung: 'Barzahlung am:' --- 'bargeldlos am:' " + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_BUCHUNGSVERMERK>";
            value = "Buchungsvermerk1" + sameText1Cash;
            this.varlist.Add(key, value);

            // Amount tokens: net and gross discounts, net amount and gross-plus-discount with
            // currency symbol, single-record gross, and three figures over the records grouped
            // under one invoice number.
            key = "<CASH_RABATT_NETTO>";
            value = "Rabatt" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_NETTOBETRAG>";
            value = "Betrag Netto inkl. Währungssymbol" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_BRUTTO_PLUS_RABATT>";
            value = "Gesamtsumme aus: Rechungssumme plus gegebene Rabatte inkl. Währungssymbol" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_RABATTBETRAG_BRUTTO>";
            value = "Rabatt" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_BRUTTOBETRAG>";
            value = "Der Betrag des einzelnen Datensatzes" + sameText1Cash;
            this.varlist.Add(key, value);

            // The group figures span all records grouped under one invoice number. Per the texts,
            // the total sums them and the remainder counts only what is still open.
            key = "<CASH_BRUTTOBETRAG_RECHNUNGSGRUPPE_GESAMTSUMME>";
            value = "Der Betrag aller, zu einer Rechnungsnummer gruppierten Datensätze" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_BRUTTOBETRAG_RECHNUNGSGRUPPE_RESTBETRAG>";
            value = "Der offene Restbetrag aller, zu einer Rechnungsnummer gruppierten Datensätze" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_BRUTTOBETRAG_DIFFERENZ_GUTSCHRIFT>";
            value = "Der Differenzbetrag zwischen Ursprungsrechnung (Gesamt - alle Einträge) und der einzelnen erstellten Gutschrift." + sameText1Cash;
            this.varlist.Add(key, value);

            // <CASH_VAT_BETRAG>, <CASH_LISTE> and, further on, <CASH_VAT_HAUPTBETRAG>,
            // <CASH_VAT_SOCKEL> and <CASH_BETRAGSLISTE> are added with do-not-use or OBSOLET texts
            // and no note. They remain present as keys.
            key = "<CASH_VAT_BETRAG>";
            value = "Bitte nicht benutzen.";
            this.varlist.Add(key, value);

            key = "<CASH_LISTE>";
            value = "OBSOLET";
            this.varlist.Add(key, value);

            // ESR tokens: short and long coding line, company account information, currency (EUR
            // or CHF per the text), and the amount formatted for the slip's fields.
            key = "<CASH_ESRCODIERZEILEKURZ>";
            value = "ESR Codier Zeile Kurz" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_ESRCODIERZEILELANG>";
            value = "ESR Codier Zeile Lang" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_ESREREF>";
            value = "ESR Konto Information des Unternehmens" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_ESRWAEHRUNG>";
            value = "Waehrung in der der ESR Schein erstellt wird. (EUR oder CHF)" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_ESR_BETRAG>";
            value = "Speziell für den ESR Schein formatierter Betrag. (Felder für den Zahlbetrag)" + sameText1Cash;
            this.varlist.Add(key, value);

            // Per its text, the database autoincrement number can serve as invoice number only
            // when multiple bookings never occur. <CASH_GROUPID_RECHNUNG> below is described as
            // valid with multiple bookings.
            key = "<CASH_ID>";
            value = "Automatisch generierte Nummer (Autoinkrement) der Datenbank. Kann für Rechnungsnummern genutzt werden, wenn es nie zu Mehrfachbuchungen kommt." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_MAHNSTUFE>";
            value = "Mahnstufe der Rechnung" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_VAT_HAUPTBETRAG>";
            value = "OBSOLET";
            this.varlist.Add(key, value);

            key = "<CASH_VAT_SOCKEL>";
            value = "OBSOLET";
            this.varlist.Add(key, value);

            // One-off amount tokens: description, net and gross of the base amount, each with the
            // receipt note.
            key = "<CASH_SOCKELTEXT>";
            value = "Beschreibung des Einmalbetrages" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_SOCKELNETTO>";
            value = "Nettobetrag des Einmalbetrages" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_SOCKELBRUTTO>";
            value = "Bruttobetrag des Einmalbetrages" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_BETRAGSLISTE>";
            value = "Spezielle Anpassung. Bitte nicht benutzen";
            this.varlist.Add(key, value);

            // Discount-card and extra-cost lists, described as unformatted and for emergency use
            // only.
            key = "<CASH_RABATTKARTENLISTE>";
            value = "Informationen zu den gewährten Rabattkarten. Nicht formatiert. Bitte nur im Notfall benutzen" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_EXTRAKOSTEN>";
            value = "Informationen zu den gebuchten Extrakosten. Nicht formatiert. Bitte nur im Notfall benutzen" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_VAT_IN_WAEHRUNG>";
            value = "Umsatzsteuer betrag inkl Währungssymbol" + sameText1Cash;
            this.varlist.Add(key, value);

            // Numbering tokens: invoice group number created at booking, credit-note number
            // created on demand, and origin invoice number and date. The last two are repeated
            // with _MAHNUNG.
            key = "<CASH_GROUPID_RECHNUNG>";
            value = "Rechungsnummer, die auch bei Mehrfachbuchungen gültig ist. Diese wird bei der Buchung erzeugt." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_GROUPID_GUTSCHRIFT>";
            value = "Gutschriftsnummer. Diese wird bei Bedarf erzeugt." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_URSPRUNGSRECHNUNGSNUMMER>";
            value = "Rechnungsnummer der Herkunft." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_URSPRUNGSRECHNUNGSDATUM>";
            value = "Rechnungsdatum des Ursprungsdokumentes." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_URSPRUNGSRECHNUNGSNUMMER_MAHNUNG>";
            value = "Rechnungsnummer der Herkunft." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_URSPRUNGSRECHNUNGSDATUM_MAHNUNG>";
            value = "Rechnungsdatum des Ursprungsdokumentes." + sameText1Cash;
            this.varlist.Add(key, value);

            // Quarter and year in which the invoice fell due.
            key = "<CASH_Q>";
            value = "Quartal in dem die Rechnung fällig wurde" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_J>";
            value = "Jahr in dem die Rechnung fällig wurde" + sameText1Cash;
            this.varlist.Add(key, value);

            // Correction notice and creation date of the invoice. Both texts mention cancellation
            // of a partial amount as the usual cause.
            key = "<CASH_KORREKTUR_HINWEIS>";
            value = "Gibt einen Text aus, der aussagt, dass diese Rechung verändert wurde. (Meist durch Anullierung eines Teilbetrages)." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_RECHNUNGSDATUM_DOKUMENTDATUM>";
            value = "Gibt das Datum aus an dem die Rechnung erzeugt wurde. (Meist durch Anullierung eines Teilbetrages)." + sameText1Cash;
            this.varlist.Add(key, value);

            // Contact person of a differing invoice recipient, last name first or, with _REVERSE,
            // first name first.
            key = "<CASH_ANSPRECHPARTNER_RECHNUNGSEMPFAENGER>";
            value = "Gibt einen Ansprechpartner aus, der zu dem (abweichenden) Rechnungsempfänger angezeigt wird. Format: Nachname, Vorname" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_ANSPRECHPARTNER_RECHNUNGSEMPFAENGER_REVERSE>";
            value = "Gibt einen Ansprechpartner aus, der zu dem (abweichenden) Rechnungsempfänger angezeigt wird. Format: Vorname Nachname" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<CASH_KRANKENKASSEN_EIGENANTEIL>";
            value = "Gibt den Eigenanteil an der Rechnungssumme aus." + sameText1Cash;
            this.varlist.Add(key, value);

            // Invoice lists for retroactive contracts, a company summary form, and per-appointment
            // detail tables that list base prices across several contracts.
            key = "<RECHNUNGSLISTE_CASHTERMINE_UNIFORM_VERTRAEGE>";
            value = "Gibt Eine Rechnungsliste für rückwirkende Vertäge aus." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_CASHTERMINE_UNIFORM_VERTRAEGE_UNTERNEHMEN>";
            value = "Gibt Eine Rechnungsliste für rückwirkende Vertäge aus. Dies ist eine spezielle Zusammenfassung für Firmenrechnungen." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<EINZELNACHWEIS_KUNDENABRECHNUNG_VERTRAEGE_NACHBERECHNUNG>";
            value = "Gibt Eine Rechnungsliste für rückwirkende Vertäge aus." + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<EINZELNACHWEIS_KUNDENABRECHNUNG_VERTRAEGE>";
            value = "Gibt einen Einzeldatennachweis als Tabelle aus, der die einzelnen Termine mit hinterlegtem Basispreis listet (Mehrvertragsfähig)." + sameText1Cash;
            this.varlist.Add(key, value);

            // From the processing fee through <RECHNUNGSLISTE_KOPIE_CASHTERMINE_UNIFORM>, no entry
            // appends sameText1Cash. The fee text ends with the course-information sentence
            // instead.
            key = "<CASH_BEARBEITUNGSGEBUEHR_BUCHUNG>";
            value = "Bearbeitungsgebühr, die in den Programmeinstellungen mit dem Bezahlverfahren hinterlegt sind\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<CASH_BEZAHLTER_BETRAG>";
            value = "Gibt den bereits bezahlten Betrag wieder";
            this.varlist.Add(key, value);

            key = "<CASH_OFFENER_BETRAG_AUS_TEILZAHLUNG>";
            value = "Gibt den noch offenen Betrag aus Teilzahlungen zurück";
            this.varlist.Add(key, value);

            key = "<CASH_KOSTENSTELLE>";
            value = "Gibt die Kostenstelle aus";
            this.varlist.Add(key, value);

            key = "<CASH_GUTSCHEINCODE>";
            value = "Gibt den Gutscheincode für einen gekauften und weitergebaren Gutschein aus";
            this.varlist.Add(key, value);

            // Full invoice list tokens: several layouts of the list of products, extras, multiple
            // bookings and total, two entries tied to an external accounting system's layout and
            // cancellation note, and a copy form.
            key = "<RECHNUNGSLISTE_CASHTERMINE_UNIFORM>";
            value = "Bitte benutzen Sie für die vollständige Rechnungsliste (Produkte, Extras, Mehrfachbuchungen, Summe)";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_CASHTERMINE_FORMAT2018>";
            value = "Bitte benutzen Sie diesen Platzhalter für die vollständige Rechnungsliste (Produkte, Extras, Mehrfachbuchungen, Summe)";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_CASHTERMINE_UNIFORM_SPECIAL_FORMAT>";
            value = "Bitte benutzen Sie für die vollständige Rechnungsliste (Produkte, Extras, Mehrfachbuchungen, Summe)";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_CASHTERMINE_UNIFORM_BMD_FORMAT>";
            value = "Erzeugt eine Rechnung für einen einzelnen Kurs, inkl. Rabatten - Vorlage: BMD System";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_CASHTERMINE_UNIFORM_BMD_KOMPLETTER_STORNOHINWEIS>";
            value = "Erzeugt einen Hinweis zum Bezahltstatus und dem weiteren Vorgehen bei Stornotarifen: BMD System";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_KOPIE_CASHTERMINE_UNIFORM>";
            value = "Bitte benutzen Sie für die vollständige Rechnungsliste (Produkte, Extras, Mehrfachbuchungen, Summe)";
            this.varlist.Add(key, value);

            // Payment-plan lists with instalments and dates. These two append sameText1Cash again.
            key = "<RECHNUNGSLISTE_CASHTERMINE_ZAHLUNGSPLAN>";
            value = "Dokumentiert einen evtl. vereinbarten Zahlungsplan mit den Einzelraten und Terminen" + sameText1Cash;
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_CASHTERMINE_ZAHLUNGSPLAN_ABWEICHENDE_TERMINE>";
            value = "Dokumentiert einen evtl. vereinbarten Zahlungsplan mit den Einzelraten und Terminen" + sameText1Cash;
            this.varlist.Add(key, value);

            // VAT breakdown by rate class, horizontal or vertical, with or without net amounts.
            // The texts give 0%, 7% and 19% as sample classes. _KOPIE forms and a compact invoice
            // summary, plain and copy, follow.
            key = "<RECHNUNGSLISTE_CASHTERMINE_UMSATZSTEUER_HORIZONTAL>";
            value = "Erstellt eine horizontale Liste, um die Umsatzseuerbeträge nach Klassen wiederzugeben (z.b. 0%,7%,19%)";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_CASHTERMINE_UMSATZSTEUER_VERTIKAL>";
            value = "Erstellt eine vertikale, um die Umsatzseuerbeträge nach Klassen wiederzugeben (z.b. 0%,7%,19%)";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_CASHTERMINE_UMSATZSTEUER_HORIZONTAL_NETTO>";
            value = "Erstellt eine horizontale Liste, um die Umsatzseuerbeträge und die Nettobeträge nach Klassen wiederzugeben (z.b. 0%,7%,19%)";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_CASHTERMINE_UMSATZSTEUER_VERTIKAL_NETTO>";
            value = "Erstellt eine vertikale, um die Umsatzseuerbeträge und die Nettobeträge nach Klassen wiederzugeben (z.b. 0%,7%,19%)";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSINFO_KOMPAKT>";
            value = "Kompakt Info zu Rechung";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_KOPIE_CASHTERMINE_UMSATZSTEUER_HORIZONTAL>";
            value = "Erstellt eine horizontale Liste, um die Umsatzseuerbeträge nach Klassen wiederzugeben (z.b. 0%,7%,19%)";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_KOPIE_CASHTERMINE_UMSATZSTEUER_VERTIKAL>";
            value = "Erstellt eine vertikale, um die Umsatzseuerbeträge nach Klassen wiederzugeben (z.b. 0%,7%,19%)";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSINFO_KOMPAKT_KOPIE>";
            value = "Kompakt Info zu Rechung";
            this.varlist.Add(key, value);

            // Note for single-appointment tokens. Per its text they work only with one specific
            // appointment and not in general invoice, course-list or similar templates.
            string sameText2Cash = "\r\nDiese Variablen sind ausschließlich für die Benutzung mit einem speziellen Termin vorgesehen. Bei generellen Vorlagen in der Rechnungslegeung, der Kursliste o.ä. können diese Variablen nicht genutzt werden";

            key = "<KURSDETAIL_STADT>";
            value = "Stadt in dem der Kurs stattfindet" + sameText2Cash;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_ORT>";
            value = "Veranstaltungsort und Raum" + sameText2Cash;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_START>";
            value = "Startdatum" + sameText2Cash;
            this.varlist.Add(key, value);

            // The end-date and end-weekday entries of this group are OBSOLET and carry no note.
            // The start date and start weekday keep it.
            key = "<KURSDETAIL_ENDE>";
            value = "OBSOLET";
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_START_WOCHENTAG>";
            value = "Wochentag Startdatum" + sameText2Cash;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_ENDE_WOCHENTAG>";
            value = "OBSOLET";
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_STARTZEIT>";
            value = "Uhrzeit des Beginns" + sameText2Cash;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_ENDEZEIT>";
            value = "Uhrzeit des Endes" + sameText2Cash;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_STUNDENBEZEICHNUNG>";
            value = "Beschreibung der Kursstunde" + sameText2Cash;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_DETAILTEXT>";
            value = "Ausführlicher Beschreibungstext der Kurseinheit" + sameText2Cash;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_KURSNUMMER>";
            value = "Kursnummer" + sameText2Cash;
            this.varlist.Add(key, value);

            // Cancellation date and reason of the appointment, then the leader of that lesson.
            key = "<KURSDETAIL_GESTRICHEN_AM>";
            value = "Datum an dem dieser Termin gestrichen wurde" + sameText2Cash;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_GESTRICHEN_WEIL>";
            value = "Streichungsgrund" + sameText2Cash;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_KURSLEITER>";
            value = "Kursleiter der Stunde" + sameText2Cash;
            this.varlist.Add(key, value);

            // Note for moved appointments. Each value starts with "in Vorbereitung." and a field
            // name such as KursOrtID or StartTime, followed by this note. The field names are
            // stored as plain text and are not resolved here.
            string sameTextVerschiebung = "\r\nGibt Informationen zu der Kurseinheit, die verschoben worden ist";

            key = "<KURSDETAIL_STADT_VERSCHIEBUNG>";
            value = "in Vorbereitung. KursOrtID" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_ORT_VERSCHIEBUNG>";
            value = "in Vorbereitung. KursRaumID" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_START_VERSCHIEBUNG>";
            value = "in Vorbereitung. StartTime" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            // START and STARTZEIT name the same field StartTime in their texts, and ENDE and
            // ENDEZEIT both name EndTime.
            key = "<KURSDETAIL_ENDE_VERSCHIEBUNG>";
            value = "in Vorbereitung. EndTime" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_STARTZEIT_VERSCHIEBUNG>";
            value = "in Vorbereitung. StartTime" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_ENDEZEIT_VERSCHIEBUNG>";
            value = "in Vorbereitung. EndTime" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_STUNDENBEZEICHNUNG_VERSCHIEBUNG>";
            value = "in Vorbereitung. DisplayedKursName" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_DETAILTEXT_VERSCHIEBUNG>";
            value = "in Vorbereitung. SchedulerMemo" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_KURSNUMMER_VERSCHIEBUNG>";
            value = "in Vorbereitung. Kursnummer" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_GESTRICHEN_AM_VERSCHIEBUNG>";
            value = "in Vorbereitung. DateKursstreichung" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_GESTRICHEN_WEIL_VERSCHIEBUNG>";
            value = "in Vorbereitung. StreichungsGrund" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            key = "<KURSDETAIL_KURSLEITER_VERSCHIEBUNG>";
            value = "in Vorbereitung. Kursleiter" + sameTextVerschiebung;
            this.varlist.Add(key, value);

            // Timetable of all a participant's appointments sorted by date. Its text allows it in
            // every document type.
            key = "<STUNDENPLAN>";
            value = "erzeugt eine Tabelle, die alle Termine eines Teilnehmers nach Datum sortiert listet. Kann in allen Dokumenttypen verwendet werden.";
            this.varlist.Add(key, value);

            // Attendance tokens intended for attendance certificates: attended units, missed units
            // and the total.
            key = "<KURSTERMINE_TEILNAHME>";
            value = "Teilnahme.\r\n ist speziell für Teilnahmebescheinigungen vorgesehen";
            this.varlist.Add(key, value);

            key = "<KURSTERMINE_NICHT_TEILNAHME>";
            value = "NichtTeilnahme.\r\n ist speziell für Teilnahmebescheinigungen vorgesehen";
            this.varlist.Add(key, value);

            key = "<KURSTERMINE_GESAMT>";
            value = "Gesamte Anzahl Kurseinheiten .\r\n ist speziell für Teilnahmebescheinigungen vorgesehen";
            this.varlist.Add(key, value);

            // Customer-specific entry whose text asks users not to use it.
            key = "<EINTRITTSPREISE_SPEZIAL>";
            value = "kundenspezifische Anpassung. Bitte nicht benutzen.";
            this.varlist.Add(key, value);

            // Leader appointment lists, horizontal and vertical, described as built for the e-mail
            // function of the planning mask.
            key = "<KURSLEITER_SPEZIAL_TERMINLISTE_HORIZ>";
            value = "Bitte ab Anfang 2013 einsetzten. Ist für die eMail Funktion der Planungsmaske konzipiert, um einem Kursleiter Termine eines Kurses zu übermitteln";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_SPEZIAL_TERMINLISTE_VERT>";
            value = "Bitte ab Anfang 2013 einsetzten. Ist für die eMail Funktion der Planungsmaske konzipiert, um einem Kursleiter Termine eines Kurses zu übermitteln";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_GKV_LISTE>";
            value = "erzeugt eine Tabelle, die auf dem GKV Formular genutzt wird";
            this.varlist.Add(key, value);

            // Voucher tokens: next free voucher code in plain text, its validity, its discount and
            // a barcode form. The first three share one text.
            key = "<NAECHSTER_FREIER_GUTSCHEINCODE>";
            value = "Holt den nächsten freien Gutschein Code und schreibt diesen in Klartext.";
            this.varlist.Add(key, value);

            key = "<NAECHSTER_FREIER_GUTSCHEINCODE_GUELTIGKEIT>";
            value = "Holt den nächsten freien Gutschein Code und schreibt diesen in Klartext.";
            this.varlist.Add(key, value);

            key = "<NAECHSTER_FREIER_GUTSCHEINCODE_RABATT>";
            value = "Holt den nächsten freien Gutschein Code und schreibt diesen in Klartext.";
            this.varlist.Add(key, value);

            key = "<NAECHSTER_FREIER_GUTSCHEINCODE_BARCODE1>";
            value = "Holt den nächsten freien Gutschein Code und schreibt diesen in Barcode.";
            this.varlist.Add(key, value);

            key = "<ABMELDUNG_GEBUCHTE_EINZELSTUNDE>";
            value = "LINK zur Abmeldung von einer gebuchten Einzelstunde";
            this.varlist.Add(key, value);

            // Contact types from the caller's DataSet. The check tests only for null. For a
            // DataSet without a table named KontaktArt, the Tables indexer returns null and
            // reading Rows throws NullReferenceException, which ends the run after the entries
            // above.
            if (_dsLeagacy is object)
            {
                // Only column 0 of each row is read, and its ToString result becomes the type
                // name. Other columns of the table play no part.
                foreach (DataRow dr in _dsLeagacy.Tables["KontaktArt"].Rows)
                {
                    // Normalization, traced: a row holding "Telefon privat" becomes "TELEFON
                    // PRIVAT" after ToUpper, which uses the current culture, then "TELEFON_PRIVAT"
                    // after the replacement. Only spaces are replaced; every other character goes
                    // into the key unchanged.
                    var _contactType = dr[0].ToString().ToUpper();
                    _contactType = _contactType.Replace(" ", "_");

                    // Each row adds two keys, for example <KONTAKT_TELEFON_PRIVAT> and
                    // <KONTAKT_VERANSTALTER_TELEFON_PRIVAT>, and stores the normalized name itself
                    // as the value, not a description. Rows that normalize alike, such as "Fax"
                    // and "FAX", produce the same key, and the second Add throws
                    // ArgumentException.
                    this.varlist.Add("<KONTAKT_" + _contactType + ">", _contactType);
                    this.varlist.Add ("<KONTAKT_VERANSTALTER_" + _contactType + ">", _contactType);
                }
            }

            // Note for orderer tokens. For single bookings the orderer is the participant;
            // otherwise it is the invoice recipient entered during booking, per the text.
            string sameTextBesteller = "\r\nNutzt die Daten des eingetragenen Bestellers. Damit ist bei Einzelbuchungen der Teilnehmer gemeint.\r\nBei allen anderen ist es der Rechungsempfänger, der während des Buchungsprozesses angegeben wurde";

            key = "<ANREDE_BESTELLER>";
            value = "Anrede" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<BRIEFANREDE_BESTELLER>";
            value = "BriefAnrede" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<TITEL_BESTELLER>";
            value = "Anrede" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<NACHGESTELLTER_TITEL_BESTELLER>";
            value = "Brief Anrede" + sameTextBesteller;

            // Orderer name tokens. <GESAMTNAME_BESTELLER> is kept with an OBSOLET text followed by
            // the orderer note.
            key = "<NAME_BESTELLER>";
            value = "Nachname" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<VORNAME_BESTELLER>";
            value = "Vorname" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<GESAMTNAME_BESTELLER>";
            value = "OBSOLET" + sameTextBesteller;
            this.varlist.Add(key, value);

            // Orderer display names in the four variants of the base group. Here the markers
            // follow BESTELLER, as in <DISPLAYNAME_BESTELLER_REVERSE>, whereas the base group puts
            // _REVERSE directly after DISPLAYNAME.
            key = "<DISPLAYNAME_BESTELLER>";
            value = "Zusammengesetzter Name (Nachname, Vorname) oder Firmenname" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_BESTELLER_REVERSE>";
            value = "Zusammengesetzter Name (Vorname Nachname) oder Firmenname" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_BESTELLER_FULLTITELS>";
            value = "Zusammengesetzter Name (Nachname, Vorname) oder Firmenname" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_BESTELLER_REVERSE_FULLTITELS>";
            value = "Zusammengesetzter Name (Vorname Nachname) oder Firmenname" + sameTextBesteller;
            this.varlist.Add(key, value);

            // Orderer address, debtor number and firm supplement. The last entry,
            // <DEBITORENKONTO_BUCHHALTUNG_BESTELLER>, appends no orderer note.
            key = "<STRASSE_BESTELLER>";
            value = "Strasse" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<STRASSE_INTERNATIONAL_BESTELLER>";
            value = "Strassenname inkl. französischer Formatierung" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<HAUSNUMMER_BESTELLER>";
            value = "Hausnummer" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<PLZ_BESTELLER>";
            value = "PLZ" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<LANDESKENNZEICHEN_BESTELLER>";
            value = "Landeskennzeichen" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<ORT_BESTELLER>";
            value = "Ort" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<ADRESSZUSATZ_BESTELLER>";
            value = "Zusatzinfo, falls in den Programmeinstellungen aktiviert" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<DEBITORENNUMMER_BESTELLER>";
            value = "Debitorennummer (spezielle Buchhalterische ID)" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<NAMENSZUSATZ_BEI_FIRMENNAMEN_BESTELLER>";
            value = "Zusatztext unter dem Firmennamen" + sameTextBesteller;
            this.varlist.Add(key, value);

            key = "<DEBITORENKONTO_BUCHHALTUNG_BESTELLER>";
            value = "Gibt eine evtl. vorhandene Sammeldebitorennummer aus einer Buchhaltungsschnittstellen Konfiguration zurück";
            this.varlist.Add(key, value);

            // Note for organizer tokens, which use the master data of the entered organizer,
            // course maintainer or person responsible.
            string sameTextVeranstalter = "\r\nNutzt die Stammdaten des eingetragenen Veranstalters, Kurs Maintainers oder Verantwortlichen";

            key = "<ANREDE_VERANSTALTER>";
            value = "Anrede" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<BRIEFANREDE_VERANSTALTER>";
            value = "Brief Anrede" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<TITEL_VERANSTALTER>";
            value = "Anrede" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<NACHGESTELLTER_TITEL_VERANSTALTER>";
            value = "Brief Anrede" + sameTextVeranstalter;

            key = "<NAME_VERANSTALTER>";
            value = "Nachname des Veranstalters" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<VORNAME_VERANSTALTER>";
            value = "Vorname des Veranstalters" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_VERANSTALTER>";
            value = "Zusammengesetzter Name (Nachname, Vorname)." + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<STRASSE_VERANSTALTER>";
            value = "Strasse" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<STRASSE_INTERNATIONAL_VERANSTALTER>";
            value = "Strasse, inkl französischer Formatierung" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<HAUSNUMMER_VERANSTALTER>";
            value = "Hausnummer" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<PLZ_VERANSTALTER>";
            value = "PLZ" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<LANDESKENNZEICHEN_VERANSTALTER>";
            value = "Landeskennzeichen" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<ORT_VERANSTALTER>";
            value = "Ort" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            // Organizer bank data. Only account number and bank code are offered in this group.
            key = "<KONTONUMMER_VERANSTALTER>";
            value = "Kontonummer des Veranstalters " + sameTextVeranstalter;
            this.varlist.Add(key, value);

            key = "<BLZ_VERANSTALTER>";
            value = "BLZ des Veranstalters" + sameTextVeranstalter;
            this.varlist.Add(key, value);

            // A parallel set with the same stems and the _ORGANISATOR suffix, with its own shared
            // note appended to each label.
            string sameTextORGANISATOR = "\r\nNutzt die Stammdaten des eingetragenen ORganisators, Kurs Maintainers oder Verantwortlichen";

            key = "<ANREDE_ORGANISATOR>";
            value = "Anrede" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<BRIEFANREDE_ORGANISATOR>";
            value = "Brief Anrede" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<TITEL_ORGANISATOR>";
            value = "Anrede" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<NACHGESTELLTER_TITEL_ORGANISATOR>";
            value = "Brief Anrede" + sameTextORGANISATOR;

            key = "<NAME_ORGANISATOR>";
            value = "Nachname des Veranstalters" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<VORNAME_ORGANISATOR>";
            value = "Vorname des Veranstalters" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<DISPLAYNAME_ORGANISATOR>";
            value = "Zusammengesetzter Name (Nachname, Vorname)." + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<STRASSE_ORGANISATOR>";
            value = "Strasse" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<STRASSE_INTERNATIONAL_ORGANISATOR>";
            value = "Strasse, inkl französischer Formatierung" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<HAUSNUMMER_ORGANISATOR>";
            value = "Hausnummer" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<PLZ_ORGANISATOR>";
            value = "PLZ" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<LANDESKENNZEICHEN_ORGANISATOR>";
            value = "Landeskennzeichen" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<ORT_ORGANISATOR>";
            value = "Ort" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<KONTONUMMER_ORGANISATOR>";
            value = "Kontonummer des ORGANISATOR " + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            key = "<BLZ_ORGANISATOR>";
            value = "BLZ des ORGANISATOR" + sameTextORGANISATOR;
            this.varlist.Add(key, value);

            // Note for the web-shop reply e-mail. These tokens expose the data of a web
            // registration and are described as meant only for that template.
            string sameTextMail = "\r\nNur für die eMail Vorlage des Webshops gedacht, um dort die Anmeldedaten einer Anmeldung nutzen zu können";

            // Registration fields: participant name, birthday, course number, name and duration,
            // address, phone numbers and insurer.
            key = "<EMAILWEBANTWORT_ANREDE>";
            value = "Vorname des Anmelders" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_VORNAME>";
            value = "Vorname des Anmelders" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_NACHNAME>";
            value = "Nachname des Teilnehmers" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_GEBURTSTAG>";
            value = "Geburtstag des Teilnehmers" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_KURSNUMMER>";
            value = "Kursnummer des gebuchten Kurses" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_KURSNAME>";
            value = "Kursname des gebuchten Kurses" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_KURSDAUER>";
            value = "Kursdauer des gebuchten Kurses" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_STRASSE>";
            value = "Strasse des Teilnehmers" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_HAUSNUMMER>";
            value = "Hausnummer des Teilnehmers" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_PLZ>";
            value = "PLZ des Teilnehmers" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_ORT>";
            value = "Ort des Teilnehmers" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_TEL>";
            value = "Telefon des Teilnehmers" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_TELG>";
            value = "Telefon Geschäftlich des Teilnehmers" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_MOBILE>";
            value = "Mobilnummer des Teilnehmers" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_KRANKENKASSE>";
            value = "Krankenkasse des Teilnehmers" + sameTextMail;
            this.varlist.Add(key, value);

            // Recipient and registrant names, message, newsletter wish, first appointment, course
            // start time, duration and per-unit prices.
            key = "<EMAILWEBANTWORT_VORNAME_RECHNUNGSEMPFAENGER>";
            value = "Vorname des Anmelders" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_NACHNAME_RECHNUNGSEMPFAENGER>";
            value = "Nachname des Teilnehmers" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_VORNAMEANMEDLER>";
            value = "Vorname des Anmelders" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_NACHNAMEANMELDER>";
            value = "Nachname des Anmelders" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_GEBURTSTAGANMELDER>";
            value = "Geburtstag des Anmelders" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_MITTEILUNG>";
            value = "Mitteilung zur Anmeldung" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_NEWLETTER>";
            value = "Newsletter erwünscht?" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_ERSTER_TERMIN>";
            value = "evtl. erster Termin " + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_STARTZEIT_KURS>";
            value = "Uhrzeit des Kursbeginns" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_DAUER_KURS>";
            value = "Dauer des Kurses" + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_PREIS_JE_EINHEIT>";
            value = "Preis je Einheit " + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_SONDERKOSTEN_JE_EINHEIT>";
            value = "Sonderkosten je Einheit " + sameTextMail;
            this.varlist.Add(key, value);

            // The venue, payment and bank fields of the reply mail store only a space plus the
            // note. Their description therefore begins with a space and a line break and has no
            // label.
            key = "<EMAILWEBANTWORT_VERANSTALTUNGSORT>";
            value = " " + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_VERANSTALTUNGSORT_STRASSE>";
            value = " " + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_VERANSTALTUNGSORT_HNr>";
            value = " " + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_VERANSTALTUNGSORT_PLZ>";
            value = " " + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_VERANSTALTUNGSORT_STADT>";
            value = " " + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_ZAHLART>";
            value = " " + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_IBAN>";
            value = " " + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_KTO>";
            value = " " + sameTextMail;
            this.varlist.Add(key, value);

            key = "<EMAILWEBANTWORT_BLZ>";
            value = " " + sameTextMail;
            this.varlist.Add(key, value);

            // Note for staff-billing tokens, warning that use in other forms may cause errors. It
            // has no leading line break; the entries below put CRLF at the end of their own label
            // before appending it.
            string sameTextPersonalabrechnung = "Nur die Nutzung beio Personalabrechnungen gedacht. Führt in anderen Formularen evtl. zu Fehlern";

            key = "<GESAMTSTUNDEN_DES_KURSES_PERSONAL>";
            value = "gibt die Gesamtzahl der Stunden aus, die ein Kursleiter zu einem Kurs zugeordnet ist. Achtung: Hunderterminuten!\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<WOCHENTAGE_DES_KURSES_PERSONAL>";
            value = "gibt die Wochentage zurück, an denen ein Kursleiter diesem Kurs zugeordnet ist. ACHTUNG: Alle Termine werden berücksichtigt - auch evtl. Aushilfsstunden werden gelistet!\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            // Unit duration in minutes and in hours, then tax number, VAT number and creditor
            // number of the trainer or assistant.
            key = "<DAUER_DER_KURSEINHEIT_IN_MINUTEN_PERSONAL>";
            value = "gibt die Dauer einer Kurseinheit zurück - in Minuten!\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<DAUER_DER_KURSEINHEIT_IN_STUNDEN_PERSONAL>";
            value = "gibt die Dauer einer Kurseinheit zurück - in Stunden!\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<STEUERNUMMER_PERSONAL>";
            value = "Steuernummer des Trainers oder Assistenten\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<UST_STEUERNUMMER_PERSONAL>";
            value = "Umsatzsetuernummer des Trainers oder Assistenten, falls dieser Vorsteuerabzugsberechtigt ist\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<KREDITORENNUMMER_PERSONAL>";
            value = "Buchhalterische Kreditorennummer des Trainers oder Assistenten, falls dies benutzt wird\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            // Hour-billing lists in several layouts: date-sorted, detailed, with single times,
            // with surcharge, location and cost center, and cost-center sums. These nine and the
            // provision list below share one text.
            key = "<STUNDENABRECHNUNGSLISTE_PERSONAL>";
            value = "Listet alle in der Abrechnung enthaltenen Termine auf\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<STUNDENABRECHNUNGSLISTE_PERSONAL_DATUMSSORTIERT>";
            value = "Listet alle in der Abrechnung enthaltenen Termine auf\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<STUNDENABRECHNUNGSLISTE_PERSONAL_DETAILS>";
            value = "Listet alle in der Abrechnung enthaltenen Termine auf\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<STUNDENABRECHNUNGSLISTE_PERSONAL_DETAILS_DATUMSSORTIERUNG>";
            value = "Listet alle in der Abrechnung enthaltenen Termine auf\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<STUNDENABRECHNUNGSLISTE_PERSONAL_DETAILS_DATUMSSORTIERUNG_MIT_EINZELZEITEN>";
            value = "Listet alle in der Abrechnung enthaltenen Termine auf\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<STUNDENABRECHNUNGSLISTE_PERSONAL_MIT_ZUSCHLAG>";
            value = "Listet alle in der Abrechnung enthaltenen Termine auf\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<STUNDENABRECHNUNGSLISTE_PERSONAL_MIT_ZUSCHLAG_UND_ORT>";
            value = "Listet alle in der Abrechnung enthaltenen Termine auf\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<STUNDENABRECHNUNGSLISTE_PERSONAL_MIT_ZUSCHLAG_UND_ORT_UND_KOSTENSTELLE>";
            value = "Listet alle in der Abrechnung enthaltenen Termine auf\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<STUNDENABRECHNUNGSLISTE_PERSONAL_KOSTENSTELLENSUMMEN>";
            value = "Listet alle in der Abrechnung enthaltenen Termine auf\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);


            key = "<STUNDENABRECHNUNGSLISTE_PROVISION_PERSONAL>";
            value = "Listet alle in der Abrechnung enthaltenen Termine auf\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            // Billing summary with and without VAT, then VAT breakdown lists that append no staff
            // note.
            key = "<RECHNUNGSLISTE_PERSONAL>";
            value = "Erzeugt die Abrechnung\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_PERSONAL_OHNE_UST>";
            value = "Erzeugt die Abrechnungszusammenfassung für eine Kursleiterabrechnung\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_PERSONAL_UMSATZSTEUER_HORIZONTAL>";
            value = "Erstellt eine horizontale Liste, um die Umsatzseuerbeträge nach Klassen wiederzugeben (z.b. 0%,7%,19%)";
            this.varlist.Add(key, value);

            key = "<RECHNUNGSLISTE_PERSONAL_UMSATZSTEUER_VERTIKAL>";
            value = "Erstellt eine vertikale Lsite, um die Umsatzseuerbeträge nach Klassen wiederzugeben (z.b. 0%,7%,19%)";
            this.varlist.Add(key, value);

            // Account that the billed amount is credited to on the next date: account number, bank
            // code, BIC, IBAN and institution.
            key = "<KONTONUMMER_PERSONAL>";
            value = "Falls vorhanden - Konto auf das der Betrag zum nächsten Termin gutgeschrieben wird\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<BLZ_PERSONAL>";
            value = "Falls vorhanden - BLZ des Kontos auf das der Betrag zum nächsten Termin gutgeschrieben wird\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<BIC_PERSONAL>";
            value = "Falls vorhanden - BIC des Kontos auf das der Betrag zum nächsten Termin gutgeschrieben wird\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<IBAN_PERSONAL>";
            value = "Falls vorhanden - IBAN des Kontos auf das der Betrag zum nächsten Termin gutgeschrieben wird\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<INSTITUT_PERSONAL>";
            value = "Falls vorhanden - Kreditinstitut des Konto auf das der Betrag zum nächsten Termin gutgeschrieben wird\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<LEISTUNGSZEITRAUM_PERSONAL>";
            value = "gibt die ZeitSpanne an, die in der Abrechnung enthalten ist.\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<LEISTUNGSBEZUG_VERMITTLER_KURSABRECHNUNG>";
            value = "gibt den Kurs und den Kursleiter an, für den die Abrechnung erstellt wurde.\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<UMSATZSTEUER_VERWEIS_KLEINUNTERNEHMER_PERSONAL>";
            value = "gibt den Kurs und den Kursleiter an, für den die Abrechnung erstellt wurde.\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            // Three customer-specific billing entries for recalculations and open items, for the
            // current month and earlier months.
            key = "<NACHBERECHNUNGEN_KURSLEITERABRECHNUNG>";
            value = "Kundenspezifischer Platzhalter.\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<OFFENE_POSTEN_KURSLEITERABRECHNUNG>";
            value = "Kundenspezifischer Platzhalter.\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            key = "<OFFENE_POSTEN_KURSLEITERABRECHNUNG_VORMONATE>";
            value = "Kundenspezifischer Platzhalter.\r\n" + sameTextPersonalabrechnung;
            this.varlist.Add(key, value);

            // Leader bank data and titles, added without the staff note but each ending in CRLF.
            // Per their texts, the title entries use the contact detail DOZ_TITEL.
            key = "<KURSLEITER_KONTONUMMER>";
            value = "Setzt, soweit hinterlegt, die Kontonummer des Kursleiters eines Kurses auf ein Dokument.\r\n";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_BLZ>";
            value = "Setzt, soweit hinterlegt, die BLZ des Kursleiters eines Kurses auf ein Dokument.\r\n";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_KREDITINSTITUT>";
            value = "Setzt, soweit hinterlegt, die Kontonummer des Kursleiters eines Kurses auf ein Dokument.\r\n";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_IBAN>";
            value = "Setzt, soweit hinterlegt, die IBAN des Kursleiters eines Kurses auf ein Dokument.\r\n";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_BIC>";
            value = "Setzt, soweit hinterlegt, die BIC des Kursleiters eines Kurses auf ein Dokument.\r\n";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_DOZENTENTITEL>";
            value = "Setzt, soweit hinterlegt, den Dozenten Titel, falls dieser als Kontaktdetail mit DOZ_TITEL beim Kursleiterhinterlegt ist.\r\n";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_MIT_DOZENTENTITEL>";
            value = "Setzt, soweit hinterlegt, den Dozenten Titel, falls dieser als Kontaktdetail mit DOZ_TITEL beim Kursleiterhinterlegt ist zusammen mit dem Vornamen und Nachnamen.\r\n";
            this.varlist.Add(key, value);

            key = "<KURSLEITER_ALLE_MIT_DOZENTENTITEL>";
            value = "Setzt, soweit hinterlegt, die Dozenten Titel, falls dieser als Kontaktdetail mit DOZ_TITEL beim Kursleiterhinterlegt ist vor Vorname und Nachname.\r\n";
            this.varlist.Add(key, value);

            // Agreed fee of the leader, where stored.
            key = "<KURSLEITER_GEHALT>";
            value = "Setzt, soweit hinterlegt, das vereinbarte Honorar.\r\n";
            this.varlist.Add(key, value);

            // sameText3, sameText33 and sameText4 hold the same literal. sameText5 adds that only
            // the last course day is used. Each is appended after a CRLF that ends the label.
            string sameText3 = "Für die allgemeine Benutzung gedacht - mindestens Voraussetzung: Buchungsmaskenvorlage";

            // Test-criteria and follow-up registration sheets, plain and last-course-day forms.
            // All four share the criteria-list text.
            key = "<TESTKRITERIEN_MIT_TEILNEHMERN_HORIZONTAL_ZUM_ERGEBNIS_EINTRAGEN>";
            value = "Erzeugt eine Liste mit Leistungsmerkalen, die für eine Prüfung hinterlegt wurden\r\n" + sameText3;
            this.varlist.Add(key, value);

            string sameText33 = "Für die allgemeine Benutzung gedacht - mindestens Voraussetzung: Buchungsmaskenvorlage";

            key = "<TESTKRITERIEN_MIT_TEILNEHMERN_HORIZONTAL_ZUM_ERGEBNIS_EINTRAGEN_LETZTER_KURSTAG>";
            value = "Erzeugt eine Liste mit Leistungsmerkalen, die für eine Prüfung hinterlegt wurden\r\n" + sameText33;
            this.varlist.Add(key, value);

            string sameText4 = "Für die allgemeine Benutzung gedacht - mindestens Voraussetzung: Buchungsmaskenvorlage";

            key = "<ANMELDEBOGEN_NACHFOGEKURS_MIT_TEILNEHMERNAMEN>";
            value = "Erzeugt eine Liste mit Leistungsmerkalen, die für eine Prüfung hinterlegt wurden\r\n" + sameText4;
            this.varlist.Add(key, value);

            string sameText5 = "Für die allgemeine Benutzung gedacht - nutzt nur den letzten Kurstag - mindestens Voraussetzung: Buchungsmaskenvorlage";

            key = "<ANMELDEBOGEN_NACHFOGEKURS_MIT_TEILNEHMERNAMEN_LETZTER_KURSTAG>";
            value = "Erzeugt eine Liste mit Leistungsmerkalen, die für eine Prüfung hinterlegt wurden\r\n" + sameText5;
            this.varlist.Add(key, value);

            // Prefix for logged-in-user tokens. It goes before the label and starts with a space;
            // for example, sameTextUser + "Ort" gives " Daten des eingeloggten Benutzers: Ort".
            string sameTextUser = " Daten des eingeloggten Benutzers: ";

            key = "<U_ANREDE>";
            value = sameTextUser + "Anrede";
            this.varlist.Add(key, value);

            key = "<U_BRIEFANREDE>";
            value = sameTextUser + "Brief Anrede";
            this.varlist.Add(key, value);

            key = "<U_NAME>";
            value = sameTextUser + "Nachname";
            this.varlist.Add(key, value);

            key = "<U_VORNAME>";
            value = sameTextUser + "Vorname";
            this.varlist.Add(key, value);

            key = "<U_DISPLAYNAME>";
            value = sameTextUser + "Zusammengesetzter Namen nach dem Schema: Nachname, Vorname ";
            this.varlist.Add(key, value);

            key = "<U_DISPLAYNAME_REVERSE>";
            value = sameTextUser + "Zusammengesetzter Namen nach dem Schema: Vorname Nachname ";
            this.varlist.Add(key, value);

            key = "<U_QUALIFIKATION>";
            value = sameTextUser + "Gibt Qualifikationen in einer Semikolon liste zurück";
            this.varlist.Add(key, value);

            key = "<U_QUALIFIKATION_ZUSATZ>";
            value = sameTextUser + "Gibt Zusatz Qualifikationen in einer Semikolon Liste zurück";
            this.varlist.Add(key, value);

            key = "<U_GEBURTSDATUM>";
            value = sameTextUser + "Gibt das Geburtsdatum des Benutzers zurück";
            this.varlist.Add(key, value);

            // Scanned signature stored in user management, per its text.
            key = "<U_UNTERSCHRIFT>";
            value = sameTextUser + "Gibt eine mögliche gescannte Unterschrift zurück, die in der Benutzerverwaltung hinterlegt wird.";
            this.varlist.Add(key, value);

            key = "<U_STRASSE>";
            value = sameTextUser + "Strasse";
            this.varlist.Add(key, value);

            key = "<U_STRASSE_INTERNATIONAL>";
            value = sameTextUser + "Strasse mit dem Zusatz: französischen Strassennamen werden im erfoderlichen Format dargestellt ";
            this.varlist.Add(key, value);

            key = "<U_HAUSNUMMER>";
            value = sameTextUser + "Hausnummer";
            this.varlist.Add(key, value);

            key = "<U_PLZ>";
            value = sameTextUser + "PLZ";
            this.varlist.Add(key, value);

            key = "<U_LANDESKENNZEICHEN>";
            value = sameTextUser + "Landeskennzeichen";
            this.varlist.Add(key, value);

            key = "<U_ORT>";
            value = sameTextUser + "Ort";
            this.varlist.Add(key, value);

            key = "<U_ADRESSZUSATZ>";
            value = sameTextUser + "Adresszusatz - falls in Programmeinstellungen aktiviert";
            this.varlist.Add(key, value);

            key = "<U_BLZ>";
            value = sameTextUser + "Blz des Benutzers";
            this.varlist.Add(key, value);

            key = "<U_KTO>";
            value = sameTextUser + "Kontonummer des Benutzers";
            this.varlist.Add(key, value);

            key = "<U_INHABER>";
            value = sameTextUser + "KontoInhaber des Benutzerkontos (falls abweichend)";
            this.varlist.Add(key, value);

            // <U_INSTITUT> is added without the user prefix.
            key = "<U_INSTITUT>";
            value = "Kontoführendes Institut des Benutzerkontos  ";
            this.varlist.Add(key, value);

            // User contact types from the same KontaktArt table. This second pass runs after the
            // user tokens and has its own null check, so the null and missing-table behaviour
            // described above applies here too.
            if (_dsLeagacy is object)
            {
                // Loop locals declared once and overwritten for each row.
                string _name2Check, _valueSet;

                foreach (DataRow dr in _dsLeagacy.Tables["KontaktArt"].Rows)
                {
                    // Normalization here is upper-case, spaces to underscores, upper-case again,
                    // then StringAndMiscExtensions.Umlaute. The KONTAKT_ loop above does not make
                    // that last call, so for a given row the two key families come from different
                    // strings whenever the call changes the name.
                    _name2Check = dr[0].ToString().ToUpper();
                    _name2Check = _name2Check.Replace(" ", "_").ToUpper();
                    _name2Check = StringAndMiscExtensions.Umlaute(_name2Check);
                    // One key per row, "<U_KONTAKT_" + name + ">", with the normalized name as
                    // value. Rows that normalize alike make Add throw ArgumentException, as in the
                    // first loop.
                    this.varlist.Add("<U_KONTAKT_" + _name2Check + ">", _name2Check);
                }
            }

            // Cancellation tokens: STORNO_ copies of the current-course entries, mostly with
            // matching texts.
            key = "<STORNO_KURSNAME>";
            value = "Kursname.\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_KURSNUMMER>";
            value = "Kursnummer \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_STARTDATUM>";
            value = "Startdatum des Kurses \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_ENDDATUM>";
            value = "Enddatum des Kurses \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_STARTDATUM_WOCHENTAG>";
            value = "Wochentag des Startdatums \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_ENDDATUM_WOCHENTAG>";
            value = "Wochentag des letzten Kurstermins \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_STARTZEIT>";
            value = "Start Uhrzeit des ersten Kurstermines \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_ENDZEIT>";
            value = "Uhrzeit an dem der letzte Kurstermins beendet ist \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_DAUER>";
            value = "Dauer der Kurstermine - es wird nur die Dauer des allgemeinen Termines angegeben - in Minuten \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_ANZAHL_TERMINE>";
            value = "Anzahl der derzeit geplanten Kurseinheiten \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_VERANSTALTUNGSORT>";
            value = "Veranstaltungsort \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_VERANSTALTUNGSORT_OHNE_RAUM>";
            value = "Veranstaltungsort ohne Raum \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_VERANSTALTUNGSORT_STRASSE>";
            value = "Strassenname des Veranstaltungsortes \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_VERANSTALTUNGSORT_PLZ>";
            value = "PLZ des Veranstaltungsortes \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_VERANSTALTUNGSORT_HNr>";
            value = "Hausnummer des Veranstaltungsortes \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_VERANSTALTUNGSSTADT>";
            value = "Stadt in der die Veranstaltung stattfindet \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_VERANSTALTUNGSORT_BILD1>";
            value = "Das Bild, dass Sie bei diesem Veranstaltungsort kann eingefügt werden. Bitte beachten Sie, dass die Originalgröße wiedergegeben wird. Sonst können Sie in den Programmeinstellungen die Pixel eintragen. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_VERANSTALTUNGSORT_BILD2>";
            value = "siehe Bild1";
            this.varlist.Add(key, value);

            key = "<STORNO_VERANSTALTUNGSORT_TEXTBAUSTEIN>";
            value = "Veranstaltungsort TEXTBAUSTEIN. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_KURSART_TEXTBAUSTEIN>";
            value = "Kursart TEXTBAUSTEIN \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_KURSART_TEXTBAUSTEIN1>";
            value = "Kursart TEXTBAUSTEIN2 \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "STORNO_<KURS_SPEZIALBEMERKUNG>";
            value = "Kursart TEXTBAUSTEIN3 \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_KURSLEITER>";
            value = "Der 1. eingetragen Kursleiter wird wiedergegeben. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_KURSLEITER_ALLE>";
            value = "Alle eingetragen Kursleiter werden hier wiedergegeben. \r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_KURS_BRUTTOBETRAG>";
            value = "BruttoBetrag - ACHTUNG GIBT DEN REGULÄREN VK AN. SPEZIELLE KUNDENRABATTE WERDEN HIER NICHT BERÜCKSICHTIGT\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_KURS_PREIS_JE_EINHEIT>";
            value = "BruttoBetrag - ACHTUNG GIBT DEN REGULÄREN PREIS JE EINHEIT AN. SPEZIELLE KUNDENRABATTE WERDEN HIER NICHT BERÜCKSICHTIGT\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            key = "<STORNO_KURS_UMLAGE_EINTRITT_JE_EINHEIT>";
            value = "BruttoBetrag - ACHTUNG GIBT DEN REGULÄREN UMLAGEPREIS JE EINHEIT AN. SPEZIELLE KUNDENRABATTE WERDEN HIER NICHT BERÜCKSICHTIGT\r\n Wenn Informationen zu einem Kurs vorliegen, z.B. in der zentralen Kursliste, der Buchungsmaske oder der OPOS Liste, dann kann diese Variable eingesetzt werden";
            this.varlist.Add(key, value);

            // Schedule lists, credit points and deviating units for the cancelled course.
            key = "<STORNO_KURSDETAIL_LISTE_DATUM_HORIZ>";
            value = "gibt eine Liste mit allen Kursterminen zurück im Format: Datum1, Datum2,...";
            this.varlist.Add(key, value);

            key = "<STORNO_KURSDETAIL_LISTE_TABELLE_MIT_UHRZEITEN>";
            value = "gibt eine Tabelle mit allen Kursterminen zurück im Format: Datum1 Uhrzeiten des Termines";
            this.varlist.Add(key, value);

            key = "<STORNO_CREDIT_POINTS>";
            value = "Setzt die Credit Points | Fortbildungspunkte, die in den Kursgrundlagen definiert wurden";
            this.varlist.Add(key, value);

            key = "<STORNO_ABWEICHENDE_UNTERRICHTSEINHEITEN>";
            value = "Setzt die Anzahl der als unterschiedlich definierten Unterrichtseinheiten, die in den Kursgrundlagen definiert wurden.";
            this.varlist.Add(key, value);

            // Keys with the K3_ prefix, each stored with the text "internal Only". They use mixed
            // case, so exact spelling such as <K3_KundenSerial> is needed for a match.
            key = "<K3_CLOUD>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_KundenSerial>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hatKursleiterModul>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_anzahlLizenzen>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasWebshop>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasUpdateRights>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_oldCustomerVersion>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasLightVersion>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasExtendedMembershipAccess>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasCourseleaderAccounting>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasClientExtension>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasCashAccountBook>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasSurveyRights>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasCustomDataExtension>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasEntranceControlInterface>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasStatisticRights>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasSEPARights>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasESRRights>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasAbacusInterface>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasDatevInterface>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasLexwareInterface>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasMultilinugualInterface>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasEWVInterface>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasSupportRights>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_CloudConnetionData>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_VertriebDurch>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasOneWorkspaceLicence>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_validUntil>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_hasVoucherModule>";
            value = "internal Only";
            this.varlist.Add(key, value);

            key = "<K3_Kundenname>";
            value = "internal Only";
            this.varlist.Add(key, value);

            // Offer tokens for the orderer: the base personal, address and qualification stems
            // with an ANGEBOT_ prefix and a _BESTELLER suffix.
            key = "<ANGEBOT_ANREDE_BESTELLER>";
            value = "Anrede";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_BRIEFANREDE_BESTELLER>";
            value = "Brief Anrede";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_TITEL_BESTELLER>";
            value = "Titel (Namenszusatz)";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_NACHGESTELLTER_TITEL_BESTELLER>";
            value = "Nachgestellter Titel";

            key = "<ANGEBOT_NAME_BESTELLER>";
            value = "Nachname";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_VORNAME_BESTELLER>";
            value = "Vorname";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_KUNDENNUMMER_BESTELLER>";
            value = "Kundennummer";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_DISPLAYNAME_BESTELLER>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Nachname, Vorname - Bei Firmen: Firmenname";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_DISPLAYNAME_REVERSE_BESTELLER>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Vorname, Nachname - Bei Firmen: Firmenname";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_QUALIFIKATION_BESTELLER>";
            value = "Gibt Qualifikationen in einer Semikolon liste zurück";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_QUALIFIKATION_ZUSATZ_BESTELLER>";
            value = "Gibt Zusatz Qualifikationen in einer Semikolon Liste zurück";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_GEBURTSDATUM_BESTELLER>";
            value = "Gibt das Geburtsdatum des Teilnehmers zurück";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_VERSICHERTENNUMMER_BESTELLER>";
            value = "Gibt die hinterlegte Versicherungsnummer bei der Krankenkasse zurück";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_STRASSE_BESTELLER>";
            value = "Strasse";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_STRASSE_INTERNATIONAL_BESTELLER>";
            value = "Strasse mit dem Zusatz: französischen Strassennamen werden im erfoderlichen Format dargestellt ";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_HAUSNUMMER_BESTELLER>";
            value = "Hausnummer";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_PLZ_BESTELLER>";
            value = "PLZ";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_LANDESKENNZEICHEN_BESTELLER>";
            value = "Landeskennzeichen";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ORT_BESTELLER>";
            value = "Ort";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ADRESSZUSATZ_BESTELLER>";
            value = "Adresszusatz - falls in Programmeinstellungen aktiviert";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_NAMENSZUSATZ_BEI_FIRMENNAMEN_BESTELLER>";
            value = "Wie der Name sagt.";
            this.varlist.Add(key, value);

            // Offer contact-person tokens. Here _ANSPRECHPARTNER follows ANGEBOT_ directly and the
            // field name comes last, the reverse of the ANGEBOT_ … _BESTELLER order above.
            key = "<ANGEBOT_ANSPRECHPARTNER_ANREDE>";
            value = "Anrede";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_BRIEFANREDE>";
            value = "Brief Anrede";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_TITEL>";
            value = "Titel (Namenszusatz)";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_NACHGESTELLTER_TITEL>";
            value = "Nachgestellter Titel";

            key = "<ANGEBOT_ANSPRECHPARTNER_NAME>";
            value = "Nachname";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_VORNAME>";
            value = "Vorname";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_KUNDENNUMMER>";
            value = "Kundennummer";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_DISPLAYNAME>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Nachname, Vorname - Bei Firmen: Firmenname";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_DISPLAYNAME_REVERSE>";
            value = "Zusammengesetzter Kundennamen nach dem Schema: Vorname, Nachname - Bei Firmen: Firmenname";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_QUALIFIKATION>";
            value = "Gibt Qualifikationen in einer Semikolon liste zurück";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_QUALIFIKATION_ZUSATZ>";
            value = "Gibt Zusatz Qualifikationen in einer Semikolon Liste zurück";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_GEBURTSDATUM>";
            value = "Gibt das Geburtsdatum des Teilnehmers zurück";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_VERSICHERTENNUMMER>";
            value = "Gibt die hinterlegte Versicherungsnummer bei der Krankenkasse zurück";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_STRASSE>";
            value = "Strasse";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_STRASSE_INTERNATIONAL>";
            value = "Strasse mit dem Zusatz: französischen Strassennamen werden im erfoderlichen Format dargestellt ";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_HAUSNUMMER>";
            value = "Hausnummer";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_PLZ>";
            value = "PLZ";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_LANDESKENNZEICHEN>";
            value = "Landeskennzeichen";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_ORT>";
            value = "Ort";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_ANSPRECHPARTNER_ADRESSZUSATZ>";
            value = "Adresszusatz - falls in Programmeinstellungen aktiviert";
            this.varlist.Add(key, value);

            // Offer totals, invoice list and VAT list, then remark and text-block tokens. The
            // eight entries from <ANGEBOT_BEMERKUNG> on share one text.
            key = "<ANGEBOT_GESAMTPREIS_BRUTTO>";
            value = "Bitte benutzen Sie für die vollständige Rechnungsliste (Produkte, Extras, Mehrfachbuchungen, Summe)";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_GESAMTPREIS_NETTO>";
            value = "Bitte benutzen Sie für die vollständige Rechnungsliste (Produkte, Extras, Mehrfachbuchungen, Summe)";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_RECHNUNGSLISTE_CASHTERMINE_UNIFORM>";
            value = "Bitte benutzen Sie für die vollständige Rechnungsliste (Produkte, Extras, Mehrfachbuchungen, Summe)";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_RECHNUNGSLISTE_CASHTERMINE_UMSATZSTEUER_HORIZONTAL>";
            value = "Erstellt eine horizontale Liste, um die Umsatzseuerbeträge nach Klassen wiederzugeben (z.b. 0%,7%,19%)";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_BEMERKUNG>";
            value = "Fügt das Bemerkungsfeld hinzu";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_REPORTTEXTBAUSTEIN>";
            value = "Fügt das Bemerkungsfeld hinzu";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_TEXTBAUSTEIN1>";
            value = "Fügt das Bemerkungsfeld hinzu";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_TEXTBAUSTEIN2>";
            value = "Fügt das Bemerkungsfeld hinzu";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_TEXTBAUSTEIN3>";
            value = "Fügt das Bemerkungsfeld hinzu";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_TEXTBAUSTEIN4>";
            value = "Fügt das Bemerkungsfeld hinzu";
            this.varlist.Add(key, value);

            key = "<ANGEBOT_UNTERTITEL>";
            value = "Fügt das Bemerkungsfeld hinzu";
            this.varlist.Add(key, value);

            // Spelled with a single R and in the singular, so this is a different key from
            // <ZULASSUNGSVORRAUSSETZUNGEN>.
            key = "<ANGEBOT_ZULASSUNGSVORAUSSETZUNG>";
            value = "Fügt das Bemerkungsfeld hinzu";
            this.varlist.Add(key, value);
        }

        /// <summary>
        /// Backing field for Instance; null until the first call.
        /// </summary>
        private static VarList _instance;

        /// <summary>
        /// Lazy accessor. The first call creates the object, and every later call returns that same
        /// object, so all callers share one varlist. Instance does not call addCompleteList, so the
        /// returned dictionary stays empty until some caller does.
        /// </summary>
        public static VarList Instance()
        {
            if (_instance == null)
            {
                _instance = new VarList();
            }

            return _instance;
        }

        /// <summary>
        /// The catalog itself, mapping token to help text. It is a public field, so callers read
        /// and can change it directly. Dictionary's default comparer for strings is ordinal and
        /// case-sensitive.
        /// </summary>
        public Dictionary<string, string> varlist = new Dictionary<string, string>();
    }
}
