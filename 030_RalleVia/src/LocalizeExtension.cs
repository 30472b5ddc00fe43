/*
 * Replaces the visible texts of DevExpress and WinForms user interface objects with texts for the
 * selected language, and translates single strings through a lexicon kept as JSON in a database
 * record and extended through the Google translation service. LocalizeNow loads the current
 * document's entries from the one matching language file into a dictionary keyed by element name.
 * It then hands the form, its document manager and each control to ReplaceControlsTexts, which
 * dispatches on the runtime type, writes the matching texts and recurses into child objects. All
 * state is static; the per-pass state is cleared when LocalizeNow ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using System.Reflection;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors.ButtonsPanelControl;
using System.Collections;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraRichEdit;
using Google.Cloud.Translation.V2;
using Google.Apis.Services;
using Google.Apis.Translate.v2;
using Obravio;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.ButtonPanel;
using ControlNavigator = DevExpress.XtraEditors.ControlNavigator;
using System.Drawing.Drawing2D;
using DevExpress.XtraDataLayout;
using DevExpress.Utils;

namespace K3Daten
{
public static class LocalizeExtension  
{
    /// <summary>
    /// Selected target language. While it stays NotSet, LocalizeNow returns at once. Its enum name
    /// is also the required ending of the language file name, and TranslateSingleText uses it to
    /// choose which stored translation to return and which target code to request from the service.
    /// </summary>
    private static Obravio.MyLanguage adjustedcountrycode = MyLanguage.NotSet;

    public static Obravio.MyLanguage AdjustedCountryCode
    {
        get { return adjustedcountrycode; }
        set { adjustedcountrycode = value; }
    }


    /// <summary>
    /// Defaults to the folder the application started from. Static field initializers run in
    /// declaration order, so this value is already set when the serialization directory below is
    /// built from it.
    /// </summary>
    private static string assemblyFilePath = Application.StartupPath;
    public static string AssemblyFilePath
    {
        get { return assemblyFilePath; }
        set { assemblyFilePath = value; }
    }


    /// <summary>
    /// Built once, when the class is initialized, by appending ObravioFiles and a separator to the
    /// startup folder. Setting AssemblyFilePath afterwards does not change this value; the
    /// serialization directory has to be set through its own property.
    /// </summary>
    private static string directoryforserialization = AssemblyFilePath + "\\ObravioFiles\\"; 
    public static string DirectoryForSerialization
    {
        get { return directoryforserialization; }
        set { directoryforserialization = value; }
    }

 

    /// <summary>
    /// Element entries for the one document being localized, keyed by element name, or for some
    /// objects by caption, tag plus description, or hosted control name.
    /// FindDocumentAsSerializedJsonFile empties and refills it, and LocalizeNow empties it again
    /// when it finishes, so it never holds entries of two documents at once.
    /// </summary>
    private static Dictionary<string, MyUiElement> MyUiElementsDictFromJson = new Dictionary<string, MyUiElement>();

    /// <summary>
    /// Set of objects already handled by ReplaceControlsTexts in the current pass, with each object
    /// as both key and value. The same object is often reachable along several paths, such as a
    /// column through its view and through its band, or a child control through its parent and
    /// through the recursive control list; this set stops the second visit and any path that leads
    /// back to an object already handled.
    /// </summary>
    private static Dictionary<object, object> ObjectsDict = new Dictionary<object, object>();

    /// <summary>
    /// Receives every object for which ReplaceControlsTexts has no branch. It is cleared together
    /// with the dictionary, and no method in this class reads it.
    /// </summary>
    private static List<object> UnknownObjects = new List<object>();

    /// <summary>
    /// Shared out target of every dictionary lookup in the class. Dictionary.TryGetValue overwrites
    /// it on each call and sets it to null on a miss, so its content is only meaningful directly
    /// after a lookup that returned true.
    /// </summary>
    private static MyUiElement ControlValue;

    private static bool isdirty = false;

    public static bool IsDirty
    {
        get { return isdirty; }
        set { isdirty = value; }
    }

    /// <summary>
    /// Starts empty; TranslateSingleText fills it from the stored JSON on the first call that gets
    /// past its checks. The load is guarded by a Count test, so as long as the list stays empty,
    /// every such call reads the database again.
    /// </summary>
    public static List<MyLexiconEntry> myLexiconEntrieslist = new List<MyLexiconEntry>(); //* massive List of MyLexiconEntry objects stored in DB to replace words and translate into MyAvailableCountries. Deserializing takes some time

    public static List<MyLexiconEntry> MyLexiconEntrieslist
    {
        get { return myLexiconEntrieslist; }
        set { myLexiconEntrieslist = value; }
    }

    /// <summary>
    /// Holds the lexicon JSON: first the text read from the database by TranslateSingleText, later
    /// the re-serialized list after each new translation. TranslateSingleTextBack rebuilds the list
    /// only from this string and never reads the database, so it returns its input unchanged until
    /// something has filled this string.
    /// </summary>
    public static string MyJsonString = null;


    /// <summary>
    /// Localizes one open document in place. Nothing happens while no language is selected.
    /// Otherwise the document's entries are loaded, and only if at least one entry exists are they
    /// applied: first the handling of the first matching form or control type, then every control
    /// in the recursive control list. Every exception is caught and dropped; an exception inside
    /// the replacement pass ends the pass and leaves the remaining texts as designed. The per-pass
    /// state is cleared at the end, so the same document can be localized again later.
    /// </summary>
    public static void LocalizeNow(this Object document)
    {
        // Leaves before any state is filled, so there is nothing to clear on this path.
        if (adjustedcountrycode == MyLanguage.NotSet)
            return;             

        //* find serialized json containing text replacement
        try
        {
            // A missing directory entry, a read error, a JSON parse error or a duplicate element
            // name throws inside this call. The empty catch drops it and the finally block still
            // runs, with the dictionary as the early clear in that method left it, which is empty,
            // so the count test below skips all replacement.
            FindDocumentAsSerializedJsonFile(document.GetType()); //* fills MyUiElementsDictFromJson
        }
        catch (Exception) {
        }        
        finally
        {
  
            try
            {
                // The document must be a Control: any other object throws InvalidCastException
                // here, and the catch below ends the pass with nothing changed. The list is built
                // before the type branches but walked only after them.
                IEnumerable<Control> MyControls = ControlsClass.GetSelfAndChildrenRecursive((Control)document);
                // An empty dictionary means there was no unique language file for the assembly, or
                // no document in it whose name ends with this type name; in both cases no text is
                // touched.
                if (MyUiElementsDictFromJson != null && MyUiElementsDictFromJson.Count() > 0)
                {
                    // FluentDesignForm and RibbonForm derive from XtraForm, so they are tested
                    // before the XtraForm branch. Each branch ends with a jump to the common
                    // control loop, so only the first branch that matches runs, and a more general
                    // test placed above would take these forms away from their own handling.
                    if (document is FluentDesignForm && typeof(FluentDesignForm).IsAssignableFrom(document.GetType()))
                    {
                        FluentDesignForm Instance = (FluentDesignForm)document;

                        // Example: a form whose Name is empty and whose type is OrderForm takes
                        // its title from the entry keyed OrderForm, while a form named mainForm
                        // only looks for the key mainForm and never falls back to its type name.
                        if (MyUiElementsDictFromJson.TryGetValue((Instance.Name == "" ? Instance.GetType().Name : Instance.Name), out ControlValue))
                        //! caution: instance name might not present in dictionary, so look for type instead. document.GetType().Name
                        {
                            // Empty entry texts are skipped here and in every branch of the class,
                            // so an entry can translate one property and leave the others as they
                            // were designed.
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }
                        try
                        {
                            // A null result is ignored by the null check at the top of
                            // ReplaceControlsTexts, and any exception here is dropped so the title
                            // items, repository items and fields below are still handled.
                            ReplaceControlsTexts(DevExpress.XtraBars.Docking2010.DocumentManager.FromControl(Instance));
                        }

                        catch
                        {
                        }

                        // Title bar item links of the Fluent design form control are passed one by
                        // one; each link goes to the BarItemLink branch, which hands on the
                        // BarItem that carries the caption.
                        foreach (var item in Instance.FluentDesignFormControl.TitleItemLinks)
                        {
                            ReplaceControlsTexts(item);
                        }
                        // The repository items of the same control are passed too; a
                        // RepositoryItemLookUpEdit has its lookup columns visited, while other
                        // editor kinds reach no branch and end in UnknownObjects.
                        foreach (var item in Instance.FluentDesignFormControl.RepositoryItems)
                        {
                            ReplaceControlsTexts(item);
                        }


                        // The form's TLS_ string fields are filled from the same dictionary after
                        // its bar items.
                        FindAndReplaceTLSFields(document);

                        // Skips the remaining type tests and continues with the loop over all
                        // collected controls.
                        goto end_of_else;

                    }

                    // Ribbon forms get the title, the document manager and the TLS_ fields, but no
                    // title item links or repository items, which belong only to the Fluent design
                    // form control.
                    if (document is RibbonForm && typeof(RibbonForm).IsAssignableFrom(document.GetType()))
                    {
                        RibbonForm Instance = (RibbonForm)document;

                        if (MyUiElementsDictFromJson.TryGetValue((Instance.Name == "" ? Instance.GetType().Name : Instance.Name), out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }

                        try
                        {
                            ReplaceControlsTexts(DevExpress.XtraBars.Docking2010.DocumentManager.FromControl(Instance));
                        }

                        catch
                        {
                        }

                        FindAndReplaceTLSFields(document);

                        goto end_of_else;

                    }

                    // A plain XtraForm gets its title, its document manager and its TLS_ fields
                    // before the control loop.
                    if (document is XtraForm && typeof(XtraForm).IsAssignableFrom(document.GetType()))
                    {
                        XtraForm Instance = (XtraForm)document;

                        if (MyUiElementsDictFromJson.TryGetValue((Instance.Name == "" ? Instance.GetType().Name : Instance.Name), out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }

                        try
                        {
                            ReplaceControlsTexts(DevExpress.XtraBars.Docking2010.DocumentManager.FromControl(Instance));                          
                        }

                        catch
                        {
                        }

                        FindAndReplaceTLSFields(document);

                        goto end_of_else;

                    }

                    // A user control has no title to set. Its TLS_ fields are filled before its
                    // document manager is walked, the reverse of the form branches above.
                    if (document is XtraUserControl && typeof(XtraUserControl).IsAssignableFrom(document.GetType()))
                    {
                        XtraUserControl Instance = (XtraUserControl)document;

                        FindAndReplaceTLSFields(document);

                        try
                        {
                            ReplaceControlsTexts(DevExpress.XtraBars.Docking2010.DocumentManager.FromControl(Instance));                            
                        }

                        catch
                        {
                        }


                        goto end_of_else;
                    }

                    // A TranslationStrings object only carries TLS_ fields; no title or document
                    // manager is involved.
                    if (document is TranslationStrings && typeof(TranslationStrings).IsAssignableFrom(document.GetType()))
                    {
                        TranslationStrings Instance = (TranslationStrings)document;                       

                        FindAndReplaceTLSFields(Instance);

                        goto end_of_else;
                    }

                    // Every branch, and a document that matches none of them, arrives here. Each
                    // control of the recursive list goes through ReplaceControlsTexts; any object
                    // already reached by one of the steps above, directly or through recursion,
                    // returns at the visited check.
                    end_of_else:


                    foreach (Control control in MyControls) //* calls a lot
                    {
                        ReplaceControlsTexts(control);
                    }

                }

            }
            catch
            {
            }


        }

        // The per-pass state is cleared even after an exception. Without clearing ObjectsDict, a
        // later call, for example after the language has been changed, would find every control
        // already recorded and change nothing.
        MyUiElementsDictFromJson.Clear();
        UnknownObjects.Clear();
        ObjectsDict.Clear();

    }

    /// <summary>
    /// Returns the given text in the selected language. Empty input, texts containing a
    /// day.month.year date, all-digit texts and GUID-shaped ids come back unchanged, and so does
    /// every text while German is selected. A usable translation already stored in the lexicon is
    /// returned from memory. Otherwise the text is sent to the Google service, and only if it is
    /// detected as German is it translated into English, French or Italian, added to the lexicon
    /// and saved as JSON. Every other path returns the input.
    /// </summary>
    public static string TranslateSingleText(this string text)
    {
        // Null and empty input is returned as it is; the checks below expect a real string.
        if (String.IsNullOrEmpty(text))
        {
            return text;
        }

        // Every incoming text is written to the console before any check, including texts that are
        // later returned unchanged.
        Console.WriteLine($"{text} content details");
        // The pattern is not anchored, so a date anywhere in the text keeps the whole text
        // unchanged, not only the date part.
        string pattern = @"(0[1-9]|[12][0-9]|3[01])\.(0[1-9]|1[012])\.(19|20)\d\d"; //*  matches dates like 01.01.1900 to 31.12.2099

        if (Regex.IsMatch(text, pattern)) //* don't touch DB dates
            return text;

        // Anchored at both ends, so only a text made up entirely of digits is kept; a text such as
        // Seite 2 still goes on to translation.
        if (Regex.IsMatch(text, @"^\d+$")) //* don't touch numbers
            return text;

        //* don't touch Id strings
        if (Regex.IsMatch(text, @"^[{]?[0-9a-fA-F]{8}-([0-9a-fA-F]{4}-){3}[0-9a-fA-F]{12}[}]?$"))
            return text;

        // Translations are only ever made from text detected as German, so with German selected
        // every text is returned as it is.
        if (AdjustedCountryCode == MyLanguage.German) //* German
            return text;

        //* look for these words in deserialized lexicon
        if (myLexiconEntrieslist == null || myLexiconEntrieslist.Count() == 0) //* only once after opening main window
        {
                // Without a database connection this returns null and the list stays empty; with a
                // fresh lexicon record it returns an empty string. Because the surrounding test
                // also fires on an empty list, an empty lexicon makes each call read the database
                // again.
                MyJsonString = GetTranslationsFromDB();

            try //* the next time, the object to serialize is already present in memory
            {
                if (!string.IsNullOrWhiteSpace(MyJsonString))
                {
                    // A deserialise error is swallowed and the list stays as it was. The null
                    // check below makes sure the search can run. Saves are then skipped, so the
                    // stored lexicon is not overwritten by the entries of this session.
                    myLexiconEntrieslist = JsonConvert.DeserializeObject<List<MyLexiconEntry>>(MyJsonString);
                }
                // Reached after a successful parse and also when there was nothing to parse; in
                // both cases the list in memory does not hide stored entries, so saving is
                // allowed.
                lexiconLoadFailed = false;
            }
            catch (Exception)
            {
                // A parse failure blocks SaveTranslationsToDB. Once a translation has been added
                // the list is no longer empty, no further load is attempted, and this flag stays
                // set for the rest of the session.
                lexiconLoadFailed = true;
            }
        }

        // Parsing the JSON text null gives a null list, and a failed first load can leave it null;
        // an empty list lets the search below run.
        if (myLexiconEntrieslist == null)
        {
            myLexiconEntrieslist = new List<MyLexiconEntry>();
        }       

        // The match is exact and case-sensitive on OriginalString, and the first entry wins if
        // several share a text. When nothing matches, IndexOf is asked for null and returns -1,
        // and that index later decides between replacing the entry in place and appending a new
        // one.
        MyLexiconEntry MyExtractedEntry = myLexiconEntrieslist.Where(x => x.OriginalString.Equals(text)).FirstOrDefault();
        int index = myLexiconEntrieslist.IndexOf(MyExtractedEntry);

        MyAvailableTranslation MyWantedEntry = null;
        
        if (MyExtractedEntry == null)
        {
            // A new entry lets the translation search and the later Add run the same way for known
            // and unknown texts; it only joins the lexicon when a translation is actually added
            // below.
            MyExtractedEntry = new MyLexiconEntry();

        }

        // Example: an entry for Speichern holding an English and a French translation returns the
        // French one while French is selected; with Italian selected nothing is found and the text
        // goes on to the service.
        MyWantedEntry = MyExtractedEntry.MyAvailableTranslations.Where(x => x.Symbol.Equals(AdjustedCountryCode)).FirstOrDefault();

        // A stored translation that is empty or only whitespace counts as missing.
        if (MyWantedEntry != null && !String.IsNullOrWhiteSpace(MyWantedEntry.Translation))
        {
            return MyWantedEntry.Translation;
        };


        // A new service client is built on every call that gets this far, that is for every text
        // without a usable stored translation.
        TranslateService service = new TranslateService(new BaseClientService.Initializer()
        {
            ApiKey = "YOUR_GOOGLE_API_KEY",
        });

        // TranslationClientImpl wraps the service with the default translation model. The
        // detection and translation calls below are requests to the service, and their exceptions
        // are not caught in this method, so they reach the caller.
        TranslationClientImpl client2 = new TranslationClientImpl(service, TranslationModel.ServiceDefault);

        Detection TheLanguage = client2.DetectLanguage(text);

        // Only text detected as German goes on; text detected as any other language is returned as
        // given, which also keeps an already translated text from being translated a second time.
        if (TheLanguage.Language != "de")
        {
            return text; //! caution: single characters and words like d or t are recognized as English
        };
        
        // Filled by the case of the selected language; the three language cases differ only in the
        // target code passed to the service and in the Symbol stored with the result.
        MyAvailableTranslation MyNewTranslation = new MyAvailableTranslation();
        // German and any language without a case of its own leave the switch without a service
        // translation and return the original text.
        switch (AdjustedCountryCode)
        {
            case MyLanguage.German:
                {
                    break;
                }
            case MyLanguage.English:
                {
                    // Only the target language is passed, so the service decides the source
                    // language itself.
                    TranslationResult translationEnglish = client2.TranslateText(text, LanguageCodes.English);
                    MyNewTranslation.Translation = translationEnglish.TranslatedText;
                    MyNewTranslation.Symbol = MyLanguage.English;
                    // An empty result is not stored: the break leaves the switch and the original
                    // text is returned, so the next call for the same text asks the service again.
                    if (string.IsNullOrWhiteSpace(translationEnglish.TranslatedText))
                        break;


                    // The entry is changed in place; for an entry already in the lexicon the
                    // assignment below stores the same reference back at its index.
                    MyExtractedEntry.MyAvailableTranslations.Add(MyNewTranslation);
                    
                    if(index >= 0)
                    {
                        myLexiconEntrieslist[index] = MyExtractedEntry;
                    }
                    else
                    {
                        // Only a new entry needs its OriginalString, the key matched by the lookup
                        // above and by TranslateSingleTextBack. Example: the first English request
                        // for Abbrechen appends an entry with that original and one translation; a
                        // later French request for the same text finds that entry at its index and
                        // adds a second translation to it.
                        MyExtractedEntry.OriginalString = text;
                        myLexiconEntrieslist.Add(MyExtractedEntry); //* new object with 1 Trans
                    }

                    // The whole lexicon is serialized again for every new translation, so the cost
                    // grows with the size of the lexicon. MyJsonString then holds the current
                    // state that TranslateSingleTextBack can parse.
                    MyJsonString = JsonConvert.SerializeObject(myLexiconEntrieslist, Formatting.Indented);

                    // Saving can quietly do nothing, without a connection, without a stored record
                    // or after a failed load; the new translation then lives in memory only for
                    // this session.
                    SaveTranslationsToDB(MyJsonString);

                    // The returned text is the service result just stored in the entry, so a later
                    // call for the same text returns it from the lexicon without contacting the
                    // service.
                    return MyNewTranslation.Translation;
                }

            // Same steps as the English case with the French target code and Symbol.
            case MyLanguage.French:
                {
                    TranslationResult translationFrench = client2.TranslateText(text, LanguageCodes.French);
                    MyNewTranslation.Translation = translationFrench.TranslatedText;
                    MyNewTranslation.Symbol = MyLanguage.French;
                    if (string.IsNullOrWhiteSpace(translationFrench.TranslatedText))
                        break;

                    MyExtractedEntry.MyAvailableTranslations.Add(MyNewTranslation);

                    if (index >= 0)
                    {
                        myLexiconEntrieslist[index] = MyExtractedEntry;
                    }
                    else
                    {
                        MyExtractedEntry.OriginalString = text;
                        myLexiconEntrieslist.Add(MyExtractedEntry); //* new object with 1 Trans
                    }

                    MyJsonString = JsonConvert.SerializeObject(myLexiconEntrieslist, Formatting.Indented);

                    SaveTranslationsToDB(MyJsonString);
                    return MyNewTranslation.Translation;
                }

            // Same steps as the English case with the Italian target code and Symbol.
            case MyLanguage.Italian:
                {
                    TranslationResult translationItalian = client2.TranslateText(text, LanguageCodes.Italian);
                    MyNewTranslation.Translation = translationItalian.TranslatedText;
                    MyNewTranslation.Symbol = MyLanguage.Italian;
                    if (string.IsNullOrWhiteSpace(translationItalian.TranslatedText))
                        break;

                    MyExtractedEntry.MyAvailableTranslations.Add(MyNewTranslation);

                    if (index >= 0)
                    {
                        myLexiconEntrieslist[index] = MyExtractedEntry;
                    }
                    else
                    {
                        MyExtractedEntry.OriginalString = text;
                        myLexiconEntrieslist.Add(MyExtractedEntry); //* new object with 1 Trans
                    }

                    MyJsonString = JsonConvert.SerializeObject(myLexiconEntrieslist, Formatting.Indented);

                    SaveTranslationsToDB(MyJsonString);

                    return MyNewTranslation.Translation;
                }


            default: break;
        }
        // Reached for German, for languages without a case and after an empty service result.
        return text;

    }


    /// <summary>
    /// Maps a translated text back to its original by searching every stored translation, in any
    /// language, for an exact match; the selected language is not consulted. Example: when the
    /// lexicon holds Speichern with the English translation Save, calling this on Save returns
    /// Speichern. If several entries carry the same translation, the first in list order wins, and
    /// text with no match, or whose entry has a blank original, comes back unchanged.
    /// </summary>
    public static string TranslateSingleTextBack(this string text)
    {
        // Unlike TranslateSingleText this never reads the database; it can only rebuild an empty
        // list from MyJsonString, and returns the input when that string holds nothing.
        if (myLexiconEntrieslist == null || myLexiconEntrieslist.Count() == 0) //* only once after opening main window
        {
            if (string.IsNullOrWhiteSpace(MyJsonString))
                return text;

            try //* the next time, the object to serialize is already present in memory
            {
                // A parse failure here is dropped and the list keeps its previous content.
                myLexiconEntrieslist = JsonConvert.DeserializeObject<List<MyLexiconEntry>>(MyJsonString);
            }
            catch (Exception)
            {
            }

        }

        // The query is lazy, so each FirstOrDefault below runs the search again from the start.
        var query = myLexiconEntrieslist.Where(c => c.MyAvailableTranslations.Any(x => x.Translation == text));


        // A blank original counts as no match, so the caller gets its input back rather than an
        // empty string.
        if (String.IsNullOrWhiteSpace(query?.FirstOrDefault()?.OriginalString))
        {
            return text;
        }
        else return query?.FirstOrDefault()?.OriginalString;

    }
    /// <summary>
    /// Loads the element entries for one document type from the language file of its assembly. The
    /// file must be the only one in the serialization directory that contains the assembly name
    /// followed by an underscore and ends with the selected language and .json; no such file or
    /// several of them leave the dictionary empty. Within the file the first document whose name
    /// ends with an underscore and the type name supplies the entries. Exceptions from reading or
    /// parsing are left to the caller.
    /// </summary>
    public static void FindDocumentAsSerializedJsonFile(Type ThisDocumentsType)
    {
        // Cleared first so that a missing, ambiguous or unsuitable file cannot leave the entries
        // of the previous document in place.
        MyUiElementsDictFromJson.Clear();
        UnknownObjects.Clear();

        // Only the simple type name is used, so two types with the same name in different
        // namespaces of one assembly pick the same document entry.
        var DocumentName = ThisDocumentsType.Name;
        var AssemblyName = ThisDocumentsType.Assembly.GetName().Name;

        // Creating the directory lets the first run reach an empty file list instead of failing in
        // GetFiles.
        if (!System.IO.Directory.Exists(DirectoryForSerialization))
        {
            Directory.CreateDirectory(DirectoryForSerialization);
        }

        List<string> MyList = new List<string>();
        MyAssembly MyDeserializedAssembly = new MyAssembly();

        // A file qualifies when its name starts with "<AssemblyName>_" and it ends with
        // "<Language>.json". For example, assembly RalleVia with English selects a file like
        // "...\ObravioFiles\RalleVia_1_English.json".
        MyList = Directory.GetFiles(DirectoryForSerialization).Where(x => x.Contains(Path.DirectorySeparatorChar + AssemblyName + '_') && x.EndsWith(AdjustedCountryCode.ToString() + ".json")).ToList();

        // Zero files means no translation for this assembly and language; more than one is
        // rejected because nothing here chooses between them. The dictionary then stays empty and
        // LocalizeNow changes no text.
        if (MyList == null || MyList.Count() != 1) //* only those with ".json"
            return;

        // The whole file is read and parsed each time a document is localized; nothing is kept
        // between calls.
        string CompleteJsonText = File.ReadAllText(MyList[0]);

        // A parse error throws out of this method and is dropped by the empty catch in
        // LocalizeNow.
        MyDeserializedAssembly = JsonConvert.DeserializeObject<MyAssembly>(CompleteJsonText);

        foreach (var Xtradoc in MyDeserializedAssembly.MyXtraDocuments)
        {
            // The underscore keeps a type name from matching the tail of a longer one. For
            // DocumentName MainForm, a document named Prefix_MainForm matches, while
            // Prefix_SubMainForm does not, since its last nine characters are bMainForm rather
            // than _MainForm.
            if (Xtradoc.Name.EndsWith('_' + DocumentName))
            {
                // ToDictionary throws on two elements with the same Name and on a null Name;
                // either case leaves the dictionary empty and makes LocalizeNow skip the document.
                MyUiElementsDictFromJson = Xtradoc.MyUiElementsList.ToDictionary(x => x.Name, x => x); //* one per opened document

                break; //* manages "underscore index"
            }
        }

    }

    /// <summary>
    /// Writes the dictionary's texts into one object and recurses into the objects it holds. Forms,
    /// user controls and TranslationStrings are matched by the switch cases; everything else goes
    /// through a chain of base-type tests in the default case, where the first test that matches
    /// handles the object and returns. Each object is handled at most once per pass, and an object
    /// that no test matches is only added to UnknownObjects.
    /// </summary>
    public static void ReplaceControlsTexts(Object item)
    {
        // Null is ordinary input: document manager lookups, main views, status bars and other
        // properties are passed in without a check of their own.
        if (item == null)
        {
            return;
        }
        // The object is recorded before any of its children are visited, so a path that leads back
        // to it stops here instead of recursing without end; the record lasts until LocalizeNow
        // clears the set.
        if (ObjectsDict.ContainsKey(item)) //* Prevents stack overflow message!?
        {
            return;
        }
        else
        {
            ObjectsDict.Add(item, item);
        }

        switch (item)
        {
            // Sets the title by Name, or by type name when Name is empty, and fills the TLS_
            // fields; the form's child controls are not visited from this case.
            case FluentDesignForm Instance:
                {
                    if (typeof(FluentDesignForm).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue((Instance.Name == "" ? Instance.GetType().Name : Instance.Name), out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }

                        try
                        {
                            DocumentManager Manager = DevExpress.XtraBars.Docking2010.DocumentManager.FromControl(Instance);
                        }
                        catch
                        {
                        }

                        FindAndReplaceTLSFields(Instance);

                        return;


                    }

                    break;

                }

            // Besides the title, the form's direct child controls are visited, so controls placed
            // on the form, such as a ribbon control, reach their own branches; the document
            // manager and the TLS_ fields follow.
            case RibbonForm Instance:
                {
                    if (typeof(RibbonForm).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue((Instance.Name == "" ? Instance.GetType().Name : Instance.Name), out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }

                        foreach (Control item1 in Instance.Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }

                        try
                        {
                            ReplaceControlsTexts(DevExpress.XtraBars.Docking2010.DocumentManager.FromControl(Instance));
                        }
                        catch
                        {
                        }

                        FindAndReplaceTLSFields(Instance);

                        return;

                    }

                    break;
                }
            // Placed after the two derived form cases, since switch cases are tried in order and a
            // RibbonForm or FluentDesignForm would otherwise be taken here.
            case XtraForm Instance:
                {
                    if (typeof(XtraForm).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue((Instance.Name == "" ? Instance.GetType().Name : Instance.Name), out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }

                        foreach (Control item1 in Instance.Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }

                        try
                        {
                            ReplaceControlsTexts(DevExpress.XtraBars.Docking2010.DocumentManager.FromControl(Instance));
                        }
                        catch
                        {
                        }

                        FindAndReplaceTLSFields(Instance);

                        return;



                    }
                    break;
                }

            // A user control has no title entry: its child controls come first, then its TLS_
            // fields, then any document manager attached to it.
            case XtraUserControl Instance:
                {

                    if (typeof(XtraUserControl).IsAssignableFrom(item.GetType()))
                    {
                        foreach (Control item1 in Instance.Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }

                        FindAndReplaceTLSFields(Instance);

                        try
                        {
                            ReplaceControlsTexts(DevExpress.XtraBars.Docking2010.DocumentManager.FromControl(Instance));
                        }
                        catch
                        {
                        }


                        return;


                    }
                    break;


                }

            // Only the TLS_ fields of a TranslationStrings object are filled.
            case TranslationStrings Instance:
                {

                    if (typeof(TranslationStrings).IsAssignableFrom(item.GetType()))
                    {                      
                        FindAndReplaceTLSFields(Instance);


                        return;


                    }
                    break;
                }

            // From here on every test uses IsAssignableFrom on the runtime type, so it also
            // matches subclasses. The first test that matches handles the object and returns,
            // which means a derived type needs its test placed above its base type's test to get
            // its own handling. An object that passes no test falls through to UnknownObjects at
            // the end.
            default:
                {
                    // DataLayoutControl derives from LayoutControl and is tested first; both
                    // branches set the control text, then visit the layout items, then the hosted
                    // controls.
                    if (typeof(DataLayoutControl).IsAssignableFrom(item.GetType()))
                    {
                        DataLayoutControl Instance = (DataLayoutControl)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }

                        // Layout items are not controls and are reachable only through Items,
                        // while the editors they host are reached separately through Controls.
                        foreach (BaseLayoutItem item1 in Instance.Items)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        foreach (Control item1 in Instance.Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        return;
                    }


                    // A plain layout control gets the same handling as the data layout control
                    // above.
                    if (typeof(LayoutControl).IsAssignableFrom(item.GetType()))
                    {
                        LayoutControl Instance = (LayoutControl)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }

                        foreach (BaseLayoutItem item1 in Instance.Items)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        foreach (Control item1 in Instance.Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        return;
                    }



                    // TabbedControlGroup derives from TabbedGroup and is tested first so that its
                    // custom header buttons are visited too. Both take Text and the text shown in
                    // the customization form from the entry keyed by Name.
                    if (typeof(TabbedControlGroup).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((TabbedGroup)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((TabbedGroup)item).Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.CustomizationFormText))
                            {
                                ((TabbedGroup)item).CustomizationFormText = ControlValue.CustomizationFormText;
                            }

                        }

                        foreach (var a in ((TabbedControlGroup)item).CustomHeaderButtons)
                        {
                            ReplaceControlsTexts(a);
                        }
                        // Tab pages are layout groups and continue in the group branches below.
                        if (((TabbedControlGroup)item).TabPages.Count > 0)
                            foreach (var a in ((TabbedControlGroup)item).TabPages)
                            {
                                ReplaceControlsTexts(a);
                            }
                        return;
                    }
                    if (typeof(TabbedGroup).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((TabbedGroup)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((TabbedGroup)item).Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.CustomizationFormText))
                            {
                                ((TabbedGroup)item).CustomizationFormText = ControlValue.CustomizationFormText;
                            }

                        }
                        if (((TabbedGroup)item).TabPages.Count > 0)
                            foreach (var a in ((TabbedGroup)item).TabPages)
                            {
                                ReplaceControlsTexts(a);
                            }
                        return;
                    }

                    // LayoutControlGroup is tested before its base type LayoutGroup. From here
                    // only the group's custom header buttons are visited.
                    if (typeof(LayoutControlGroup).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((LayoutControlGroup)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((LayoutControlGroup)item).Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.CustomizationFormText))
                            {
                                ((LayoutControlGroup)item).CustomizationFormText = ControlValue.CustomizationFormText;
                            }

                        }
                        foreach (var a in ((LayoutControlGroup)item).CustomHeaderButtons)
                        {
                            ReplaceControlsTexts(a);
                        }
                        return;
                    }

                    // For any other layout group the items are visited, and items that are groups
                    // themselves recurse back into these branches.
                    if (typeof(LayoutGroup).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((LayoutGroup)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((LayoutGroup)item).Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.CustomizationFormText))
                            {
                                ((LayoutGroup)item).CustomizationFormText = ControlValue.CustomizationFormText;
                            }

                        }
                        if (((LayoutGroup)item).Items.Count > 0)
                            foreach (var a in ((LayoutGroup)item).Items)
                            {
                                ReplaceControlsTexts(a);
                            }
                        return;
                    }

                    // A single layout item: its caption Text and its customization form text are
                    // replaced; the control it hosts is left to the walks over Controls.
                    if (typeof(LayoutControlItem).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((LayoutControlItem)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((LayoutControlItem)item).Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.CustomizationFormText))
                            {
                                ((LayoutControlItem)item).CustomizationFormText = ControlValue.CustomizationFormText;
                            }
                        }
                        return;
                    }

                    // GroupControl derives from PanelControl, and this test comes well before the
                    // PanelControl branch, which does not visit children. Here the caption is set
                    // and then every child control is visited.
                    if (typeof(GroupControl).IsAssignableFrom(item.GetType()))
                    {
                        GroupControl Instance = (GroupControl)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }
                        if (Instance.Controls.Count > 0)
                        {
                            foreach (Control item1 in Instance.Controls)
                            {
                                ReplaceControlsTexts(item1);
                            }
                        }
                        return;
                    }

                    // The pivot grid has no text entry of its own; its child controls, fields and
                    // field groups are visited.
                    if (typeof(PivotGridControl).IsAssignableFrom(item.GetType()))
                    {
                        PivotGridControl Instance = (PivotGridControl)item;
                        foreach (Control item1 in Instance.Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        foreach (PivotGridField item1 in Instance.Fields)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        foreach (PivotGridGroup item1 in Instance.Groups)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        return;
                    }

                    // Field groups are looked up by their current Caption. Once replaced, a later
                    // pass on the same group looks up the replaced caption instead of the original
                    // one.
                    if (typeof(PivotGridGroup).IsAssignableFrom(item.GetType()))
                    {
                        PivotGridGroup pivotGridGroup = (PivotGridGroup)item;
                        if (MyUiElementsDictFromJson.TryGetValue((pivotGridGroup.Caption), out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                pivotGridGroup.Caption = ControlValue.Caption;
                            }
                        }
                        return;
                    }

                    // Pivot fields are looked up by Name, and only their Caption is replaced.
                    if (typeof(PivotGridField).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue((((PivotGridField)item).Name), out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                ((PivotGridField)item).Caption = ControlValue.Caption;
                            }
                        }
                        return;
                    }

                    // After the grid's own text, its main view goes through the view branches
                    // below, and the template view of each node directly under the level tree is
                    // visited as well.
                    if (typeof(GridControl).IsAssignableFrom(item.GetType()))
                    {
                        GridControl Instance = (GridControl)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }

                        ReplaceControlsTexts(Instance.MainView);
                        GridLevelNodeCollection gridLevelNodeCollection = Instance.LevelTree.Nodes;
                        foreach (GridLevelNode nodeInCollection in gridLevelNodeCollection)
                        {
                            ReplaceControlsTexts(nodeInCollection.LevelTemplate);
                        }

                        return;
                    }

                    // A level node passed on its own: its template view and the template views of
                    // its direct child nodes are visited.
                    if (typeof(GridLevelNode).IsAssignableFrom(item.GetType()))
                    {
                        GridLevelNode Instance = (GridLevelNode)item;

                        ReplaceControlsTexts(Instance.LevelTemplate);
                        foreach (GridLevelNode nodeInCollection in Instance.Nodes)
                        {
                            ReplaceControlsTexts(nodeInCollection.LevelTemplate);
                        }
                        return;
                    }

                    // Only the columns of an explorer view are visited; its view caption is not
                    // set in this branch.
                    if (typeof(WinExplorerView).IsAssignableFrom(item.GetType()))
                    {
                        WinExplorerView Instance = (WinExplorerView)item;
                        foreach (GridColumn viewColumn in Instance.Columns)
                        {
                            ReplaceControlsTexts(viewColumn);
                        }

                        return;
                    }

                    // AdvBandedGridView derives from BandedGridView, which derives from GridView,
                    // so the three tests run from the most to the least derived. Columns are
                    // visited first, then the bands, which recurse into child bands and their
                    // columns; a column listed under a band as well stops at the visited check.
                    if (typeof(AdvBandedGridView).IsAssignableFrom(item.GetType()))
                    {
                        AdvBandedGridView Instance = (AdvBandedGridView)item;

                        foreach (GridColumn viewColumn in ((BandedGridView)Instance).Columns)
                        {
                            ReplaceControlsTexts(viewColumn);
                        }

                        foreach (GridBand viewBand in ((BandedGridView)Instance).Bands)
                        {
                            ReplaceControlsTexts(viewBand);
                        }

                        return;
                    }

                    if (typeof(BandedGridView).IsAssignableFrom(item.GetType()))
                    {
                        BandedGridView Instance = (BandedGridView)item;

                        foreach (GridColumn viewColumn in Instance.Columns)
                        {
                            ReplaceControlsTexts(viewColumn);
                        }

                        foreach (GridBand viewBand in Instance.Bands)
                        {
                            ReplaceControlsTexts(viewBand);
                        }

                        return;
                    }

                    // A plain grid view only has its columns visited; other views that match none
                    // of these tests reach the BaseView branch further down, which sets only the
                    // view caption.
                    if (typeof(GridView).IsAssignableFrom(item.GetType()))
                    {
                        GridView Instance = (GridView)item;
                        foreach (GridColumn viewColumn in Instance.Columns)
                        {
                            ReplaceControlsTexts(viewColumn);
                        }

                        return;
                    }

                    // The columns of a tile view are visited one by one.
                    if (typeof(TileView).IsAssignableFrom(item.GetType()))
                    {
                        TileView Instance = (TileView)item;
                        foreach (TileViewColumn viewColumn in Instance.Columns)
                        {
                            ReplaceControlsTexts(viewColumn);
                        }

                        return;
                    }

                    // A layout view has its columns and then its card layout items visited.
                    if (typeof(LayoutView).IsAssignableFrom(item.GetType()))
                    {
                        LayoutView Instance = (LayoutView)item;

                        foreach (LayoutViewColumn viewColumn in Instance.Columns)
                        {
                            ReplaceControlsTexts(viewColumn);
                        }
                        foreach (object viewField in Instance.Items)
                        {
                            ReplaceControlsTexts(viewField);
                        }
                        return;
                    }

                    // A card view only has its columns visited.
                    if (typeof(CardView).IsAssignableFrom(item.GetType()))
                    {
                        CardView Instance = (CardView)item;
                        foreach (GridColumn viewColumn in Instance.Columns)
                        {
                            ReplaceControlsTexts(viewColumn);
                        }

                        return;
                    }

                    // A grid lookup editor takes its text, tooltip, the text shown for a null
                    // value, the prompt shown while empty and its super tooltip texts from the
                    // entry keyed by Name; afterwards the columns of its popup grid view are
                    // visited whether or not an entry exists.
                    if (typeof(GridLookUpEdit).IsAssignableFrom(item.GetType()))
                    {
                        GridLookUpEdit Instance = (GridLookUpEdit)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }

                            if (!String.IsNullOrEmpty(ControlValue.NullText))
                            {
                                Instance.Properties.NullText = ControlValue.NullText;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullValuePrompt))
                            {
                                Instance.Properties.NullValuePrompt = ControlValue.NullValuePrompt;
                            }

                            // The super tooltip is only rebuilt when the entry has at least one
                            // title or content text.
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                // Titles and contents are matched by order. The n-th
                                // ToolTipTitleItem takes SuperTipTitlesList[n], and the n-th
                                // ToolTipItem takes SuperTipContentsList[n], each with its own
                                // counter. If a list has fewer entries than the tooltip has items
                                // of that kind, the items past its end are left unmatched.
                                int iterationTip = 0;
                                int iterationContent = 0;
                                // Example: a tooltip with one title item and two content items,
                                // and an entry with one title text and one content text, gets its
                                // title and its first content item renamed and added to this new
                                // tooltip; the second content item finds no text left.
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }


                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }
                        }

                        // The popup view's columns go to the GridColumn branch, which also
                        // descends into lookup editor columns.
                        if (Instance.Properties.View.Columns.Count > 0)
                        {
                            GridColumnCollection ColumnCollection = Instance.Properties.View.Columns;
                            foreach (GridColumn ColumnInCollection in ColumnCollection)
                            {
                                ReplaceControlsTexts(ColumnInCollection);
                            }
                        }

                        return;
                    }

                    // Bands are looked up by Name and take ToolTip and Caption, and the entry's
                    // CustomizationFormText becomes the band's CustomizationCaption. Child bands
                    // and the band's own columns are visited after the band itself.
                    if (typeof(GridBand).IsAssignableFrom(item.GetType()))
                    {
                        GridBand Instance = (GridBand)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                Instance.Caption = ControlValue.Caption;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.CustomizationFormText))
                            {
                                Instance.CustomizationCaption = ControlValue.CustomizationFormText;
                            }

                        }

                        if (Instance.HasChildren) //* parent Band with many children
                        {
                            foreach (GridBand childInstance in Instance.Children)
                            {
                                ReplaceControlsTexts(childInstance);
                            }
                        }

                        foreach (var item1 in Instance.Columns)
                        {
                            ReplaceControlsTexts(item1);
                        }

                        return;
                    }

                    // Columns are looked up by Name and take Caption and ToolTip. A column edited
                    // through a lookup repository item also has that item's lookup columns
                    // visited, which are looked up by their captions.
                    if (typeof(GridColumn).IsAssignableFrom(item.GetType()))
                    {
                        GridColumn Instance = (GridColumn)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                Instance.Caption = ControlValue.Caption;
                            }
                        }

                        if (Instance.ColumnEdit != null && (Instance.ColumnEdit is RepositoryItemLookUpEdit))
                        {
                            RepositoryItemLookUpEdit LookUpEdit = (RepositoryItemLookUpEdit)Instance.ColumnEdit;
                            LookUpColumnInfoCollection Columns = LookUpEdit.Columns;
                            if (Columns != null && Columns.Count() > 0)
                            {
                                foreach (LookUpColumnInfo ColumnInCollection in Columns)
                                {
                                    ReplaceControlsTexts(ColumnInCollection);
                                }
                            }
                        }
                        return;
                    }

                    // After the control text, header buttons, tab pages and then every child
                    // control are visited; tab pages are child controls as well, so the last loop
                    // skips them at the visited check.
                    if (typeof(XtraTabControl).IsAssignableFrom(item.GetType()))
                    {
                        XtraTabControl Instance = (XtraTabControl)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }
                        foreach (var item1 in Instance.CustomHeaderButtons)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        foreach (var item1 in Instance.TabPages)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        foreach (Control item1 in Instance.Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }

                        return;
                    }

                    // A tab page takes Text, Tooltip and super tooltip texts from its entry, and
                    // then its hosted controls are visited.
                    if (typeof(XtraTabPage).IsAssignableFrom(item.GetType()))
                    {
                        XtraTabPage Instance = (XtraTabPage)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.Tooltip = ControlValue.ToolTip;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.SuperTip = null;
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }


                        if (Instance.Controls != null && Instance.Controls.Count > 0)
                            foreach (Control item1 in Instance.Controls)
                            {
                                ReplaceControlsTexts(item1);
                            }


                        return;
                    }

                    // A lookup repository item has no text of its own here; only its columns are
                    // visited.
                    if (typeof(RepositoryItemLookUpEdit).IsAssignableFrom(item.GetType()))
                    {
                        RepositoryItemLookUpEdit Instance = (RepositoryItemLookUpEdit)item;

                        LookUpColumnInfoCollection RepositoryColumns = Instance.Columns;
                        foreach (LookUpColumnInfo ColumnInCollection in RepositoryColumns)
                        {
                            ReplaceControlsTexts(ColumnInCollection);
                        }

                        return;
                    }

                    // A lookup editor takes the same editor texts as the grid lookup editor;
                    // afterwards its own lookup columns are visited whether or not an entry
                    // exists.
                    if (typeof(LookUpEdit).IsAssignableFrom(item.GetType()))
                    {
                        LookUpEdit Instance = (LookUpEdit)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }


                            if (!String.IsNullOrEmpty(ControlValue.NullText))
                            {
                                Instance.Properties.NullText = ControlValue.NullText;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullValuePrompt))
                            {
                                Instance.Properties.NullValuePrompt = ControlValue.NullValuePrompt;
                            }

                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }

                        LookUpColumnInfoCollection Columns = Instance.Properties.Columns;
                        foreach (LookUpColumnInfo ColumnInCollection in Columns)
                        {
                            ReplaceControlsTexts(ColumnInCollection);
                        }

                        return;
                    }

                    // Lookup columns are looked up by their current Caption, and the entry's
                    // Caption replaces it, so once translated a later pass looks up the translated
                    // caption.
                    if (typeof(LookUpColumnInfo).IsAssignableFrom(item.GetType()))
                    {
                        LookUpColumnInfo Instance = (LookUpColumnInfo)item;
                        LookUpColumnInfo CaptionHolder = Instance;
                        if (MyUiElementsDictFromJson.TryGetValue(CaptionHolder.Caption, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                Instance.Caption = ControlValue.Caption;
                            }
                        }
                        return;
                    }

                    // A popup menu has no text of its own; its item links are visited, and each
                    // link hands on the bar item that holds the caption.
                    if (typeof(PopupMenu).IsAssignableFrom(item.GetType())) //* PopupMenu (Row, Column...)
                    {
                        PopupMenu Instance = (PopupMenu)item;
                        foreach (BarItemLink item1 in Instance.ItemLinks)
                        {
                            ReplaceControlsTexts(item1);
                        }


                        return;
                    }

                    // A link is not the item itself: several links can share one BarItem, and the
                    // visited set makes sure that item is handled once.
                    if (typeof(BarItemLink).IsAssignableFrom(item.GetType())) //* PopupMenu
                    {
                        BarItemLink Instance = (BarItemLink)item;
                        ReplaceControlsTexts(Instance.Item);

                        return;
                    }

                    // Bar items are looked up by Name and take Caption, Hint and super tooltip
                    // texts from the entry.
                    if (typeof(BarItem).IsAssignableFrom(item.GetType())) //* PopupMenu
                    {
                        BarItem Instance = (BarItem)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                Instance.Caption = ControlValue.Caption;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Hint))
                            {
                                Instance.Hint = ControlValue.Hint;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }

                        }
                        return;
                    }

                    // A search control is looked up by Name and takes text, tooltip, null text,
                    // prompt and super tooltip texts.
                    if (typeof(SearchControl).IsAssignableFrom(item.GetType()))
                    {
                        SearchControl Instance = (SearchControl)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullText))
                            {
                                Instance.Properties.NullText = ControlValue.NullText;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullValuePrompt))
                            {
                                Instance.Properties.NullValuePrompt = ControlValue.NullValuePrompt;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }
                        return;
                    }

                    // A tree list takes Text and Caption by Name; then its columns and its bands
                    // are visited.
                    if (typeof(TreeList).IsAssignableFrom(item.GetType()))
                    {
                        TreeList Instance = (TreeList)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                Instance.Caption = ControlValue.Caption;
                            }
                        }

                        if (Instance.Columns != null && Instance.Columns.Count > 0)
                        {

                            foreach (TreeListColumn ColumnInCollection in Instance.Columns)  //* Column text
                            {
                                ReplaceControlsTexts(ColumnInCollection);
                            }
                        }

                        if (Instance.Bands != null && Instance.Bands.Count > 0)
                        {
                            foreach (TreeListBand Band in Instance.Bands)
                            {
                                ReplaceControlsTexts(Band);
                            }
                        }

                        return;
                    }

                    // Tree list columns are handled like grid columns: Caption and ToolTip by
                    // Name, then the lookup columns of a lookup repository item used as the column
                    // editor.
                    if (typeof(TreeListColumn).IsAssignableFrom(item.GetType()))
                    {
                        TreeListColumn Instance = (TreeListColumn)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                Instance.Caption = ControlValue.Caption;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                        }

                        if (Instance.ColumnEdit != null && (Instance.ColumnEdit is RepositoryItemLookUpEdit))
                        {
                            RepositoryItemLookUpEdit LookUpEdit = (RepositoryItemLookUpEdit)Instance.ColumnEdit;
                            LookUpColumnInfoCollection Columns = LookUpEdit.Columns;
                            if (Columns != null && Columns.Count() > 0)
                            {
                                foreach (LookUpColumnInfo ColumnInCollection in Columns)
                                {
                                    ReplaceControlsTexts(ColumnInCollection);
                                }
                            }
                        }
                        return;
                    }

                    // Bands take Caption and ToolTip by Name and recurse into nested bands;
                    // columns under a band are not visited from here but through the tree list's
                    // own column list.
                    if (typeof(TreeListBand).IsAssignableFrom(item.GetType()))
                    {
                        TreeListBand Instance = (TreeListBand)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                Instance.Caption = ControlValue.Caption;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                        }

                        if (Instance.Bands != null && Instance.Bands.Count > 0)
                        {
                            foreach (TreeListBand Band in Instance.Bands)
                            {
                                ReplaceControlsTexts(Band);
                            }
                        }
                        return;
                    }

                    // The radio group's own texts are looked up by Name; its items have no Name
                    // and are looked up in the RadioGroupItem branch by tag and description.
                    if (typeof(RadioGroup).IsAssignableFrom(item.GetType()))
                    {
                        RadioGroup Instance = (RadioGroup)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullText))
                            {
                                Instance.Properties.NullText = ControlValue.NullText;
                            }

                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }

                        if (Instance.Properties.Items != null && Instance.Properties.Items.Count() > 0)
                        {
                            foreach (RadioGroupItem ItemInCollection in Instance.Properties.Items)
                            {
                                ReplaceControlsTexts(ItemInCollection);
                            }
                        }
                        return;
                    }

                    // An item's key is its Tag text directly followed by its Description. Example:
                    // Tag Mode and Description Fast give the key ModeFast; with no Tag the key is
                    // just Fast. A missing Tag is set to an empty string, and that value stays on
                    // the item after this call.
                    if (typeof(RadioGroupItem).IsAssignableFrom(item.GetType()))
                    {
                        RadioGroupItem Instance = (RadioGroupItem)item;
                        if (Instance.Tag == null)
                        {
                            Instance.Tag = "";
                        }
                        if (MyUiElementsDictFromJson.TryGetValue((Instance.Tag)?.ToString() + Instance.Description, out ControlValue))   //! the tag is a part of the dict key too with description
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                // The entry's Caption becomes the new Description, so on a later
                                // pass the key is built from the translated description.
                                Instance.Description = ControlValue.Caption;
                            }
                        }
                        return;
                    }

                    // Every item of the bar manager is visited, then every bar; Bar objects match
                    // none of the tests below and end in UnknownObjects.
                    if (typeof(BarManager).IsAssignableFrom(item.GetType()))
                    {
                        BarManager Instance = (BarManager)item;

                        foreach (BarItem Item in Instance.Items)
                        {
                            ReplaceControlsTexts(Item);
                        }
                        foreach (Bar Bar in Instance.Bars)
                        {
                            ReplaceControlsTexts(Bar);
                        }


                        return;
                    }

                    // The button group is looked up through its BarItem members and takes Caption,
                    // Hint and super tooltip texts like other bar items.
                    if (typeof(BarButtonGroup).IsAssignableFrom(item.GetType()))
                    {
                        BarButtonGroup Instance = (BarButtonGroup)item;

                        if (MyUiElementsDictFromJson.TryGetValue(((BarItem)Instance).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                ((BarItem)Instance).Caption = ControlValue.Caption;
                            }


                            if (!String.IsNullOrEmpty(ControlValue.Hint))
                            {
                                ((BarItem)Instance).Hint = ControlValue.Hint;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in ((BarItem)Instance).SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    ((BarItem)Instance).ResetSuperTip();
                                    ((BarItem)Instance).SuperTip = Tip;
                                }
                            }

                        }
                        return;
                    }

                    // Besides the editor's Text, ToolTip and NullText, the entry's Caption sets
                    // the check box caption held in Properties.
                    if (typeof(CheckEdit).IsAssignableFrom(item.GetType()))
                    {
                        CheckEdit Instance = (CheckEdit)item;

                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullText))
                            {
                                Instance.Properties.NullText = ControlValue.NullText;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                Instance.Properties.Caption = ControlValue.Caption;
                            }

                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }

                        return;
                    }

                    // A drop-down button takes Text, ToolTip and super tooltip texts; its
                    // drop-down menu is not visited from here.
                    if (typeof(DropDownButton).IsAssignableFrom(item.GetType()))
                    {
                        DropDownButton Instance = (DropDownButton)item;

                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }

                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }

                        }

                        return;
                    }

                    // A date editor takes the usual editor texts, including the null text and the
                    // prompt shown while empty.
                    if (typeof(DateEdit).IsAssignableFrom(item.GetType()))
                    {
                        DateEdit Instance = (DateEdit)item;

                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullText))
                            {
                                Instance.Properties.NullText = ControlValue.NullText;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullValuePrompt))
                            {
                                Instance.Properties.NullValuePrompt = ControlValue.NullValuePrompt;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }

                        return;
                    }

                    // An image editor takes the same editor texts as the date editor above.
                    if (typeof(ImageEdit).IsAssignableFrom(item.GetType()))
                    {
                        ImageEdit Instance = (ImageEdit)item;

                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullText))
                            {
                                Instance.Properties.NullText = ControlValue.NullText;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullValuePrompt))
                            {
                                Instance.Properties.NullValuePrompt = ControlValue.NullValuePrompt;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }
                        return;
                    }

                    // Only the combo box's own texts are replaced; its list items are not visited.
                    if (typeof(ComboBoxEdit).IsAssignableFrom(item.GetType()))
                    {
                        ComboBoxEdit Instance = (ComboBoxEdit)item;

                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullText))
                            {
                                Instance.Properties.NullText = ControlValue.NullText;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullValuePrompt))
                            {
                                Instance.Properties.NullValuePrompt = ControlValue.NullValuePrompt;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }
                        return;
                    }

                    // Handles TextEdit and every subclass that no earlier test matched. In
                    // addition to the usual editor texts it sets the label used in the advanced
                    // editing mode.
                    if (typeof(TextEdit).IsAssignableFrom(item.GetType()))
                    {
                        TextEdit Instance = (TextEdit)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullText))
                            {
                                Instance.Properties.NullText = ControlValue.NullText;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullValuePrompt))
                            {
                                Instance.Properties.NullValuePrompt = ControlValue.NullValuePrompt;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }
                            if (!String.IsNullOrEmpty(ControlValue.AdvancedModeOptionsLabel))
                            {
                                Instance.Properties.AdvancedModeOptions.Label = ControlValue.AdvancedModeOptionsLabel;
                            }

                        }



                        return;
                    }

                    // Only the control text, tooltip and super tooltip are replaced; the list
                    // items are not visited.
                    if (typeof(CheckedListBoxControl).IsAssignableFrom(item.GetType()))
                    {
                        CheckedListBoxControl Instance = (CheckedListBoxControl)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }

                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }
                        return;
                    }

                    // A list box takes Text, ToolTip and super tooltip texts; its items are not
                    // visited.
                    if (typeof(ListBoxControl).IsAssignableFrom(item.GetType()))
                    {
                        ListBoxControl Instance = (ListBoxControl)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }
                        return;
                    }

                    // A button editor takes the usual editor texts; its buttons are not visited
                    // from here.
                    if (typeof(ButtonEdit).IsAssignableFrom(item.GetType()))
                    {
                        ButtonEdit Instance = (ButtonEdit)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullText))
                            {
                                Instance.Properties.NullText = ControlValue.NullText;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullValuePrompt))
                            {
                                Instance.Properties.NullValuePrompt = ControlValue.NullValuePrompt;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }
                        return;
                    }

                    // DropDownButton derives from SimpleButton and was handled above; a plain
                    // button takes Text, ToolTip and super tooltip texts.
                    if (typeof(SimpleButton).IsAssignableFrom(item.GetType()))
                    {
                        SimpleButton Instance = (SimpleButton)item;

                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }

                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }

                        return;
                    }

                    // A label takes Text, ToolTip and super tooltip texts by Name.
                    if (typeof(LabelControl).IsAssignableFrom(item.GetType()))
                    {
                        LabelControl Instance = (LabelControl)item;

                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }

                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }
                        return;
                    }

                    // Setting Text on the rich edit control replaces the whole document content
                    // with the entry's text.
                    if (typeof(RichEditControl).IsAssignableFrom(item.GetType()))
                    {
                        RichEditControl Instance = (RichEditControl)item;

                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }
                        return;
                    }

                    // A checked combo box takes the usual editor texts; its check items are not
                    // visited.
                    if (typeof(CheckedComboBoxEdit).IsAssignableFrom(item.GetType()))
                    {
                        CheckedComboBoxEdit Instance = (CheckedComboBoxEdit)item;

                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullText))
                            {
                                Instance.Properties.NullText = ControlValue.NullText;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.NullValuePrompt))
                            {
                                Instance.Properties.NullValuePrompt = ControlValue.NullValuePrompt;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }

                        return;
                    }

                    // After its text, the nav bar's groups, child controls and items are visited,
                    // and finally every component in its Container. Container is the component
                    // container the control was added to, so this loop hands on every component
                    // registered there, not only those belonging to the nav bar.
                    if (typeof(NavBarControl).IsAssignableFrom(item.GetType()))
                    {
                        NavBarControl Instance = (NavBarControl)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }

                        }
                        foreach (NavBarGroup item1 in Instance.Groups)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        foreach (Control item1 in Instance.Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }

                        foreach (NavBarItem item1 in Instance.Items)
                        {
                            ReplaceControlsTexts(item1);
                        }

                        if (Instance.Container != null && Instance.Container.Components != null && Instance.Container.Components.Count > 0)
                        {
                            foreach (object item1 in Instance.Container.Components)
                            {
                                ReplaceControlsTexts(item1);
                            }
                        }
                        return;
                    }

                    // Groups take Caption, Hint and super tooltip texts by Name. A group in
                    // control container style has the controls of its container visited, and each
                    // item link hands on its item.
                    if (typeof(NavBarGroup).IsAssignableFrom(item.GetType()))
                    {
                        NavBarGroup Instance = (NavBarGroup)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                Instance.Caption = ControlValue.Caption;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Hint))
                            {
                                Instance.Hint = ControlValue.Hint;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }

                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }

                        // Only a group in ControlContainer style is walked through its control
                        // container; other groups skip this step.
                        if (Instance.GroupStyle == NavBarGroupStyle.ControlContainer)
                        {
                            foreach (Control item1 in Instance.ControlContainer.Controls)
                            {
                                ReplaceControlsTexts(item1);
                            }
                        }

                        foreach (NavBarItemLink navBarItemLink in Instance.ItemLinks)
                        {
                            ReplaceControlsTexts(navBarItemLink.Item);
                        }
                        return;
                    }
                    // Items take Caption, Hint and super tooltip texts by Name; an item reached
                    // through several group links is handled only once.
                    if (typeof(NavBarItem).IsAssignableFrom(item.GetType()))
                    {
                        NavBarItem Instance = (NavBarItem)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                Instance.Caption = ControlValue.Caption;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Hint))
                            {
                                Instance.Hint = ControlValue.Hint;
                            }

                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }
                        return;
                    }

                    // The accordion takes Text, ToolTip and super tooltip texts, then its child
                    // controls and its top-level elements are visited.
                    if (typeof(AccordionControl).IsAssignableFrom(item.GetType()))
                    {
                        AccordionControl Instance = (AccordionControl)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }

                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                Instance.ToolTip = ControlValue.ToolTip;
                            }

                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }
                        }

                        foreach (Control item1 in Instance.Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }

                        foreach (AccordionControlElement item1 in Instance.Elements)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        return;
                    }

                    // An element takes Text, Hint and super tooltip texts by Name, then its child
                    // elements recurse through this same branch.
                    if (typeof(AccordionControlElement).IsAssignableFrom(item.GetType()))
                    {
                        AccordionControlElement Instance = (AccordionControlElement)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }

                            if (!String.IsNullOrEmpty(ControlValue.Hint))
                            {
                                Instance.Hint = ControlValue.Hint;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.ResetSuperTip();
                                    Instance.SuperTip = Tip;
                                }
                            }


                        }



                        if (((AccordionControlElement)item).Elements.Count > 0)
                            foreach (AccordionControlElement item1 in ((AccordionControlElement)item).Elements)
                            {
                                ReplaceControlsTexts(item1);
                            }
                        return;
                    }


                    // A tile control takes its Text by Name; its groups and then its child
                    // controls are visited.
                    if (typeof(TileControl).IsAssignableFrom(item.GetType()))
                    {
                        TileControl Instance = (TileControl)item;

                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }

                        if (((TileControl)item).Groups.Count > 0)
                            foreach (var item1 in ((TileControl)item).Groups)
                            {
                                ReplaceControlsTexts(item1);
                            }
                        if (((TileControl)item).Controls.Count > 0)
                            foreach (Control item1 in ((TileControl)item).Controls)
                            {
                                ReplaceControlsTexts(item1);
                            }
                        return;
                    }

                    // A tile group takes its Text by Name, and its items are visited.
                    if (typeof(TileGroup).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((TileGroup)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((TileGroup)item).Text = ControlValue.Text;
                            }

                        }

                        if (((TileGroup)item).Items.Count > 0)
                            foreach (var item1 in ((TileGroup)item).Items)
                            {
                                ReplaceControlsTexts(item1);
                            }
                        return;
                    }

                    // A tile bar group takes its Text by Name; its Control and then its items are
                    // visited.
                    if (typeof(TileBarGroup).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((TileBarGroup)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((TileBarGroup)item).Text = ControlValue.Text;
                            }

                        }

                        ReplaceControlsTexts(((TileBarGroup)item).Control);

                        if (((TileBarGroup)item).Items.Count > 0)
                            foreach (var item1 in ((TileBarGroup)item).Items)
                            {
                                ReplaceControlsTexts(item1);
                            }


                        return;
                    }

                    // A tile bar takes its Text by Name; its child controls and its groups are
                    // visited.
                    if (typeof(TileBar).IsAssignableFrom(item.GetType()))
                    {
                        TileBar Instance = (TileBar)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }

                        }
                        foreach (Control item1 in Instance.Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        foreach (var item1 in ((TileControl)item).Groups)
                        {
                            ReplaceControlsTexts(item1);
                        }

                        return;
                    }

                    // A tile item takes Text and super tooltip texts by Name; its elements are
                    // then passed on and, matching no test, end in UnknownObjects.
                    if (typeof(TileItem).IsAssignableFrom(item.GetType()))
                    {
                        TileItem Instance = (TileItem)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((TileItem)item).Text = ControlValue.Text;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in ((TileItem)item).SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    ((TileItem)item).ResetSuperTip();
                                    ((TileItem)item).SuperTip = Tip;
                                }
                            }

                        }
                        if (((TileItem)item).Elements.Count > 0)
                            foreach (var item1 in ((TileItem)item).Elements)
                            {
                                ReplaceControlsTexts(item1);
                            }

                        return;
                    }

                    // Standard WinForms check boxes, buttons, labels and picture boxes only take
                    // Text, looked up by Name.
                    if (typeof(System.Windows.Forms.CheckBox).IsAssignableFrom(item.GetType()))
                    {
                        System.Windows.Forms.CheckBox Instance = (System.Windows.Forms.CheckBox)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }
                        return;
                    }

                    if (typeof(System.Windows.Forms.Button).IsAssignableFrom(item.GetType()))
                    {
                        System.Windows.Forms.Button Instance = (System.Windows.Forms.Button)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }
                        return;
                    }

                    if (typeof(System.Windows.Forms.Label).IsAssignableFrom(item.GetType()))
                    {
                        System.Windows.Forms.Label Instance = (System.Windows.Forms.Label)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }
                        return;
                    }

                    if (typeof(System.Windows.Forms.PictureBox).IsAssignableFrom(item.GetType()))
                    {
                        System.Windows.Forms.PictureBox Instance = (System.Windows.Forms.PictureBox)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }
                        return;
                    }

                    // Unlike the GroupControl branch, the group box's child controls are visited
                    // only when the group box has an entry of its own.
                    if (typeof(System.Windows.Forms.GroupBox).IsAssignableFrom(item.GetType()))
                    {
                        System.Windows.Forms.GroupBox GBinstance = (System.Windows.Forms.GroupBox)item;
                        if (MyUiElementsDictFromJson.TryGetValue(GBinstance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                GBinstance.Text = ControlValue.Text;
                            }

                            foreach (var item1 in GBinstance.Controls)
                            {
                                ReplaceControlsTexts(item1);
                            }
                        }
                        return;
                    }
                    // After the strip's text its items are visited; only ToolStripMenuItem has a
                    // branch, so other strip items end in UnknownObjects.
                    if (typeof(System.Windows.Forms.ContextMenuStrip).IsAssignableFrom(item.GetType()))
                    {
                        System.Windows.Forms.ContextMenuStrip Mtstrp = (System.Windows.Forms.ContextMenuStrip)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Mtstrp.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Mtstrp.Text = ControlValue.Text;
                            }
                        }

                        if (Mtstrp.Items != null && Mtstrp.Items.Count > 0)
                        {
                            foreach (var item1 in Mtstrp.Items)
                            {
                                ReplaceControlsTexts(item1);
                            }
                        }
                        return;
                    }

                    // A menu item takes only its Text; its drop-down items are not visited from
                    // here.
                    if (typeof(System.Windows.Forms.ToolStripMenuItem).IsAssignableFrom(item.GetType()))
                    {
                        System.Windows.Forms.ToolStripMenuItem Mtstrp = (System.Windows.Forms.ToolStripMenuItem)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Mtstrp.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Mtstrp.Text = ControlValue.Text;
                            }
                        }
                        return;
                    }

                    // Contextual page categories are visited first, then the pages, then the
                    // status bar, which is ignored when it is null.
                    if (typeof(RibbonControl).IsAssignableFrom(item.GetType()))   //* buttons, Kneading texts
                    {
                        if (((RibbonControl)item).PageCategories != null && ((RibbonControl)item).PageCategories.Count > 0)
                        {
                            foreach (RibbonPageCategory itemInItems in ((RibbonControl)item).PageCategories) //* contextual tabs
                            {
                                ReplaceControlsTexts(itemInItems);
                            }
                        }
                        if (((RibbonControl)item).Pages != null && ((RibbonControl)item).Pages.Count() > 0) //! special: Pages only contains tabs (script, home, view), items can be found where declared (BarItem)
                        {
                            foreach (RibbonPage itemInItems in ((RibbonControl)item).Pages) //* Script, Home, View tabs
                            {
                                ReplaceControlsTexts(itemInItems);
                            }
                        }
                        ReplaceControlsTexts(((RibbonControl)item).StatusBar);
                        return;
                    }

                    // The status bar's item links hand on their bar items, and the controls placed
                    // on the status bar are visited too.
                    if (typeof(RibbonStatusBar).IsAssignableFrom(item.GetType()))   //* texts "aktuelles Ergebnis"...
                    {
                        RibbonStatusBar Instance = (RibbonStatusBar)item;
                        foreach (BarItemLink itemInItemLinks in ((RibbonStatusBar)item).ItemLinks)
                        {
                            ReplaceControlsTexts(itemInItemLinks);
                        }

                        foreach (Control c in Instance.Controls)
                        {
                            ReplaceControlsTexts(c);
                        }
                        return;
                    }

                    // Only the category text is set; pages inside the category are not visited
                    // from this branch.
                    if (typeof(RibbonPageCategory).IsAssignableFrom(item.GetType()))   //* e.g. PageCategory "T-Carts"...
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((RibbonPageCategory)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((RibbonPageCategory)item).Text = ControlValue.Text;
                            }
                        }
                        return;
                    }

                    // The page text is set by Name, then the page's groups are visited.
                    if (typeof(RibbonPage).IsAssignableFrom(item.GetType()))   //* e.g. tabs script, home, view...
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((RibbonPage)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((RibbonPage)item).Text = ControlValue.Text;
                            }
                        }
                        if (((RibbonPage)item).Groups != null && ((RibbonPage)item).Groups.Count() > 0) //* contains RibbonPageGroups with RibbonPageGroupItems...
                            foreach (var itemInGroups in ((RibbonPage)item).Groups)
                            {
                                ReplaceControlsTexts(itemInGroups);
                            }

                        return;
                    }

                    // A page group takes Text and super tooltip texts by Name; then its item links
                    // are visited, through which the ribbon's buttons reach the BarItem branch.
                    if (typeof(RibbonPageGroup).IsAssignableFrom(item.GetType()))   //* e.g. groups "Teststileingabe", displayed seperately on screen...
                    {
                        RibbonPageGroup Instance = (RibbonPageGroup)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in Instance.SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    Instance.SuperTip = null;
                                    Instance.SuperTip = Tip;
                                }
                            }
                        }
                        if (Instance.ItemLinks != null && Instance.ItemLinks.Count() > 0)
                        {
                            foreach (BarItemLink itemInGroups in Instance.ItemLinks)
                            {
                                ReplaceControlsTexts(itemInGroups);
                            }
                        }


                        return;
                    }

                    // The pane's Text is set by Name, then each child control is visited.
                    if (typeof(NavigationPane).IsAssignableFrom(item.GetType()))   //* mult-page form
                    {
                        NavigationPane Instance = (NavigationPane)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }

                        if (Instance.Controls != null && Instance.Controls.Count > 0)
                        {
                            foreach (Control subPage in Instance.Controls)
                            {
                                ReplaceControlsTexts(subPage);
                            }
                        }
                        return;
                    }


                    // The entry's Text and Caption both write the page's Text, so when both are
                    // set the Caption wins.
                    if (typeof(NavigationPageBase).IsAssignableFrom(item.GetType()))   //* pages for multipage-forms
                    {
                        NavigationPageBase Instance = (NavigationPageBase)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                Instance.Text = ControlValue.Caption;
                            }

                        }

                        if (Instance.Controls != null && Instance.Controls.Count > 0)
                        {
                            foreach (Control contToCall in Instance.Controls)
                            {
                                ReplaceControlsTexts(contToCall);
                            }
                        }
                        return;
                    }

                    // Only the panel text is set here; the panel's child controls are not visited
                    // from this branch.
                    if (typeof(PanelControl).IsAssignableFrom(item.GetType())) //! normal DevExpress panel has to be called individually
                    {
                        PanelControl Instance = (PanelControl)item;

                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }
                        return;
                    }

                    // A card field of a layout view takes its Text by Name.
                    if (typeof(LayoutViewField).IsAssignableFrom(item.GetType()))
                    {
                        LayoutViewField Instance = (LayoutViewField)item;
                        if (MyUiElementsDictFromJson.TryGetValue(Instance.Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                Instance.Text = ControlValue.Text;
                            }
                        }
                        return;
                    }

                    // A layout view column takes its Caption by Name, and its card field is
                    // visited after it.
                    if (typeof(LayoutViewColumn).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((LayoutViewColumn)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                ((LayoutViewColumn)item).Caption = ControlValue.Caption;
                            }
                        }
                        ReplaceControlsTexts(((LayoutViewColumn)item).LayoutViewField);
                        return;
                    }

                    // Views without a more specific branch above only take the entry's Caption as
                    // their view caption.
                    if (typeof(DevExpress.XtraGrid.Views.Base.BaseView).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((DevExpress.XtraGrid.Views.Base.BaseView)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                ((DevExpress.XtraGrid.Views.Base.BaseView)item).ViewCaption = ControlValue.Caption;
                            }
                        }

                        return;
                    }

                    // The entry's Caption goes into TextStringFormat, the format of the record
                    // position text, while Text, ToolTip and super tooltip texts are set as usual.
                    if (typeof(DevExpress.XtraEditors.ControlNavigator).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((ControlNavigator)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((ControlNavigator)item).Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                ((ControlNavigator)item).TextStringFormat = ControlValue.Caption;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                ((ControlNavigator)item).ToolTip = ControlValue.ToolTip;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in ((ControlNavigator)item).SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    ((ControlNavigator)item).SuperTip = null;
                                    ((ControlNavigator)item).SuperTip = Tip;
                                }
                            }

                        }

                        return;
                    }

                    // Each document of the manager's current view is passed on, except documents
                    // with an empty ControlName, which could not be looked up by the document
                    // branch.
                    if (typeof(DocumentManager).IsAssignableFrom(item.GetType()))
                    {
                        DocumentManager Instance = (DocumentManager)item;
                        var View = Instance.View;
                        var viewDocuments = View.Documents;
                        foreach (BaseDocument DocumentInView in viewDocuments)
                        {
                            if (DocumentInView.ControlName != null && DocumentInView.ControlName != "")
                            {
                                ReplaceControlsTexts(DocumentInView);
                            }

                        }
                        return;
                    }

                    // Documents are looked up by ControlName, the name of the control they host;
                    // the entry's Caption sets the caption, Text sets the header and Other sets
                    // the footer.
                    if (typeof(DevExpress.XtraBars.Docking2010.Views.BaseDocument).IsAssignableFrom(item.GetType()))  //Document -Fenster im Document-Holder
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((BaseDocument)item).ControlName, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                ((BaseDocument)item).Caption = ControlValue.Caption;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((BaseDocument)item).Header = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Other))
                            {
                                ((BaseDocument)item).Footer = ControlValue.Other;
                            }
                        }

                        return;
                    }

                    // The mapping here is Text to Text, CustomizationFormText to TabText, Other to
                    // Header and Caption to Footer. The panel's custom header buttons and child
                    // controls are visited afterwards.
                    if (typeof(DevExpress.XtraBars.Docking.DockPanel).IsAssignableFrom(item.GetType())) //* autohide container toggles
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((DockPanel)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((DockPanel)item).Text = ControlValue.Text;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.CustomizationFormText))
                            {
                                ((DockPanel)item).TabText = ControlValue.CustomizationFormText;
                            }

                            if (!String.IsNullOrEmpty(ControlValue.Other))
                            {
                                ((DockPanel)item).Header = ControlValue.Other;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                ((DockPanel)item).Footer = ControlValue.Caption;
                            }
                        }
                        foreach (var item1 in  ((DockPanel)item).CustomHeaderButtons)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        foreach (Control item1 in ((DockPanel)item).Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        return;
                    }

                    // An auto-hide container takes its Text by Name, and its child controls are
                    // visited.
                    if (typeof(DevExpress.XtraBars.Docking.AutoHideContainer).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((AutoHideContainer)item).Name, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Text))
                            {
                                ((AutoHideContainer)item).Text = ControlValue.Text;
                            }

                        }
                        foreach (Control item1 in ((AutoHideContainer)item).Controls)
                        {
                            ReplaceControlsTexts(item1);
                        }
                        return;
                    }

                    // Header buttons are looked up by their current Caption, so once translated a
                    // later pass looks up the translated caption.
                    if (typeof(DevExpress.XtraBars.Docking.CustomHeaderButton).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((DevExpress.XtraBars.Docking.CustomHeaderButton)item).Caption, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                ((DevExpress.XtraBars.Docking.CustomHeaderButton)item).Caption = ControlValue.Caption;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                ((DevExpress.XtraBars.Docking.CustomHeaderButton)item).ToolTip = ControlValue.ToolTip;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in ((DevExpress.XtraBars.Docking.CustomHeaderButton)item).SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    ((DevExpress.XtraBars.Docking.CustomHeaderButton)item).SuperTip = null;
                                    ((DevExpress.XtraBars.Docking.CustomHeaderButton)item).SuperTip = Tip;
                                }
                            }

                        }
                        return;
                    }

                    // A group box button is looked up by its current Caption and handled through
                    // its BaseButton members.
                    if (typeof(DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((DevExpress.XtraEditors.ButtonPanel.BaseButton)item).Caption, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                ((DevExpress.XtraEditors.ButtonPanel.BaseButton)item).Caption = ControlValue.Caption;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                ((DevExpress.XtraEditors.ButtonPanel.BaseButton)item).ToolTip = ControlValue.ToolTip;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in ((DevExpress.XtraEditors.ButtonPanel.BaseButton)item).SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    ((DevExpress.XtraEditors.ButtonPanel.BaseButton)item).SuperTip = null;
                                    ((DevExpress.XtraEditors.ButtonPanel.BaseButton)item).SuperTip = Tip;
                                }
                            }

                        }
                        return;
                    }

                    // Editor buttons are also looked up by their current Caption and take Caption,
                    // ToolTip and super tooltip texts.
                    if (typeof(DevExpress.XtraEditors.Controls.EditorButton).IsAssignableFrom(item.GetType()))
                    {
                        if (MyUiElementsDictFromJson.TryGetValue(((DevExpress.XtraEditors.Controls.EditorButton)item).Caption, out ControlValue))
                        {
                            if (!String.IsNullOrEmpty(ControlValue.Caption))
                            {
                                ((DevExpress.XtraEditors.Controls.EditorButton)item).Caption = ControlValue.Caption;
                            }
                            if (!String.IsNullOrEmpty(ControlValue.ToolTip))
                            {
                                ((DevExpress.XtraEditors.Controls.EditorButton)item).ToolTip = ControlValue.ToolTip;
                            }
                            if (ControlValue.SuperTipTitlesList.Count() > 0 || ControlValue.SuperTipContentsList.Count() > 0)
                            {
                                int iterationTip = 0;
                                int iterationContent = 0;
                                SuperToolTip Tip = new SuperToolTip();
                                foreach (object item1 in ((DevExpress.XtraEditors.Controls.EditorButton)item).SuperTip.Items)
                                {
                                    if (item1 is ToolTipTitleItem && ControlValue.SuperTipTitlesList.Count() > iterationTip && ControlValue.SuperTipTitlesList[iterationTip] != null && ControlValue.SuperTipTitlesList[iterationTip] != "")
                                    {
                                        ToolTipTitleItem Header = item1 as ToolTipTitleItem;

                                        Header.Text = ControlValue.SuperTipTitlesList[iterationTip];

                                        Tip.Items.Add(Header);

                                        iterationTip++;
                                    }
                                    else if (item1 is ToolTipItem && ControlValue.SuperTipContentsList.Count() > iterationContent && ControlValue.SuperTipContentsList[iterationContent] != null && ControlValue.SuperTipContentsList[iterationContent] != "")
                                    {
                                        ToolTipItem Content = item1 as ToolTipItem;

                                        Content.Text = ControlValue.SuperTipContentsList[iterationContent];

                                        Tip.Items.Add(Content);
                                        iterationContent++;
                                    }
                                    ((DevExpress.XtraEditors.Controls.EditorButton)item).SuperTip = null;
                                    ((DevExpress.XtraEditors.Controls.EditorButton)item).SuperTip = Tip;
                                }
                            }

                        }
                        return;
                    }

                    // Container panels of a Fluent form have no text of their own; only their
                    // child controls are passed on.
                    if (typeof(FluentDesignFormContainer).IsAssignableFrom(item.GetType()))
                    {
                        foreach (Control subControl in ((FluentDesignFormContainer)item).Controls)
                        {
                            ReplaceControlsTexts(subControl);
                        }
                        return;
                    }

                    // Scrollable containers that reach this point only pass their child controls
                    // on.
                    if (typeof(DevExpress.XtraEditors.XtraScrollableControl).IsAssignableFrom(item.GetType()))
                    {
                        foreach (Control subControl in ((DevExpress.XtraEditors.XtraScrollableControl)item).Controls)
                        {
                            ReplaceControlsTexts(subControl);
                        }
                        return;
                    }


                    {
                        // No test matched: the object is recorded and left unchanged.
                        UnknownObjects.Add(item);
                        break;
                    }
                }


        }

    }

    

    /// <summary>
    /// Fills string fields of the object whose names contain TLS_ with the TLS_FieldValue of the
    /// entry keyed by the field name. The test is Contains, so TLS_ anywhere in the name qualifies.
    /// Public and non-public, instance and static fields declared on the runtime type are searched,
    /// plus public and protected ones inherited; private fields declared in a base class are not
    /// returned by GetFields and stay unchanged. Example: a field TLS_ConfirmDelete takes the
    /// TLS_FieldValue of the entry keyed TLS_ConfirmDelete, provided that value is not empty.
    /// </summary>
    public static void FindAndReplaceTLSFields(Object document) //* Should start with TLS_
    {
        List<FieldInfo> MyFieldsList = new List<FieldInfo>();
        if (document == null)
            return;

        MyFieldsList = document.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).
                                    Where(x => x.FieldType == typeof(String) && x.Name.Contains("TLS_")).ToList();

        foreach (FieldInfo item in MyFieldsList)
        {
            if (MyUiElementsDictFromJson.TryGetValue(item.Name, out ControlValue))
            {
                if (!String.IsNullOrEmpty(ControlValue.TLS_FieldValue))
                {
                    // For a static field the document argument is ignored, so the new value is
                    // shared by every instance of the type.
                    item.SetValue(document, ControlValue.TLS_FieldValue);
                }
            }
        }

    }

    public static bool DeserializeRuns = false;
    /// <summary>
    /// Both database methods return without touching the database while this is false; nothing in
    /// this class sets it, so it has to be set to true elsewhere once the database can be used.
    /// </summary>
    public static bool DBconnectionEstablished = false;
    /// <summary>
    /// This is set while the stored lexicon could not be deserialised; the list in memory then lacks
    /// the stored entries, and SaveTranslationsToDB must not write it over them.
    /// </summary>
    private static bool lexiconLoadFailed = false;
    /// <summary>
    /// Returns the lexicon JSON held in the text of the one record whose DocName is
    /// TranslationLexiconEntries, read through a new XPO unit of work, or null without a
    /// connection. If the record is missing, a new one with version 0 and an empty text is marked
    /// for saving, and that empty text is returned, which TranslateSingleText treats as nothing to
    /// parse.
    /// </summary>
    public static string GetTranslationsFromDB()
    {
        if (!DBconnectionEstablished)
        {
            return null;
        }

        using (UnitOfWork uof = new UnitOfWork())
        {
            MyLexiconEntriesInDB TranslationLexiconEntries = uof.FindObject<MyLexiconEntriesInDB>(new BinaryOperator("DocName", "TranslationLexiconEntries"));

            if (TranslationLexiconEntries == null)
            {
                TranslationLexiconEntries = new MyLexiconEntriesInDB();
                TranslationLexiconEntries.DocName = "TranslationLexiconEntries";
                TranslationLexiconEntries.VersionsID = 0;
                TranslationLexiconEntries.RtfText = "";
                TranslationLexiconEntries.Save();
            }

            return TranslationLexiconEntries.RtfText;

        }
    }

    /// <summary>
    /// Only an existing lexicon record is updated. Without that record, without a connection, or
    /// after the stored lexicon failed to load, the JSON is dropped silently and the lexicon lives
    /// in memory only.
    /// </summary>
    public static void SaveTranslationsToDB(string updatedjsonstring)
    {
        if (!DBconnectionEstablished || lexiconLoadFailed)
        {
            return;
        }

        using (UnitOfWork uof = new UnitOfWork())
        {

            // The record is looked up again in this method's own unit of work, since an XPO object
            // belongs to the session that loaded it.
            MyLexiconEntriesInDB TranslationLexiconEntries = uof.FindObject<MyLexiconEntriesInDB>(new BinaryOperator("DocName", "TranslationLexiconEntries"));

            if (TranslationLexiconEntries == null)
            {
                return;
            }

            // The field called RtfText holds the JSON of the whole lexicon and is replaced as a
            // whole on every save.
            TranslationLexiconEntries.RtfText = updatedjsonstring;
            TranslationLexiconEntries.Save();

            // Save only marks the object in the unit of work; CommitChanges is what writes it to
            // the database.
            uof.CommitChanges();
        }
    }
}

}
