/*
 * Decides whether a given tool may run by reading the stored customer serial from a local XML
 * file, validating it through the licensing web service and checking one feature flag of the
 * returned record. BuchungsserverLizenzCheck drives the whole path: it loads the serial, sets up
 * an unsecured HTTP binding that follows the system proxy when one applies, and calls
 * ValidateKundenSerial. For a known, unexpired serial it stores the customer name in the shared
 * UserIdent.Company field, then picks the flag by ToolToVerify. Any exception or failed check
 * yields false.
 */
namespace LizenzCheck
{
    using System;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Net;
    using System.Windows.Forms;
    using System.IO;
    using System.Data;

    public class ServiceReference
    {
        public bool BuchungsserverLizenzCheck(ToolToVerify tooltoverify)
        {
            try
            {
                // The table gets one string column "sn" and the name "serial" before ReadXml, so
                // the rows in the file load into this schema.
                DataTable dt = new System.Data.DataTable();
                if (dt.Columns.Contains("sn") == false)
                {
                    dt.Columns.Add("sn", typeof(string));
                    dt.TableName = (string)"serial";
                }
                // The serial file is sn.sn in the xml folder next to the executable; if it is
                // missing or unreadable, ReadXml throws and the catch turns that into false.
                string xmlFile = Path.Combine(Application.StartupPath, "xml") + @"\sn.sn";
                dt.ReadXml(xmlFile);


                BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                EndpointAddress address = new EndpointAddress("http://licensing.example/serials/K3Serials.svc");

                Uri uriAdr = new Uri("http://www.customerportal.example");

                // This request is never sent; it exists only so the system proxy settings can
                // report which proxy the licensing host would go through, and a resolved proxy
                // host switches the binding to the default web proxy.
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(@"http://licensing.example");
                IWebProxy proxy = request.Proxy;
                if (proxy != null)
                {
                    Uri proxyUri = proxy.GetProxy(request.RequestUri);
                    if (!String.IsNullOrEmpty(proxyUri.Host))
                        binding.UseDefaultWebProxy = true;
                }

                LizenzCheck.K3SerialsClient instanceClient = new LizenzCheck.K3SerialsClient(binding, address);

                using (OperationContextScope scope = new OperationContextScope(instanceClient.InnerChannel))
                {
                    // Only the first row is read; an empty table makes Rows[0] throw, which also
                    // ends in false.
                    string val = (string)dt.Rows[0]["sn"].ToString();
                    if (!String.IsNullOrEmpty(val))
                    {
                        LizenzCheck.Serial serial = instanceClient.ValidateKundenSerial(val);

                        // A reply with a null KundenSerial counts as not licensed; a null reply
                        // throws and is caught.
                        if (serial.KundenSerial != null)
                        {
                            // The comparison is strict, so a serial whose validUntil is today is
                            // already rejected.
                            if (serial.validUntil > DateTime.Today)
                            {
       

                                string chkfile = Path.Combine(Application.StartupPath, "xml") + @"\chk";
                                FileInfo file = new FileInfo(chkfile);
                              

                                // Company is set before the tool flag is checked, so it stays set
                                // even when the result is false.
                                UserIdent.Company = serial.Kundenname;

                                // Buchungsserver maps to hasCloudDB, P3 to hasDatevInterface,
                                // Marketingtool to hasLexwareInterface, WebReplikator to
                                // hasEWVInterface and Dokumentenserver to hasVoucherModule;
                                // BuchungsserverLizensieren has no case and reaches the final
                                // false.
                                switch (tooltoverify)
                                {
                                    case ToolToVerify.Buchungsserver:
                                        if (serial.hasCloudDB)
                                        {
                                            return true;
                                        }
                                        else
                                        {
                                            return false;
                                        }

                                    case ToolToVerify.P3:
                                        if (serial.hasDatevInterface)
                                        {
                              

                                            return true;
                                        }
                                        else
                                        {
                         
                          
                                            return false;
                                        }

                                    case ToolToVerify.Marketingtool:
                                        if (serial.hasLexwareInterface)
                                        {
                                            return true;
                                        }
                                        else
                                        {

           
                                            return false;
                                        }

                                    case ToolToVerify.WebReplikator:
                                        if (serial.hasEWVInterface)
                                        {
                            

                                            return true;
                                        }
                                        else
                                        {

                      
                                            return false;
                                        }

                                    case ToolToVerify.Dokumentenserver:
                                        if (serial.hasVoucherModule)
                                        {




                                            return true;
                                        }
                                        else
                                        {



                                            return false;
                                        }
                                }

                            }
                        }
                    }
                }



               


            }
            catch
            {
                //ok
            }
            return false;
        }
    }
















    public enum ToolToVerify
    {
        /// <summary>
        /// Numbering starts at 1, so P3 is 2 and BuchungsserverLizensieren is 6.
        /// </summary>
        Buchungsserver = 1, P3, Marketingtool, WebReplikator, Dokumentenserver, BuchungsserverLizensieren
      
    }


    /// <summary>
    /// Static fields shared across the whole process; the license check writes only Company.
    /// </summary>
    public static class UserIdent
    {
        public static string User;
        public static string Company;
    }

}
