/*
 * Holds plain settings objects for job groups, company sections and hierarchy levels, with little
 * behaviour beyond property access. Dienstgruppen ties one group to a Unternehmensabschnitt, a
 * LeitungsBereich and a hierarchieebene value. Unternehmensabschnitt names itself through ToString
 * and carries a generated repGuid. Each class implements IDisposable with an empty Dispose, so
 * disposing an instance releases nothing and leaves it usable.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpo;

namespace K3Daten.Data {
    [Serializable]
    [DevExpress.Xpo.DisplayName("Berufe und Berufsgruppen")]
     public class Dienstgruppen : IDisposable {

        private string _dienstgruppe;
        public string Dienstgruppe {
            get {
                    return _dienstgruppe;
            }
            set {
                    _dienstgruppe = value;
            }
        }

        private string _logaDienstgruppe;
        public string LogaDienstgruppe {
            get {

                    return _logaDienstgruppe;
            }
            set {

                    _logaDienstgruppe = value;
                
            }
        }

        private string _literal;
        public string Literal {
            get {

                    return _literal;
            }
            set {

                    _literal = value;
                
            }
        }

        private string _kstEndung;
        public string KstEndung {
            get {

                    return _kstEndung;
            }
            set {

                    _kstEndung = value;
                
            }
        }

        /// <summary>
        /// Backing field of the Unternehmensbereich property declared further down; like
        /// hierarchieEbene and zweig, it sits apart from its property.
        /// </summary>
        private Unternehmensabschnitt unternehmensbereich;

        private string _berufsgruppe;
        public string Berufsgruppe {
            get {

                    return _berufsgruppe;
            }
            set {

                    _berufsgruppe = value;
                
            }
        }

        private Ebene hierarchieDefinition;

        private string _jobfamily;
        public string Jobfamily {
            get {

                    return _jobfamily;
            }
            set {

                    _jobfamily = value;
                
            }
        }

        private string _zusatzqualifikation;
        public string Zusatzqualifikation {
            get {

                return _zusatzqualifikation;
            }
            set {

                _zusatzqualifikation = value;
            
            }
        }

        private bool _leitetEinrichtung;
        public bool LeitetEinrichtung {
            get {

                    return _leitetEinrichtung;
            }
            set {

                    _leitetEinrichtung = value;
                
            }
        }

        #region IDisposable Support
        /// <summary>
        /// Dispose is empty: a using block around a Dienstgruppen frees nothing, and the object
        /// stays valid afterwards.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        private LeitungsBereich _bereich;
        public LeitungsBereich Bereich
        {
            get
            {
                return _bereich;

            }
            set
            {
                _bereich = value;

            }
        }
        /// <summary>
        /// Die verschiedenen Branchen
        /// </summary>
        public enum Branch
        {
            /// <summary>
            /// Members take the default values 0 to 5 in this order, so inserting or reordering
            /// members changes the number behind every later member wherever these values are
            /// stored as numbers.
            /// </summary>
            Fläche,
            Reinigung,
            Küche,
            Hauswirtschaft,
            Head,
            Extern
   
        }

        private hierarchieebene hierarchieEbene;
        /// <summary>
        /// Hierachieebene (Ebene 0-4)
        /// </summary>
        public hierarchieebene HierarchieEbene { get => hierarchieEbene; set => hierarchieEbene = value; }

        /// <summary>
        /// Unternehmensabschnitt aus den Einstellungen
        /// </summary>

        public Unternehmensabschnitt Unternehmensbereich { get => unternehmensbereich; set => unternehmensbereich = value; }

        /// <summary>
        /// Zweig uses this class's own Branch, which is a separate type from
        /// Unternehmensabschnitt.Branch even though both list the same names; moving a value
        /// between them needs a cast or a lookup by name.
        /// </summary>
        private Branch zweig;
        /// <summary>
        /// Zweig (aus der Enumeration) - entspricht dem Unternehmensabschnitt
        /// </summary>
        public Branch Zweig { get => zweig; set => zweig = value; }
    }


    [Serializable]
    public class Unternehmensabschnitt : IDisposable {
        /// <summary>
        /// Returns the section name, so lists and editors that show the object through ToString
        /// display BezeichungUnternehmensabschnitt, or null when it is unset.
        /// </summary>
        public override string ToString()
        {
            return this.BezeichungUnternehmensabschnitt;
        }

        /// <summary>
        /// Each new instance gets a fresh value from the generator at construction; the public
        /// setter lets a loader or copier replace it, and nothing here checks that values stay
        /// unique.
        /// </summary>
        private string _repGuid = KursOrganizer.guidGenerator.getGuid();
        public string repGuid
        {
            get
            {
                return _repGuid;
            }
            set
            {
                _repGuid = value;
            }
        }

        #region IDisposable Support
        public void Dispose()
        { }
        #endregion

        private string bezeichungUnternehmensabschnitt;
        public string BezeichungUnternehmensabschnitt { get => bezeichungUnternehmensabschnitt; set => bezeichungUnternehmensabschnitt = value; }


        private string spezielleSegmentIDs;
        public string SpezielleSegmentIDs { get => spezielleSegmentIDs; set => spezielleSegmentIDs = value; }

        private bool nutzeSpezielleSegmentids;
        public bool NutzeSpezielleSegmentids { get => nutzeSpezielleSegmentids; set => nutzeSpezielleSegmentids = value; }

        private Branch zweig;
        /// <summary>
        /// die Branche/der Zweig wird benutzt, um die DB Berufsgruppen automatisch zuzuordnen - die Zweige sind hier hart kodiert
        /// </summary>
        public Branch Zweig { get => zweig; set => zweig = value; }

        /// <summary>
        /// Same names in the same order as Dienstgruppen.Branch, so the underlying numbers match,
        /// from 0 for Fläche to 5 for Extern; keep both lists in step when either one changes.
        /// </summary>
        public enum Branch
        {
            Fläche,
            Reinigung,
            Küche,
            Hauswirtschaft,
            Head,
            Extern

        }
    }

    /// <summary>
    /// Pairs a display title with a hierarchieebene value; like the other classes here, its Dispose
    /// does nothing.
    /// </summary>
    public class Ebene : IDisposable {
        public void Dispose()
        {
        }

        private string titelDerEbene;
        public string TitelDerEbene { get => titelDerEbene; set => titelDerEbene = value; }

        private hierarchieebene hierarchieEbene;
        public hierarchieebene HierarchieEbene { get => hierarchieEbene; set => hierarchieEbene = value; }
    }
}
