/*
 * Builds a Lucene full-text index from two database sources and searches it. The rebuild methods
 * read the centralGeneratedDocuments and ProjectBaseTemplate objects through XPO queries, map each
 * one to a Lucene document with the same seven fields, and rewrite the "searchIndex" folder under
 * a given base path. That base path is kept in the shared static field path, which
 * luceneQueryResults combines with "searchIndex" to open a reader, so a rebuild (or setting path)
 * must come first in a process. Searches run over the title and plain-text fields and return
 * LuceneQueryResult objects whose title and text may carry highlight tags.
 */
using ConvertToText;
using DevExpress.Xpo;
using K3Daten;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Search.Highlight;
using Lucene.Net.Store;
using Lucene.Net.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace K3ExtendedSearch
{
    /// <summary>
    /// The field name constants below are shared by indexing and search, so renaming one needs a
    /// rebuild before searches find documents under the new name.
    /// </summary>
    public static class IndexCreator
    {
        /// <summary>
        /// Base folder set by each rebuild; searches read from its "searchIndex" subfolder. While
        /// it is still empty, Path.Combine yields the relative path "searchIndex".
        /// </summary>
        public static string path = string.Empty;
        /// <summary>
        /// Analyzer given to the writer during a rebuild; searches create their own with the same
        /// version.
        /// </summary>
        private static StandardAnalyzer analyzer;

        const string docTitel = "DocTitel";
        const string docContent = "DocContent";
        const string docGuid = "DocGuid";
        const string docK3Type = "DocK3Type";
        const string docSource = "Source";

        /// <summary>
        /// Plain-text body, searched together with DocTitel, while DocContent is only stored for
        /// display and highlighting.
        /// </summary>
        const string docContentPlain = "DocContentPlain";

        /// <summary>
        /// Holds the date as culture-dependent short date text, parsed back with DateTime.Parse at
        /// search time, so both sides depend on the current culture's format.
        /// </summary>
        const string docCreationDate = "DocCreationDate"; 

        /// <summary>
        /// Set to true at the end of a rebuild that did not throw; no code here sets it back to
        /// false.
        /// </summary>
        public static bool IndexingDone = false;

        /// <summary>
        /// Values written as text into the Source field; the rebuilds write Documents and P3.
        /// </summary>
        public enum DocumentSearchSource
        {
            Documents,
            P3,
            eMail,
        }

        public static async Task CreateLuceneIndex(string path)
        {
            // Runs the blocking rebuild on a thread-pool thread; the awaited task completes when
            // indexing ends and rethrows any exception from it.
            await Task.Run(() => CreateLuceneIndexAsync(path));

        }


       


        public static void CreateLuceneIndexAsync(string _path)
        {
            // Each source gets its own unit of work from globaleWerte, and its objects are read as
            // the loop below enumerates the query.
            XPQuery<centralGeneratedDocuments> docs = new XPQuery<centralGeneratedDocuments>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());

            // Writer and search both use a LUCENE_30 StandardAnalyzer, so text is split into the
            // same terms at index and query time.
            Lucene.Net.Util.LuceneVersion version = Lucene.Net.Util.LuceneVersion.LUCENE_30;

            analyzer = new StandardAnalyzer(version);
            path = _path;
            // True when the folder already existed; it then selects APPEND below.
            bool createIndex = System.IO.Directory.Exists(Path.Combine(path, "searchIndex"));
            if (!System.IO.Directory.Exists(Path.Combine(path, "searchIndex")))
                System.IO.Directory.CreateDirectory(Path.Combine(path, "searchIndex"));

            Lucene.Net.Store.Directory dir = FSDirectory.Open(Path.Combine(path, "searchIndex"));
            // Example: on the first run the folder is missing, so the writer uses CREATE; on later
            // runs it uses APPEND, and DeleteAll below still empties it.
            IndexWriter w = new IndexWriter(dir, new IndexWriterConfig(version, analyzer) { OpenMode = !createIndex ? OpenMode.CREATE : OpenMode.APPEND });
            // Removes every existing document so each run is a full rebuild and rows deleted from
            // the database drop out of the index; readers see the deletion only after the commit.
            w.DeleteAll();
            foreach (centralGeneratedDocuments item in docs)
            {
                // Items that fail to convert are skipped inside addDocDocuments, so one bad row
                // does not stop the run.
                addDocDocuments(w, item);
            }

            XPQuery<ProjectBaseTemplate> p3Doc = new XPQuery<K3Daten.ProjectBaseTemplate>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
            foreach (ProjectBaseTemplate item in p3Doc)
            {
                addDocDocumentsP3(w, item ); 
            }

            // ForceMerge(1) merges segments before Commit makes the new index visible to readers.
            w.ForceMerge(1);
            w.Commit();
            // Disposing releases the index write lock so the next rebuild can open a writer.
            w.Dispose();
            IndexingDone = true; 
        }

        

        /// <summary>
        /// Same rebuild as CreateLuceneIndexAsync, finishing with Dispose instead of an explicit
        /// Commit.
        /// </summary>
        public static void CreateLuceneIndexSync(string _path)
        {
            XPQuery<centralGeneratedDocuments> docs = new XPQuery<centralGeneratedDocuments>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());

            Lucene.Net.Util.LuceneVersion version = Lucene.Net.Util.LuceneVersion.LUCENE_30;

            analyzer = new StandardAnalyzer(version);
            path = _path;
            bool createIndex = System.IO.Directory.Exists(Path.Combine(path, "searchIndex"));

            if (!System.IO.Directory.Exists(Path.Combine(path, "searchIndex")))
                System.IO.Directory.CreateDirectory(Path.Combine(path, "searchIndex"));

            Lucene.Net.Store.Directory dir = FSDirectory.Open(Path.Combine(path, "searchIndex"));
            IndexWriter w = new IndexWriter(dir, new IndexWriterConfig(version, analyzer) { OpenMode = !createIndex || !DirectoryReader.IndexExists(dir) ? OpenMode.CREATE : OpenMode.APPEND });
            // A failed run rolls the writer back, so its lock is released for the next run, which
            // creates the index anew if the failed run left a folder without one.
            try
            {
                w.DeleteAll();
                foreach (centralGeneratedDocuments item in docs)
                {
                    addDocDocuments(w, item);
                }

                XPQuery<K3Daten.ProjectBaseTemplate> p3Doc = new XPQuery<K3Daten.ProjectBaseTemplate>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                foreach (ProjectBaseTemplate item in p3Doc)
                {
                    addDocDocumentsP3(w, item);
                }


                w.ForceMerge(1);           
                w.Dispose();
            }
            catch
            {
                w.Rollback();
                throw;
            }
            IndexingDone = true;
        }
        
        /// <summary>
        /// Maps a generated document to title, rich content, plain content, date, id, type and
        /// source Documents. Any exception thrown while reading values, extracting text or adding
        /// is swallowed, leaving that item out of the index.
        /// </summary>
        private static void addDocDocuments(IndexWriter w, centralGeneratedDocuments docToIndex)
        {
            try
            {
                Document doc = new Document();
                doc.Add(new Field(docTitel, docToIndex.DocName, Field.Store.YES, Field.Index.ANALYZED));
                doc.Add(new Field(docContent, centralDocExtension.GetTextFromDoc(docToIndex), Field.Store.YES, Field.Index.ANALYZED));
                doc.Add(new Field(docContentPlain, centralDocExtension.GetPlainTextFromDoc(docToIndex), Field.Store.YES, Field.Index.ANALYZED));
                // ANALYZED_NO_NORMS splits the date text into terms but skips length
                // normalization.
                doc.Add(new Field(docCreationDate, docToIndex.docDate.ToShortDateString(), Field.Store.YES, Field.Index.ANALYZED_NO_NORMS));
                // NOT_ANALYZED keeps the id as one exact term, so it matches only as a whole
                // string.
                doc.Add(new Field(docGuid, docToIndex.repGuid, Field.Store.YES, Field.Index.NOT_ANALYZED));
                doc.Add(new Field(docK3Type, docToIndex.DocumentType.ToString(), Field.Store.YES, Field.Index.ANALYZED)); 
                doc.Add(new Field(docSource, DocumentSearchSource.Documents.ToString(), Field.Store.YES, Field.Index.ANALYZED));
                w.AddDocument(doc);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same seven fields for a ProjectBaseTemplate: Headline as title, Description and its
        /// plain text as content, BaseID as id, the fixed type basetemplate and source P3; a
        /// failure skips the item silently.
        /// </summary>
        private static void addDocDocumentsP3(IndexWriter w, ProjectBaseTemplate docToIndex) 
        {
            try
            {
                Document doc = new Document();
                doc.Add(new Field(docTitel, docToIndex.Headline, Field.Store.YES, Field.Index.ANALYZED));
                doc.Add(new Field(docContent, docToIndex.Description, Field.Store.YES, Field.Index.ANALYZED));
                doc.Add(new Field(docContentPlain, docToIndex.DescriptionPlainText, Field.Store.YES, Field.Index.ANALYZED));
                doc.Add(new Field(docCreationDate, docToIndex.CreationDate.ToShortDateString(), Field.Store.YES, Field.Index.ANALYZED_NO_NORMS));
                doc.Add(new Field(docGuid, docToIndex.BaseID.ToString(), Field.Store.YES, Field.Index.NOT_ANALYZED));
                doc.Add(new Field(docK3Type, "basetemplate", Field.Store.YES, Field.Index.ANALYZED));
                doc.Add(new Field(docSource, DocumentSearchSource.P3.ToString(), Field.Store.YES, Field.Index.ANALYZED));
                w.AddDocument(doc);
            }
            catch (Exception)
            {
            }
        }

       

        /// <summary>
        /// Parses searchParam against DocTitel and DocContentPlain, keeps at most anzahlTreffer
        /// top-scoring hits and turns each into a LuceneQueryResult with stored values and, where
        /// terms match, highlighted title and content wrapped in the given tags.
        /// </summary>
        public static List<LuceneQueryResult> luceneQueryResults(string searchParam, int anzahlTreffer, string highlightOpenTag, string highlightCloseTag)
        {
            List<LuceneQueryResult> result = new List<LuceneQueryResult>();
            // Null or empty input returns an empty list without touching the index.
            if (string.IsNullOrEmpty(searchParam)) return result; ;

            Lucene.Net.Store.Directory dir = FSDirectory.Open(Path.Combine(path, "searchIndex"));

            string[] fields = new string[] { docTitel, docContentPlain };

            // The reader sees the last committed state, so a rebuild in progress changes results
            // only once it commits; opening throws if the folder holds no index.
            using (var reader = DirectoryReader.Open(dir))
            {
                var searcher = new IndexSearcher(reader);
                {
                    // Local analyzer with the same version as indexing; it hides the static field
                    // and is disposed after the search.
                    using (Analyzer analyzer = new StandardAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30))
                    {
                        // A term without a field prefix is looked up in both fields, e.g. invoice
                        // becomes DocTitel:invoice DocContentPlain:invoice; malformed syntax such
                        // as an unclosed quote makes Parse throw.
                        QueryParser queryParser = new MultiFieldQueryParser(Lucene.Net.Util.LuceneVersion.LUCENE_30, fields, analyzer);
                        Query query = queryParser.Parse(searchParam);
                        // The second argument tells the collector that hits arrive in document
                        // order; the top hits come back highest score first.
                        TopScoreDocCollector collector = TopScoreDocCollector.Create(anzahlTreffer, true);
                        searcher.Search(query, collector);
                        ScoreDoc[] hits = collector.GetTopDocs().ScoreDocs;

                        //Highlight
                        if (!string.IsNullOrEmpty(highlightOpenTag) && !string.IsNullOrEmpty(highlightCloseTag) && fields.Length > 0)
                        {
                            // QueryScorer ranks fragments by how many of the query's terms they
                            // contain.
                            QueryScorer scorer = new QueryScorer(query);
                            SimpleHTMLFormatter formatter = new SimpleHTMLFormatter(highlightOpenTag, highlightCloseTag);

                            Highlighter highlighter = new Highlighter(formatter, scorer);
                            // SimpleFragmenter cuts text into pieces of about 100 characters by
                            // default.
                            highlighter.TextFragmenter = new SimpleFragmenter();

                            foreach (var docHit in hits)
                            {
                                int docId = docHit.Doc;
                                // Both adders give every document all seven stored fields, which
                                // the reads below rely on.
                                Document doc = searcher.Doc(docId);
                                LuceneQueryResult txt = new LuceneQueryResult();
                                txt.DocID = doc.GetField(docGuid).GetStringValue();
                                txt.SearchResultTitel = doc.GetField(docTitel).GetStringValue();
                                txt.SearchResultText = doc.GetField(docContent).GetStringValue();
                                txt.ContentType = doc.GetField(docSource).GetStringValue();
                                txt.SearchResultPlainText = doc.GetField(docContentPlain).GetStringValue();
                                // Parses the short date text with the current culture, the same
                                // format it was stored in.
                                txt.CreationDate = DateTime.Parse(doc.GetField(docCreationDate).GetStringValue()); 

                                // Re-analyzes the stored content with the same analyzer so token
                                // offsets match the text passed to the highlighter.
                                TokenStream stream = analyzer.GetTokenStream(docContent, new StringReader(doc.Get(docContent)));
                                // Up to 100 best fragments joined by "..." with matched terms
                                // wrapped in the tags; an empty result leaves the full stored text
                                // in place.
                                string highlighted = highlighter.GetBestFragments(stream, doc.Get(docContent), 100, "...");
                                if (!string.IsNullOrWhiteSpace(highlighted))
                                {
                                    txt.SearchResultText = highlighted;
                                }


                                // The title is highlighted the same way; if no query term occurs
                                // in it, the plain stored title is kept.
                                stream = analyzer.GetTokenStream(docTitel, new StringReader(doc.Get(docTitel)));
                                string hlTitle = highlighter.GetBestFragments(stream, doc.Get(docTitel), 100, "...");
                                if (!string.IsNullOrWhiteSpace(hlTitle))
                                {
                                    txt.SearchResultTitel = hlTitle;
                                }



                                result.Add(txt);
                            }
                        }

                    }
                }
            }
            return result;
        }

    }


    /// <summary>
    /// Serializable holder for one hit's values as filled by luceneQueryResults.
    /// </summary>
    [Serializable]
    public class LuceneQueryResult : IDisposable
    {
        private string searchResultPlainText;
        public string SearchResultPlainText
        {
            get { return searchResultPlainText; }
            set { searchResultPlainText = value; }
        }


        private DateTime creationDate;
        public DateTime CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }

        /// <summary>
        /// The repGuid or BaseID text of the hit.
        /// </summary>
        private string docID;
        public string DocID
        {
            get { return docID; }
            set { docID = value; }
        }

        private string searchResultTitel;
        public string SearchResultTitel
        {
            get { return searchResultTitel; }
            set { searchResultTitel = value; }
        }
        /// <summary>
        /// Holds the Source field text, Documents or P3 for the rebuilds shown.
        /// </summary>
        private string type;
        public string ContentType
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Either the full stored content or its highlighted fragments.
        /// </summary>
        private string searchResultText;
        public string SearchResultText
        {
            get { return searchResultText; }
            set { searchResultText = value; }

        }

        /// <summary>
        /// Holds no logic; the class owns no resources to release.
        /// </summary>
        public void Dispose()
        {
           
        }
    }
}
