/*
 * Splits delimited strings into lists, rescales images, and fills the four-language data of every
 * tblCoursGroupingDetailed row. Some of the list converters pass each piece through the
 * TranslateSingleText extension, and others store the raw pieces. ReplaceAllImageNodes swaps each
 * HTML img element for a numbered foo placeholder and returns a key-to-markup dictionary, and
 * ReplaceFooWithImageNodes uses that same dictionary to put the images back. The auto-translate
 * setup calls these two around Google's TranslateHtml in that order. Both setup methods set
 * languageChoise.loadOriginalValues to true for their whole loop, then save and commit each
 * changed row through the given UnitOfWork.
 */
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraRichEdit;
using Google.Apis.Services;
using Google.Apis.Translate.v2;
using Google.Cloud.Translation.V2;
using HtmlAgilityPack;
using MITETOR.classes;
using RalleVia;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace K3Daten
{
    public partial class Helpers
    {
        /// <summary>Helper-Funktion zur Translation </summary> 
        public static List<string> convertToList(string semikolonString, string Delimiter)
        {
            // Only the first character of Delimiter is used, so "; " splits on ';' alone. An empty
            // Delimiter throws IndexOutOfRangeException here, before the try, so that exception
            // reaches the caller.
            char[] delimiters = new[] { Delimiter[0] };
            List<string> Myliste = new List<string>();
            try
            {
                // A null input returns an empty list instead of throwing.
                if (semikolonString == null) return Myliste; ;

                // Split keeps the empty pieces between adjacent delimiters: "a;;b;" gives "a", "",
                // "b", "". The check below drops the empty ones, so two items remain, but a
                // whitespace-only piece such as " " is kept.
                string[] Items = semikolonString.Split(delimiters);
                foreach (string myItem in Items)
                {
                    if (string.IsNullOrEmpty(myItem) == false)
                    {
                        // The stored value is what TranslateSingleText returns for the piece, not
                        // the raw piece.
                        Myliste.Add(myItem.TranslateSingleText());
                    }
                }
            }
            catch
            {
                // On any exception the items added so far stay in the list and one empty string is
                // appended, so callers get a list rather than an exception.
                Myliste.Add(string.Empty);
            }
            return Myliste;
        }

        public static List<string> convertToList(string semikolonString)
        {
            // This overload is fixed to ';' and otherwise behaves like the one above, including
            // translating each piece.
            char[] delimiters = new[] { ';' };
            List<string> Myliste = new List<string>();
            try
            {
                if (semikolonString == null) return Myliste; ;

                string[] Items = semikolonString.Split(delimiters);
                foreach (string myItem in Items)
                {
                    if (string.IsNullOrEmpty(myItem) == false)
                    {
                        Myliste.Add(myItem.TranslateSingleText());
                    }
                }
            }
            catch
            {
                Myliste.Add(string.Empty);
            }
            return Myliste;
        }
        public static List<string> convertToListWithoutTranslate(string semikolonString)
        {
            // The semicolon split works like convertToList, but raw pieces are stored without
            // translation: "x;;y" gives "x" and "y".
            char[] delimiters = new[] { ';' };
            List<string> Myliste = new List<string>();
            try
            {
                if (semikolonString == null) return Myliste; ;

                string[] Items = semikolonString.Split(delimiters);
                foreach (string myItem in Items)
                {
                    if (string.IsNullOrEmpty(myItem) == false)
                    {
                        Myliste.Add(myItem);
                    }
                }
            }
            catch
            {
                Myliste.Add(string.Empty);
            }
            return Myliste;
        }
        /// <summary>Helper-Funktion zur Translation ohne Translation </summary> 
        public static List<string> convertToListWithKomma(string semikolonString)
        {
            // Splits on commas and trims only leading whitespace. "a, b ,c" yields "a", "b " and
            // "c", and a piece of only spaces passes the empty check and is stored as "".
            char[] delimiters = new[] { ',' };
            List<string> Myliste = new List<string>();
            try
            {
                if (semikolonString == null) return Myliste;

                string[] Items = semikolonString.Split(delimiters);
                foreach (string myItem in Items)
                {
                    if (string.IsNullOrEmpty(myItem) == false)
                    {
                        string MyItemsWithOutFirstWhitespace = myItem.TrimStart();
                        Myliste.Add(MyItemsWithOutFirstWhitespace);
                    }
                }
            }
            catch
            {
                Myliste.Add(string.Empty);
            }
            return Myliste;
        }

        public static List<string> convertToListForeMailClientConfiguration(string eMailAccountString)
        {
            // Splits on '|' and stores non-empty pieces untouched, with no trimming or
            // translation.
            char[] delimiters = new[] { '|' };
            List<string> Myliste = new List<string>();
            try
            {
                // There is no null check here: a null eMailAccountString throws inside the try,
                // and the catch turns that into a list holding one empty string.
                string[] Items = eMailAccountString.Split(delimiters);
                foreach (string myItem in Items)
                {
                    if (string.IsNullOrEmpty(myItem) == false)
                    {
                        Myliste.Add(myItem);
                    }
                }
            }
            catch
            {
                Myliste.Add(string.Empty);
            }
            return Myliste;
        }
        public static List<string> convertEmailToList(string semikolonString)
        {
            // Splits on '@' without dropping empty pieces: "a@b" gives "a" and "b", and "a@b@c"
            // gives "a", "b", "c".
            char[] delimiters = new[] { '@' };
            List<string> Myliste = new List<string>();
            try
            {
                string[] Items = semikolonString.Split(delimiters);
                foreach (string myItem in Items)
                {
                    // Empty pieces are kept, so "@b" yields "" then "b".
                    Myliste.Add(myItem);
                }
            }
            catch
            {
                Myliste.Add(string.Empty);
            }
            // This runs after the try/catch, so element 0 always exists: either the first split
            // piece or the catch's empty string. "abc" ends as "abc@", and a null input ends as a
            // single "@".
            Myliste[0] += "@";
            return Myliste;
        }


        public static Image resizeImageBasedOnSize(Image imgToResize, Size size)
        {
            // The image is stretched to exactly size.Width × size.Height, ignoring aspect ratio:
            // 400×200 drawn into 100×100 comes out square. A zero or negative size makes the
            // Bitmap constructor throw, and nothing here catches it.
            Bitmap b = new Bitmap(size.Width, size.Height);
            Graphics g = Graphics.FromImage((System.Drawing.Image)b);

            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(imgToResize, 0, 0, size.Width, size.Height);
            // The Graphics is disposed once drawing is done; the returned Bitmap belongs to the
            // caller.
            g.Dispose();

            return (System.Drawing.Image)b;

        }
        public static Image resizeImage(Image imgToResize, Size size)
        {
            try
            {

                // A null image returns null without entering the scaling math.
                if (imgToResize == null) return null;
                //Get the image current width  
                int sourceWidth = imgToResize.Width;
                //Get the image current height  
                int sourceHeight = imgToResize.Height;

                // The image is scaled by a single factor so the result fits inside size while
                // keeping its proportions.
                float nPercent = 0;
                float nPercentW = 0;
                float nPercentH = 0;

                //Calulate  width with new desired size  
                nPercentW = ((float)size.Width / (float)sourceWidth);
                //Calculate height with new desired size  
                nPercentH = ((float)size.Height / (float)sourceHeight);
                // The smaller of the two ratios wins so neither side exceeds the target. For
                // 400×200 into 100×100, the width ratio is 0.25 and the height ratio is 0.5, so
                // 0.25 is used and the result is 100×50.
                if (nPercentH < nPercentW)
                    nPercent = nPercentH;
                else
                    nPercent = nPercentW;
                //New Width  
                int destWidth = (int)(sourceWidth * nPercent);
                //New Height  
                int destHeight = (int)(sourceHeight * nPercent);

                Bitmap b = new Bitmap(destWidth, destHeight);
                Graphics g = Graphics.FromImage((System.Drawing.Image)b);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // Draw image with new width and height  
                g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
                // The Graphics is released before returning; the new Bitmap is the caller's to
                // dispose.
                g.Dispose();
                return (System.Drawing.Image)b;
            }
            catch (Exception)
            {
                // Any failure returns the input image itself, so the caller gets the original size
                // back with no signal that scaling did not happen.
                return imgToResize;
            }

        }
        public static string ReplaceAllImageNodes(string html, out Dictionary<string, string> imgItems)
        {
            try
            {
                // The out dictionary is created first, so it is assigned even when the input has
                // no img elements.
                imgItems = new Dictionary<string, string>();

                HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(html);
                // SelectNodes returns null, not an empty collection, when nothing matches. In that
                // case the original string is returned unchanged rather than re-serialized.
                var nodes = doc.DocumentNode.SelectNodes("//img");
                if (nodes == null)
                    return html;
                // The counter is incremented before use, so the first image gets key "225501", the
                // next "225502", and so on. Numbering restarts on every call, so keys are unique
                // only within one returned dictionary.
                int i = 225500;
                foreach (var node in nodes)
                {
                    string im = node.OuterHtml;
                    i++;
                    // The value is the img element's full outer HTML, attributes included, so the
                    // element can be rebuilt exactly.
                    imgItems.Add(i.ToString(), im);
                    // The placeholder's only content is the key. ReplaceFooWithImageNodes later
                    // reads that text, trims it, and uses it as the lookup key.
                    string x = "<foo>" + i.ToString() + "</foo>";
                    var newInnerNode = HtmlNode.CreateNode(x);
                    node.ParentNode.ReplaceChild(newInnerNode, node);
                }
                // The whole modified tree is serialized, so HtmlAgilityPack's formatting of
                // untouched markup may differ from the input.
                html = doc.DocumentNode.OuterHtml;
                return html;
            }
            catch (Exception ex)
            {
                // Any parsing or replacement exception goes back to the caller.
                throw ex;
            }

        }
        /// <summary>
        /// Reverses ReplaceAllImageNodes and must be given the dictionary from that call, because
        /// placeholder keys only have meaning within it.
        /// </summary>
        public static string ReplaceFooWithImageNodes(string html, Dictionary<string, string> imgItems)
        {
            try
            {
                var doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(html);
                // When no foo elements are found, the input string is returned unchanged.
                var nodes = doc.DocumentNode.SelectNodes("//foo");
                if (nodes == null)
                    return html;

                foreach (var node in nodes)
                {
                    // Trimming tolerates whitespace added around the number, e.g. " 225501 " still
                    // finds key "225501".
                    string searchText = node.InnerText.Trim();
                    // The indexer throws KeyNotFoundException when a placeholder's text is not a
                    // key, for example if that text came back altered. That exception is rethrown
                    // to the caller.
                    string Replacestr = imgItems[searchText];
                    // The stored img markup becomes the replacement node, so the restored image
                    // keeps its original attributes.
                    var newInnerNode = HtmlNode.CreateNode(Replacestr);
                    node.ParentNode.ReplaceChild(newInnerNode, node);
                }

                html = doc.DocumentNode.OuterHtml;
                return html;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public static void setInitLanguageBasisGroupsCourseDetailedGroupAutoTranslate(UnitOfWork uow)
        {
            // One Google Translate client is built from the configured API key and reused for
            // every row in the loop.
            TranslateService TranslateService = new TranslateService(new BaseClientService.Initializer { ApiKey = publicProperties.Instance().PropertiesClass.GoogleTranslateAPIKey });
            TranslationClient translationClient = new TranslationClientImpl(TranslateService, TranslationModel.ServiceDefault);

            // The flag stays true for the whole loop and is reset only after it; there is no
            // finally, so an exception escaping the loop leaves it true.
            languageChoise.loadOriginalValues = true;
            XPQuery<tblCoursGroupingDetailed> BasisGruppenv2 = new XPQuery<tblCoursGroupingDetailed>(uow);
            foreach (tblCoursGroupingDetailed bdgr in BasisGruppenv2)
            {
                bool isnew = false;
                // A row counts as new when languagesInformation is null or its language list is
                // empty. The || short-circuit means getLanguages is read only when
                // languagesInformation is not null.
                if (bdgr.languagesInformation == null || bdgr.getLanguages.data.Count == 0)
                {
                    isnew = true;
                    basisGruppenLanguages tmpgrl = new basisGruppenLanguages();
                    basisGruppenLanguageItem it = new basisGruppenLanguageItem();
                    it.language = languageChoise.languages.english;
                    // Plain-text fields go through the TranslateOriginalTexts extension with the
                    // target language. The formatted description instead goes through the HTML
                    // path below.
                    it.additionalInformation = bdgr.additionalInformation.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    it.Beschreibung = bdgr.Beschreibung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    // The RTF description is loaded into a RichEditDocumentServer and read back as
                    // HTML. Images are swapped for placeholders, the HTML is sent to
                    // TranslateHtml, images are restored, and the document is read back as RTF.
                    DevExpress.XtraRichEdit.RichEditDocumentServer rest = new RichEditDocumentServer();
                    rest.RtfText = bdgr.BeschreibungsTextFormatiert;
                    Dictionary<string, string> items;
                    // This order matters: placeholders go in before TranslateHtml, and the restore
                    // uses the same items dictionary. Swapping the dictionary for another call's
                    // would fail the key lookup.
                    string tststr = ReplaceAllImageNodes(rest.HtmlText,out items);
                    TranslationResult result = translationClient.TranslateHtml(tststr, "en");
                    rest.HtmlText = ReplaceFooWithImageNodes(result.TranslatedText, items);
                    it.BeschreibungsTextFormatiert = rest.RtfText;
                    it.Keywords = bdgr.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    it.MetaDescription = bdgr.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    it.videoHeadline = bdgr.videoHeadline.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.en);
                    tmpgrl.data.Add(it);
                    // Each language needs its own new item instance, because the previous one has
                    // already been added to tmpgrl.data.
                    it = new basisGruppenLanguageItem();
                    it.language = languageChoise.languages.francaise;
                    it.additionalInformation = bdgr.additionalInformation.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    it.Beschreibung = bdgr.Beschreibung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    // A fresh server is loaded from the untranslated RTF, so French is translated
                    // from the source text rather than from the English result.
                    rest = new RichEditDocumentServer();
                    rest.RtfText = bdgr.BeschreibungsTextFormatiert;
                    Dictionary<string, string> items2;
                    string tststr2 = ReplaceAllImageNodes(rest.HtmlText,out items2);
                    TranslationResult resultfr = translationClient.TranslateHtml(tststr2, "fr");
                    rest.HtmlText = ReplaceFooWithImageNodes(resultfr.TranslatedText,items2);
                    it.BeschreibungsTextFormatiert = rest.RtfText;
                    it.Keywords = bdgr.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    it.MetaDescription = bdgr.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    it.videoHeadline = bdgr.videoHeadline.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.fr);
                    tmpgrl.data.Add(it);
                    it = new basisGruppenLanguageItem();
                    it.language = languageChoise.languages.italiano;
                    it.additionalInformation = bdgr.additionalInformation.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    it.Beschreibung = bdgr.Beschreibung.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    // The Italian pass repeats the same RTF-to-HTML, translate and restore steps
                    // from the source text.
                    rest = new RichEditDocumentServer();
                    rest.RtfText = bdgr.BeschreibungsTextFormatiert;
                    Dictionary<string, string> items3;
                    string tststr3 = ReplaceAllImageNodes(rest.HtmlText,out items3);
                    TranslationResult resultit = translationClient.TranslateHtml(tststr3, "it");
                    rest.HtmlText = ReplaceFooWithImageNodes(resultit.TranslatedText,items3);
                    it.BeschreibungsTextFormatiert = rest.RtfText;
                    it.Keywords = bdgr.Keywords.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    it.MetaDescription = bdgr.MetaDescription.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    it.videoHeadline = bdgr.videoHeadline.TranslateOriginalTexts(StringAndMiscExtensions.TranslatDestination.it);
                    tmpgrl.data.Add(it);


                    // The German item copies the source fields unchanged, with no translation
                    // call.
                    it = new basisGruppenLanguageItem();
                    it.language = languageChoise.languages.deutsch;
                    it.additionalInformation = bdgr.additionalInformation;
                    it.Beschreibung = bdgr.Beschreibung;
                    it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                    it.Keywords = bdgr.Keywords;
                    it.MetaDescription = bdgr.MetaDescription;
                    it.videoHeadline = bdgr.videoHeadline;
                    tmpgrl.data.Add(it);
                    // The new list holds four items in the order English, French, Italian, German.
                    // The row is saved and committed on its own, so rows finished before a failure
                    // stay committed.
                    bdgr.setINITLanguage(tmpgrl);
                    bdgr.Save();
                    uow.CommitChanges();
                }
                // Existing rows with fewer than four items are completed here. A row created just
                // above is skipped, and rows with four or more items are left alone.
                if (bdgr.getLanguages.data.Count < 4 && isnew == false)
                {
                    basisGruppenLanguages tmpgr = bdgr.getLanguages;

                    // Missing languages are filled with untranslated copies of the source fields,
                    // unlike the new-row path, which translates them.
                    if (bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        basisGruppenLanguageItem it = new basisGruppenLanguageItem();
                        it.language = languageChoise.languages.english;
                        it.additionalInformation = bdgr.additionalInformation;
                        it.Beschreibung = bdgr.Beschreibung;
                        it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                        it.Keywords = bdgr.Keywords;
                        it.MetaDescription = bdgr.MetaDescription;
                        it.videoHeadline = bdgr.videoHeadline;
                        tmpgr.data.Add(it);
                    }
                    // Each language is checked independently against bdgr.getLanguages, so only
                    // the languages absent from that list get an added item.
                    if (bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        basisGruppenLanguageItem it = new basisGruppenLanguageItem();
                        it.language = languageChoise.languages.francaise;
                        it.additionalInformation = bdgr.additionalInformation;
                        it.Beschreibung = bdgr.Beschreibung;
                        it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                        it.Keywords = bdgr.Keywords;
                        it.MetaDescription = bdgr.MetaDescription;
                        it.videoHeadline = bdgr.videoHeadline;
                        tmpgr.data.Add(it);
                    }
                    if (bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        basisGruppenLanguageItem it = new basisGruppenLanguageItem();
                        it.language = languageChoise.languages.italiano;
                        it.additionalInformation = bdgr.additionalInformation;
                        it.Beschreibung = bdgr.Beschreibung;
                        it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                        it.Keywords = bdgr.Keywords;
                        it.MetaDescription = bdgr.MetaDescription;
                        it.videoHeadline = bdgr.videoHeadline;
                        tmpgr.data.Add(it);
                    }
                    if (bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        basisGruppenLanguageItem it = new basisGruppenLanguageItem();
                        it.language = languageChoise.languages.deutsch;
                        it.additionalInformation = bdgr.additionalInformation;
                        it.Beschreibung = bdgr.Beschreibung;
                        it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                        it.Keywords = bdgr.Keywords;
                        it.MetaDescription = bdgr.MetaDescription;
                        it.videoHeadline = bdgr.videoHeadline;
                        tmpgr.data.Add(it);
                    }
                    // The German item is overwritten with the current source fields. The Contains
                    // guard keeps it from being added to tmpgr twice. Example: a row holding only
                    // English and German gains French and Italian copies, and German is refreshed,
                    // giving four items.
                    if (bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 1)
                    {
                        basisGruppenLanguageItem it = bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        it.language = languageChoise.languages.deutsch;
                        it.additionalInformation = bdgr.additionalInformation;
                        it.Beschreibung = bdgr.Beschreibung;
                        it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                        it.Keywords = bdgr.Keywords;
                        it.MetaDescription = bdgr.MetaDescription;
                        it.videoHeadline = bdgr.videoHeadline;
                        if (!tmpgr.data.Contains(it))
                            tmpgr.data.Add(it);
                    }
                    // The completed list is stored back through setINITLanguage, and the row is
                    // saved and committed immediately.
                    bdgr.setINITLanguage(tmpgr);
                    bdgr.Save();
                    uow.CommitChanges();
                }
            }
            // Reset only after every row has been processed.
            languageChoise.loadOriginalValues = false;

        }
        public static void setInitLanguageBasisGroupsCourseDetailedGroup(UnitOfWork uow)
        {
            // Same loop as the auto-translate version, but every language gets untranslated copies
            // of the source fields and no translation client is built.
            languageChoise.loadOriginalValues = true;
            XPQuery<tblCoursGroupingDetailed> BasisGruppenv2 = new XPQuery<tblCoursGroupingDetailed>(uow);
            foreach (tblCoursGroupingDetailed bdgr in BasisGruppenv2)
            {
                bool isnew = false;
                // Only a null languagesInformation counts as new here. A non-null but empty list
                // fails this test, then matches the Count < 4 branch below, which adds all four
                // languages as copies.
                if (bdgr.languagesInformation == null)
                {
                    isnew = true;
                    basisGruppenLanguages tmpgrl = new basisGruppenLanguages();
                    basisGruppenLanguageItem it = new basisGruppenLanguageItem();
                    it.language = languageChoise.languages.english;
                    it.additionalInformation = bdgr.additionalInformation;
                    it.Beschreibung = bdgr.Beschreibung;
                    it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                    it.Keywords = bdgr.Keywords;
                    it.MetaDescription = bdgr.MetaDescription;
                    it.videoHeadline = bdgr.videoHeadline;
                    tmpgrl.data.Add(it);
                    it = new basisGruppenLanguageItem();
                    it.language = languageChoise.languages.francaise;
                    it.additionalInformation = bdgr.additionalInformation;
                    it.Beschreibung = bdgr.Beschreibung;
                    it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                    it.Keywords = bdgr.Keywords;
                    it.MetaDescription = bdgr.MetaDescription;
                    it.videoHeadline = bdgr.videoHeadline;
                    tmpgrl.data.Add(it);
                    it = new basisGruppenLanguageItem();
                    it.language = languageChoise.languages.italiano;
                    it.additionalInformation = bdgr.additionalInformation;
                    it.Beschreibung = bdgr.Beschreibung;
                    it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                    it.Keywords = bdgr.Keywords;
                    it.MetaDescription = bdgr.MetaDescription;
                    it.videoHeadline = bdgr.videoHeadline;
                    tmpgrl.data.Add(it);
                    it = new basisGruppenLanguageItem();
                    it.language = languageChoise.languages.deutsch;
                    it.additionalInformation = bdgr.additionalInformation;
                    it.Beschreibung = bdgr.Beschreibung;
                    it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                    it.Keywords = bdgr.Keywords;
                    it.MetaDescription = bdgr.MetaDescription;
                    it.videoHeadline = bdgr.videoHeadline;
                    // German is added last, so a new row's list is ordered English, French,
                    // Italian, German.
                    tmpgrl.data.Add(it);

                    // The new list is stored, then the row is saved and committed before moving to
                    // the next row.
                    bdgr.setINITLanguage(tmpgrl);
                    bdgr.Save();
                    uow.CommitChanges();
                }
                // Rows just created are skipped through isnew, so no row passes through both
                // branches in one iteration.
                if (bdgr.getLanguages.data.Count < 4 && isnew == false)
                {
                    basisGruppenLanguages tmpgr = bdgr.getLanguages;

                    if (bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.english).Count() == 0)
                    {
                        basisGruppenLanguageItem it = new basisGruppenLanguageItem();
                        it.language = languageChoise.languages.english;
                        it.additionalInformation = bdgr.additionalInformation;
                        it.Beschreibung = bdgr.Beschreibung;
                        it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                        it.Keywords = bdgr.Keywords;
                        it.MetaDescription = bdgr.MetaDescription;
                        it.videoHeadline = bdgr.videoHeadline;
                        tmpgr.data.Add(it);
                    }
                    if (bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.francaise).Count() == 0)
                    {
                        basisGruppenLanguageItem it = new basisGruppenLanguageItem();
                        it.language = languageChoise.languages.francaise;
                        it.additionalInformation = bdgr.additionalInformation;
                        it.Beschreibung = bdgr.Beschreibung;
                        it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                        it.Keywords = bdgr.Keywords;
                        it.MetaDescription = bdgr.MetaDescription;
                        it.videoHeadline = bdgr.videoHeadline;
                        tmpgr.data.Add(it);
                    }
                    if (bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.italiano).Count() == 0)
                    {
                        basisGruppenLanguageItem it = new basisGruppenLanguageItem();
                        it.language = languageChoise.languages.italiano;
                        it.additionalInformation = bdgr.additionalInformation;
                        it.Beschreibung = bdgr.Beschreibung;
                        it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                        it.Keywords = bdgr.Keywords;
                        it.MetaDescription = bdgr.MetaDescription;
                        it.videoHeadline = bdgr.videoHeadline;
                        tmpgr.data.Add(it);
                    }
                    if (bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 0)
                    {
                        basisGruppenLanguageItem it = new basisGruppenLanguageItem();
                        it.language = languageChoise.languages.deutsch;
                        it.additionalInformation = bdgr.additionalInformation;
                        it.Beschreibung = bdgr.Beschreibung;
                        it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                        it.Keywords = bdgr.Keywords;
                        it.MetaDescription = bdgr.MetaDescription;
                        it.videoHeadline = bdgr.videoHeadline;
                        tmpgr.data.Add(it);
                    }
                    // As in the translate variant, the German item is refreshed from the source
                    // fields and added only when tmpgr does not already contain it.
                    if (bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).Count() == 1)
                    {
                        basisGruppenLanguageItem it = bdgr.getLanguages.data.Where(x => x.language == languageChoise.languages.deutsch).FirstOrDefault();
                        it.language = languageChoise.languages.deutsch;
                        it.additionalInformation = bdgr.additionalInformation;
                        it.Beschreibung = bdgr.Beschreibung;
                        it.BeschreibungsTextFormatiert = bdgr.BeschreibungsTextFormatiert;
                        it.Keywords = bdgr.Keywords;
                        it.MetaDescription = bdgr.MetaDescription;
                        it.videoHeadline = bdgr.videoHeadline;
                        if (!tmpgr.data.Contains(it))
                            tmpgr.data.Add(it);
                    }
                    // The row is stored, saved and committed separately from the others.
                    bdgr.setINITLanguage(tmpgr);
                    bdgr.Save();
                    uow.CommitChanges();
                }
            }
            // Reset after the loop, on the normal path only.
            languageChoise.loadOriginalValues = false;

        }

    }
}
