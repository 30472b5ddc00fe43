/*
 * Wraps database calls for course data in static methods that each take an XPO Session and keep no
 * state between calls. The three delete methods read the connection type from globaleWerte and
 * choose MySQL or Access SQL text (Access needs "DELETE *"). They run it with ExecuteNonQuery and
 * return the affected row count, or 0 when the type matches neither. The other methods call a
 * stored procedure by name through Session.ExecuteSproc, pass arguments as OperandValue in
 * positional order, and return the SelectedData result unchanged.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;
using System;
using System.Linq;

namespace K3Daten
{
   public static class KursOrgDatenSprocHelper
   {

        /// <summary>
        /// Removes only this tariff reference's cash dates whose isProcessedCashTermine is False;
        /// processed rows stay. The id is formatted straight into the SQL text, so id 42 gives
        /// "ReferenzTeilnehmerTarif = 42".
        /// </summary>
        public static int ExecdelCashTermine(Session session, int id)
        {
            // The type string is lowercased before the substring test, so "MySql" and "MYSQL" both
            // match. MySQL is tested first, so a name containing both words takes this branch.
            if (globaleWerte.Instance().dbConnect.TypeOf().ToLower().Contains("mysql"))
            {
                return session.ExecuteNonQuery(@String.Format(@" DELETE
                                                                                         FROM tblCashTermine
                                                                                         WHERE tblCashTermine.ReferenzTeilnehmerTarif = {0} And
                                                                                         isProcessedCashTermine = False;",id));
            }
            else if (globaleWerte.Instance().dbConnect.TypeOf().ToLower().Contains("access"))
            {
                // Same statement as the MySQL branch, except for the "DELETE *" form that Access
                // SQL expects.
                return session.ExecuteNonQuery(@String.Format(@" DELETE *
                                                                                         FROM tblCashTermine
                                                                                         WHERE tblCashTermine.ReferenzTeilnehmerTarif = {0} And
                                                                                         isProcessedCashTermine = False;",id));
            }
            else
                return 0;
         }

        public static int ExecdelKursByGuidID(Session session, string id)
        {
            if (globaleWerte.Instance().dbConnect.TypeOf().ToLower().Contains("mysql"))
            {
                return session.ExecuteNonQuery("DELETE FROM tblKursTimeline WHERE GuidKursID= @id", new string[] { "@id" }, new object[] { id ?? string.Empty });
            }
            else if (globaleWerte.Instance().dbConnect.TypeOf().ToLower().Contains("access"))
            {
                return session.ExecuteNonQuery("DELETE * FROM tblKursTimeline WHERE GuidKursID= @id", new string[] { "@id" }, new object[] { id ?? string.Empty });
            }
            else
                return 0;
         }

         /// <summary>
         /// Same delete as ExecdelKursByGuidID, but limited to rows with AppType=1.
         /// </summary>
         public  static  int ExecdelKursByGuidIDandAppType(Session session, string id)
         {
        
            try
            { 
                if (globaleWerte.Instance().dbConnect.TypeOf().ToLower().Contains("mysql"))
                {
            
                    return session.ExecuteNonQuery("DELETE FROM tblKursTimeline WHERE GuidKursID= @id And AppType=1", new string[] { "@id" }, new object[] { id ?? string.Empty });
                }
              else if (globaleWerte.Instance().dbConnect.TypeOf().ToLower().Contains("access"))
              {
                 return session.ExecuteNonQuery("DELETE * FROM tblKursTimeline WHERE GuidKursID= @id And AppType=1", new string[] { "@id" }, new object[] { id ?? string.Empty });
             }
              else
                    return 0;
            }
              catch
            {
                // Any exception, from the connection lookup or from the statement, is caught and
                // returned as 0, the same value as a delete that matched no rows.
                return 0;
            }
         }
 
        /// <summary>
        /// Arguments are bound by position, so the order of the OperandValue entries must match the
        /// procedure's parameter list.
        /// </summary>
        public  static SelectedData ExecqryCountByLoginName(Session session, string login )
      {
          return session.ExecuteSproc("qryCountByLoginName", new OperandValue(login));
      }
      
        public  static SelectedData ExecqryCountGutNumb(Session session )
      {
          return session.ExecuteSproc("qryCountGutNumb");
      }
      
        public  static SelectedData ExecqryCountKurseinheiten(Session session, string id )
      {
          return session.ExecuteSproc("qryCountKurseinheiten", new OperandValue(id));
      }
      
        public  static SelectedData ExecqryCountRENumb(Session session )
      {
          return session.ExecuteSproc("qryCountRENumb");
      }
      
        public  static SelectedData ExecqryDistinctTeilnehmerOhneTeamleader(Session session, string id )
      {
          return session.ExecuteSproc("qryDistinctTeilnehmerOhneTeamleader", new OperandValue(id));
      }

        public static SelectedData ExecqryKursDetailsMitgliedschaft(Session session, int id)
      {
          return session.ExecuteSproc("qryKursDetailsMitgliedschaft", new OperandValue(id));
      }

       public  static SelectedData ExecqryKursleiter(Session session )
      {
          return session.ExecuteSproc("qryKursleiter");
      }
      
        public  static SelectedData ExecqryOffenePostenErweitert(Session session )
      {
          return session.ExecuteSproc("qryOffenePostenErweitert");
      }
      
        public  static SelectedData ExecqryRechnungsbasis(Session session )
      {
          return session.ExecuteSproc("qryRechnungsbasis");
      }
      
        public  static SelectedData ExecqryusergroupList(Session session )
      {
          return session.ExecuteSproc("qryusergroupList");
      }
      
        /// <summary>
        /// Three positional arguments, sent in the order val, s, id.
        /// </summary>
        public  static SelectedData ExecupdCashTermine(Session session, int val, string s, int id )
      {
          return session.ExecuteSproc("updCashTermine", new OperandValue(val), new OperandValue(s), new OperandValue(id));
      }
      
        public  static SelectedData ExecupdInstitut(Session session, string pName, string pDep, int pId )
      {
          return session.ExecuteSproc("updInstitut", new OperandValue(pName), new OperandValue(pDep), new OperandValue(pId));
      }

        /// <summary>
        /// Eleven positional arguments. Reordering them here or in the procedure moves each value
        /// into a different parameter without any error.
        /// </summary>
        public  static SelectedData ExecupdLoginData(Session session, string myName, string myPass, int myInstId, string myInstAbbr, int myusergroupId, int myIsUserEditor, int myIsusergroupEditor, string myConfigurationRights, string myFaqRights, string myOtherRights, int myUserId )
      {
          return session.ExecuteSproc("updLoginData", new OperandValue(myName), new OperandValue(myPass), new OperandValue(myInstId), new OperandValue(myInstAbbr), new OperandValue(myusergroupId), new OperandValue(myIsUserEditor), new OperandValue(myIsusergroupEditor), new OperandValue(myConfigurationRights), new OperandValue(myFaqRights), new OperandValue(myOtherRights), new OperandValue(myUserId));
      }

        public static SelectedData ExecqryCountAnwesenheitAbwesenheit(Session session)
      {
          return session.ExecuteSproc("qryCountAnwesenheitAbwesenheit");
      }

    }
 
}
