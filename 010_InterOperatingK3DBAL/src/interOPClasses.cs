/*
 * Builds navigation targets for course booking in an ASP.NET web application, and reads per-site
 * settings for that purpose. The link-building overloads deserialize configuration objects with
 * BinaryFormatter from files under the application root on every call: a master config, plus a
 * theme-specific course-list config in one overload. They then pick a relative "~/" page URL from
 * booking state such as capacity, login and address flags. Login state comes from the session key
 * "userTnid" or from the "UserSettings" cookie, depending on the member. The date-aware overload
 * builds no URL itself; it takes one already built and pairs it with a display label.
 */
using K3ConfigClasses;
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;

namespace InterOperatingK3DBAL
{
    /// <summary>
    /// Static helpers only. Apart from the date-based overload, the main path of each member reads
    /// HttpContext.Current, so it needs an active request.
    /// </summary>
    public class interOPClasses
    {
        /// <summary>
        /// Static, so one value is shared by all requests and threads in the application. Because
        /// it is public, any code can assign it, and theThemeNew returns it unchanged whenever it
        /// is non-empty.
        /// </summary>
        public static string themeName = String.Empty;

        /// <summary>
        /// Returns the cached themeName if it is set. Otherwise it loads the master config, or
        /// creates a default instance when the file is absent, then stores and returns result,
        /// which every path leaves as String.Empty. An empty cache value never counts as a hit, so
        /// each call made while themeName is empty repeats the file read. Errors from MapPath or
        /// Deserialize are not caught here and reach the caller.
        /// </summary>
        public static string theThemeNew()
        {
            if (!String.IsNullOrEmpty(themeName)) return themeName;

            // MapPath("~") gives the physical application root, so the config path is
            // root\xml\masterConfig.prop no matter which page's folder the request came from.
            string masterPath = HttpContext.Current.Server.MapPath("~");
            string myConfigFile = Path.Combine(masterPath, "xml\\masterConfig.prop");
            MasterPageConfig masterConfig;
            FileInfo AFileInfoNew = new FileInfo(myConfigFile);
            string result = String.Empty;

            if (AFileInfoNew.Exists)
            {
                // FileShare.ReadWrite lets this read succeed while another process or request
                // holds the file open for writing.
                using (FileStream AFilestream = new FileStream(myConfigFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var ABinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    masterConfig = (MasterPageConfig)ABinaryFormatter.Deserialize(AFilestream);
                    AFilestream.Close();
                }
            }
            else
                masterConfig = new MasterPageConfig();

            if (masterConfig != null)
            {
                result = String.Empty;
            }

            themeName = result;

            return result;
        }

        /// <summary>
        /// Returns the participant id as a string. The session value "userTnid" takes precedence
        /// over the TNID subkey of the "UserSettings" cookie, and "0" means no user. Any exception
        /// also yields "0", for example when there is no current HttpContext or the session value
        /// is not a string, which makes the cast throw InvalidCastException. Callers therefore
        /// cannot tell an error from a logged-out visitor.
        /// </summary>
        public static String getTNIDLoggedInUser
        {
            get
            {
                try
                {
                    // The cookie is read first but used only when the session has no id. The test
                    // cookie.Value != "" rejects a cookie that exists but has no content.
                    HttpCookie cookie = HttpContext.Current.Request.Cookies["UserSettings"];
                    if (HttpContext.Current.Session["userTnid"] != null)
                    {
                        return (String)HttpContext.Current.Session["userTnid"];
                    }
                    else if (cookie != null && cookie.Value != "")
                    {
                        // Reads the TNID subkey of the multi-value cookie. The check above tests
                        // only the whole cookie value, not whether this subkey is present.
                        return cookie["TNID"];
                    }
                    else
                    {
                        return "0";
                    }
                }
                catch
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// Simplest overload: it reads no config files and no session. The order of checks matters:
        /// isNotBookable wins over FormType, so a non-bookable course with FormType
        /// "KontaktanfrageMitTerminvereinbarung" still goes to the contact form. Only that special
        /// form type uses the numeric id; the other cases use the GUID.
        /// </summary>
        public static String Buchungsstatuslink(bool isNotBookable, string GuidKursID, string FormType, int id)
        {
            try
            {
                if (isNotBookable)
                {
                    return string.Format("~/Kontaktformular.aspx?Guid={0}", GuidKursID);
                }
                if (FormType == "KontaktanfrageMitTerminvereinbarung")
                {
                    // Passes SpclBooking=true to the booking-form page. The id here is the integer
                    // argument, not GuidKursID.
                    return string.Format("~/SelectBookingForm.aspx?id={0}&SpclBooking=true", id);
                }
                else
                {
                    return string.Format("~/SelectBookingForm.aspx?Guid={0}", GuidKursID);
                }
            }
            catch
            {
                return String.Empty;
            }
        }



        /// <summary>
        /// Chooses a booking link from theme configuration, session login state and capacity.
        /// Without a "MyTheme" session value it goes straight to the Login page, with a DP target.
        /// With a theme, it loads the theme's course-list config and the master config, then
        /// branches on the login workflow. Any exception returns String.Empty, including a failed
        /// deserialization or a non-numeric tnid in the logged-in branch.
        /// </summary>
        public static String Buchungsstatuslink(bool isNotBookable, string GuidKursID, int TeilnehmerAnzahl, int TeilnehmerLimit, bool NutzeTarife, string tnid, bool hasAdress)
        {
            try
            {
                if (HttpContext.Current.Session["MyTheme"] != null)
                {
                    string masterPath = HttpContext.Current.Server.MapPath("~");
                    string myTheme = (String)HttpContext.Current.Session["MyTheme"];
                    // The path is per theme: a theme named "Blue" gives
                    // root\App_Themes\Blue\prop\kurslisteCongFile.prop. Each theme can therefore
                    // carry its own course-list settings.
                    string kurslisteFilePath = Path.Combine(masterPath, string.Format("App_Themes\\{0}\\prop\\kurslisteCongFile.prop", myTheme));
                    KurslisteCong kurslistConfig = new KurslisteCong();

                    FileInfo fiKursliste = new FileInfo(kurslisteFilePath);
                    if (fiKursliste.Exists)
                    {
                        using (FileStream AFilestream = new FileStream(kurslisteFilePath,
                                                FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            var ABinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            // A zero-length file is treated like a missing one. kurslistConfig
                            // keeps the default instance created above instead of passing an empty
                            // stream to Deserialize.
                            if (AFilestream.Length > 0)
                            {
                                kurslistConfig = (KurslisteCong)ABinaryFormatter.Deserialize(AFilestream);
                            }
                            else
                            {
                                AFilestream.Close();
                            }
                        }

                    }
                    else
                    {
                        kurslistConfig = new KurslisteCong();
                    }
                    // The workflow is overwritten from the session on every call. A session id
                    // selects innerLogin and no id selects noLogin, so the value deserialized from
                    // the file does not decide the switch below.
                    if (HttpContext.Current.Session["userTnid"] != null)
                    {
                        kurslistConfig.LoginWorkflow = KurslisteCong.LoginWorkFlow.innerLogin;
                    }
                    else
                    {
                        kurslistConfig.LoginWorkflow = KurslisteCong.LoginWorkFlow.noLogin;
                    }

                    string myConfigFile = Path.Combine(masterPath, "xml\\masterConfig.prop");
                    MasterPageConfig masterConfig;
                    FileInfo AFileInfoNew = new FileInfo(myConfigFile);
                    if (AFileInfoNew.Exists)
                    {
                        using (FileStream AFilestream = new FileStream(myConfigFile,
                                                    FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            var ABinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            masterConfig = (MasterPageConfig)ABinaryFormatter.Deserialize(AFilestream);
                            AFilestream.Close();
                        }
                    }
                    else
                        masterConfig = new MasterPageConfig();

                    // Each branch uses the same capacity test, TeilnehmerAnzahl < TeilnehmerLimit.
                    // With 12 participants and a limit of 12 the course counts as full and leads
                    // to a contact-form target. With 11 and a limit of 12 it leads to
                    // registration, with or without tariffs depending on NutzeTarife.
                    switch (kurslistConfig.LoginWorkflow)
                    {
                        // The checks run in a fixed order. A non-bookable course goes to the
                        // contact form, and a course basket overrides everything after it. A site
                        // without login goes directly to Anmeldung. Only after these is the
                        // visitor sent to Login, with the later target named in DP.
                        case KurslisteCong.LoginWorkFlow.noLogin:
                            if (isNotBookable)
                            {
                                return string.Format("~/Kontaktformular.aspx?Guid={0}", GuidKursID);
                            }
                            if (masterConfig.HasCourseBasket)
                            {
                                return string.Format("~/KursKorb.aspx?Guid={0}", GuidKursID);
                            }
                            if (!masterConfig.HasLogin)
                            {
                                return string.Format("~/Anmeldung.aspx?Guid={0}", GuidKursID);
                            }
                            if (TeilnehmerAnzahl < TeilnehmerLimit)
                            {
                                if (!NutzeTarife)
                                {
                                    return string.Format("~/Account/Login.aspx?Guid={0}&DP=Anmeldung", GuidKursID);
                                }
                                else
                                {
                                    return String.Format("~/Account/Login.aspx?Guid={0}&DP=AnmeldungMitTarif", GuidKursID);
                                }
                            }
                            else
                            {
                                return String.Format("~/Account/Login.aspx?Guid={0}&DP=Kontaktformular", GuidKursID);
                            }



                        case KurslisteCong.LoginWorkFlow.innerLogin:
                            if (HttpContext.Current.Session["userTnid"] != null)
                            {
                                // Converting tnid makes a non-numeric value throw, and the outer
                                // catch turns that into String.Empty. The URLs below still use the
                                // original tnid string.
                                int loggedInTnId = System.Convert.ToInt32(tnid);
                                // A user without an address is sent to updatecontact, with the
                                // page to continue to passed in DP, rather than straight to
                                // registration.
                                if (hasAdress)
                                {
                                    if (TeilnehmerAnzahl < TeilnehmerLimit)
                                    {
                                        if (!NutzeTarife)
                                        {
                                            return string.Format("~/Anmeldung.aspx?Guid={0}&TNID={1}", GuidKursID, tnid);
                                        }
                                        else
                                        {
                                            return String.Format("~/AnmeldungMitTarif.aspx?Guid={0}&TNID={1}", GuidKursID, tnid);
                                        }
                                    }
                                    else
                                    {
                                        return String.Format("~/Kontaktformular.aspx?Guid={0}&TNID={1}", GuidKursID, tnid);
                                    }
                                }
                                else
                                {
                                    if (TeilnehmerAnzahl < TeilnehmerLimit)
                                    {
                                        if (!NutzeTarife)
                                        {
                                            return string.Format("~/Account/updatecontact.aspx?Guid={0}&TNID={1}&DP={2}", GuidKursID, tnid, "Anmeldung");
                                        }
                                        else
                                        {
                                            return String.Format("~/Account/updatecontact.aspx?Guid={0}&TNID={1}&DP={2}", GuidKursID, tnid, "AnmeldungMitTarif");
                                        }
                                    }
                                    else
                                    {
                                        return String.Format("~/Account/updatecontact.aspx?Guid={0}&TNID={1}&DP={2}", GuidKursID, tnid, "Kontaktformular");
                                    }

                                }

                            }
                            else
                            {
                                if (TeilnehmerAnzahl < TeilnehmerLimit)
                                {
                                    if (!NutzeTarife)
                                    {
                                        return string.Format("~/Anmeldung.aspx?Guid={0}", GuidKursID);
                                    }
                                    else
                                    {
                                        return String.Format("~/AnmeldungMitTarif.aspx?Guid={0}", GuidKursID);
                                    }
                                }
                                else
                                {
                                    return String.Format("~/Kontaktformular.aspx?Guid={0}", GuidKursID);
                                }
                            }

                        // Gives the same targets as the case without a theme: every outcome goes
                        // through Login, with DP naming Anmeldung, AnmeldungMitTarif or
                        // Kontaktformular.
                        case KurslisteCong.LoginWorkFlow.outerLogin:
                            if (TeilnehmerAnzahl < TeilnehmerLimit)
                            {
                                if (!NutzeTarife)
                                {
                                    return string.Format("~/Account/Login.aspx?Guid={0}&DP=Anmeldung", GuidKursID);
                                }
                                else
                                {
                                    return String.Format("~/Account/Login.aspx?Guid={0}&DP=AnmeldungMitTarif", GuidKursID);
                                }
                            }
                            else
                            {
                                return String.Format("~/Account/Login.aspx?Guid={0}&DP=Kontaktformular", GuidKursID);
                            }

                        default:
                            if (TeilnehmerAnzahl < TeilnehmerLimit)
                            {
                                if (!NutzeTarife)
                                {
                                    return string.Format("~/Account/Login.aspx?Guid={0}&DP=Anmeldung", GuidKursID);
                                }
                                else
                                {
                                    return String.Format("~/Account/Login.aspx?Guid={0}&DP=AnmeldungMitTarif", GuidKursID);
                                }
                            }
                            else
                            {
                                return String.Format("~/Account/Login.aspx?Guid={0}&DP=Kontaktformular", GuidKursID);
                            }


                    }
                }
                else
                {
                    // With no theme in the session, no config files are read, and isNotBookable,
                    // login state and address are ignored. Only capacity and NutzeTarife pick the
                    // DP value.
                    if (TeilnehmerAnzahl < TeilnehmerLimit)
                    {
                        if (!NutzeTarife)
                        {
                            return string.Format("~/Account/Login.aspx?Guid={0}&DP=Anmeldung", GuidKursID);
                        }
                        else
                        {
                            return String.Format("~/Account/Login.aspx?Guid={0}&DP=AnmeldungMitTarif", GuidKursID);
                        }
                    }
                    else
                    {
                        return String.Format("~/Account/Login.aspx?Guid={0}&DP=Kontaktformular", GuidKursID);
                    }
                }
            }
            catch
            {
                return String.Empty;
            }
        }



        /// <summary>
        /// In this variant the caller supplies the destination page name in DP, instead of the
        /// method choosing it from NutzeTarife. The master config is loaded before isNotBookable is
        /// checked, so a config read failure returns String.Empty even for a non-bookable course.
        /// Login counts only when the master config has HasLogin set, and it is detected only from
        /// a non-empty "UserSettings" cookie, not from the session.
        /// </summary>
        public static String Buchungsstatuslink(bool isNotBookable, string GuidKursID, int TeilnehmerAnzahl, int TeilnehmerLimit, string tnid, bool hasAdress, String DP)
        {
            try
            {
                string masterPath = HttpContext.Current.Server.MapPath("~");
                string myConfigFile = Path.Combine(masterPath, "xml\\masterConfig.prop");
                MasterPageConfig masterConfig;
                FileInfo AFileInfoNew = new FileInfo(myConfigFile);
                if (AFileInfoNew.Exists)
                {
                    using (FileStream AFilestream = new FileStream(myConfigFile,
                                                FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        var ABinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        masterConfig = (MasterPageConfig)ABinaryFormatter.Deserialize(AFilestream);
                        AFilestream.Close();
                    }
                }
                else
                    masterConfig = new MasterPageConfig();

                bool userIsLoggedIn = false;

                if (isNotBookable)
                {
                    return string.Format("~/Kontaktformular.aspx?Guid={0}", GuidKursID);
                }
                if (masterConfig.HasLogin == true)
                {
                    HttpCookie cookie = HttpContext.Current.Request.Cookies["UserSettings"];
                    if (cookie != null && cookie.Value != "")
                    {
                        userIsLoggedIn = true;
                    }
                    // A logged-in user with an address goes to the DP page if there is room: DP
                    // "AnmeldungMitTarif" gives ~/AnmeldungMitTarif.aspx?Guid=...&TNID=.... If the
                    // course is full, the user gets the contact form instead.
                    if (userIsLoggedIn && hasAdress)
                    {
                        if (TeilnehmerAnzahl < TeilnehmerLimit)
                        {
                            return string.Format("~/{2}.aspx?Guid={0}&TNID={1}", GuidKursID, tnid, DP);
                        }
                        else
                        {
                            return String.Format("~/Kontaktformular.aspx?Guid={0}&TNID={1}", GuidKursID, tnid);
                        }
                    }
                    else if (userIsLoggedIn && !hasAdress)
                    {
                        // Capacity is not checked here. The address update comes first, with DP
                        // carrying the intended page, whether or not the course is full.
                        return String.Format("~/Account/updatecontact.aspx?Guid={0}&TNID={1}&DP={2}", GuidKursID, tnid, DP);
                    }
                    else
                    {
                        if (TeilnehmerAnzahl < TeilnehmerLimit)
                        {

                            return string.Format("~/Account/Login.aspx?Guid={0}&DP={1}", GuidKursID, DP);

                        }
                        else
                        {
                            return String.Format("~/Account/Login.aspx?Guid={0}&DP=Kontaktformular", GuidKursID);
                        }
                    }
                }
                else
                {

                    // Without login support, DP is used directly as the page name and capacity is
                    // not checked, so a full course still links to the DP page.
                    return string.Format("~/{0}.aspx?Guid={1}", DP, GuidKursID);
                }
            }
            catch
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Pairs an already-built link with a label: element 0 holds the href and element 1 the
        /// German button text. For Kurse, Camps and Events the result depends on the current time,
        /// the booking deadline and capacity; other categories ignore dates and capacity. On an
        /// exception the partly filled array is returned. For example, a null Buchungsstatuslink
        /// throws on ToString after element 1 is set, which leaves element 0 null.
        /// </summary>
        public static string[] Buchungsstatuslink(DateTime lastCalculatedBookingDate, string courseCategory, int TeilnehmerAnzahl, int TeilnehmerLimit, string Buchungsstatuslink, string courseBookingOptionsGeneral, int bookingdaysBeforeCoursestart)
        {
            String[] Buchungsstatuslinkreturn = new string[2];
            try
            {
                bool eventCategory = false;

                // Uses exact, case-sensitive string comparison; any other value, including null,
                // takes the non-event branch.
                if (courseCategory == "Kurse" || courseCategory == "Camps" || courseCategory == "Events")
                {
                    eventCategory = true;
                }


                if (eventCategory)
                {
                    DateTime LastDateTimeToBook = Convert.ToDateTime(lastCalculatedBookingDate);
                    DateTime lastDateTimeToLastMinuteBook = DateTime.MinValue;
                    DateTime NowDate;
                    // The last-minute cutoff is the deadline shifted by
                    // bookingdaysBeforeCoursestart days, truncated to midnight, plus 23 hours. For
                    // a deadline of Monday 18:00 and 2 days, the cutoff is Wednesday 23:00, so
                    // last-minute booking is offered from Monday 18:00 until then. With -1 day the
                    // cutoff is Sunday 23:00, which is before the deadline, so there is no
                    // last-minute window.
                    DateTime calubatedlasttobook = LastDateTimeToBook.AddDays(bookingdaysBeforeCoursestart);
                    calubatedlasttobook = calubatedlasttobook.Date;
                    lastDateTimeToLastMinuteBook = calubatedlasttobook.AddHours(23);
                    // DateTime.Now is local server time, and both comparisons below measure it
                    // against values derived from lastCalculatedBookingDate.
                    NowDate = DateTime.Now;
                    if (NowDate < LastDateTimeToBook)
                    {

                        // Uses the same strict less-than capacity test as the link overloads. A
                        // full course still keeps its clickable link, labelled as signing up for
                        // the waiting list.
                        if (Convert.ToInt32(TeilnehmerAnzahl) < Convert.ToInt32(TeilnehmerLimit))
                        {
                            Buchungsstatuslinkreturn[1] = "Zur Anmeldung";
                            Buchungsstatuslinkreturn[0] = Buchungsstatuslink.ToString();
                        }
                        else
                        {
                            Buchungsstatuslinkreturn[1] = "Der Kurs ist ausgebucht. Für die Warteliste anmelden";
                            Buchungsstatuslinkreturn[0] = Buchungsstatuslink.ToString();
                        }

                    }
                    else if (NowDate < lastDateTimeToLastMinuteBook)
                    {//Last Minute Booking is possible

                        if (Convert.ToInt32(TeilnehmerAnzahl) < Convert.ToInt32(TeilnehmerLimit))
                        {
                            Buchungsstatuslinkreturn[1] = "zur Last-Minute-Anmeldung";
                            Buchungsstatuslinkreturn[0] = Buchungsstatuslink.ToString();
                        }
                        else
                        {
                            Buchungsstatuslinkreturn[1] = "Der Kurs ist ausgebucht. Für die Warteliste anmelden";
                            Buchungsstatuslinkreturn[0] = Buchungsstatuslink.ToString();
                        }
                    }
                    else
                    {
                        // After the last-minute cutoff the link is replaced with a no-op
                        // javascript href, so the label still shows but clicking it does nothing.
                        Buchungsstatuslinkreturn[1] = "Anmeldung nicht mehr möglich";
                        Buchungsstatuslinkreturn[0] = "javascript:void(0);";
                    }
                }
                else
                {
                    // "Dienstleistung" is excluded from the display-only case, so it always gets
                    // the normal link. Capacity is never checked for non-event categories.
                    if (courseBookingOptionsGeneral == "AnzeigenAberNichtBuchbar" && courseCategory != "Dienstleistung")
                    {
                        Buchungsstatuslinkreturn[1] = "Keine Anmeldung nötig";
                        Buchungsstatuslinkreturn[0] = "javascript:void(0);";
                    }
                    else
                    {
                        Buchungsstatuslinkreturn[1] = "Zur Anmeldung";
                        Buchungsstatuslinkreturn[0] = Buchungsstatuslink.ToString();

                    }

                }
                return Buchungsstatuslinkreturn;
            }
            catch
            {
                return Buchungsstatuslinkreturn;
            }

        }
    }
}
