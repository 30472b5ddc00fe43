/*
 * Keeps local XPO participant, contract and course records in step with a REST service that uses
 * bearer-token authentication. SyncKontaktData logs in, stores the base URL and token in
 * dataHelper, then LoadServiceDataToLocal fills dataHelper's service lists page by page. The sync
 * methods look up those cached lists to choose between POST (create) and PUT (update), and most of
 * them append created entities to the lists. A participant is tied to its service contact through
 * tblTeilnehmer.ZusatzID, which holds the contact_id as text, so login and list loading must run
 * before any sync or import.
 */
using DevExpress.Xpo.DB;
using K3Daten;
using KontactInterface.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DevExpress.Xpo;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Converters;
using DevExpress.Spreadsheet;

namespace KontactInterface
{
    /// <summary>
    /// Every member is static. The class keeps no state of its own apart from the two serializer
    /// settings. The base URL, the access token, the cached service lists and the list of local
    /// participants all live in dataHelper. Local rows come from XPO sessions.
    /// </summary>
    public class KontaktInterface
    {
        /// <summary>
        /// IsoDateTimeConverter reads and writes DateTime values as ISO 8601 text when the lists
        /// are deserialized.
        /// </summary>
        private static readonly JsonConverter[] DefaultJsonSerializerConverters = new[] { new IsoDateTimeConverter(), };
        /// <summary>
        /// Used for the contact-side lists (contacts, users, addresses, emails, phones, relations,
        /// school types, pupils). It uses the Error handler below, so one unreadable member does
        /// not abort the whole entity.
        /// </summary>
        private static readonly JsonSerializerSettings DefaultJsonSerializerSettings = new JsonSerializerSettings()
        {
            Converters = DefaultJsonSerializerConverters,
            Error = (object sender, ErrorEventArgs e) =>
            {
                // e.CurrentObject can be null, so the target type falls back to a fixed marker
                // text. The JSON path shows which member failed.
                Console.WriteLine("Json-Deserialization-Error: {0} | .NET-Zieltyp: {1} | JSON-Pfad: {2}", e.ErrorContext.Error.Message, e.CurrentObject?.GetType().FullName ?? "<??>", e.ErrorContext.Path);
                // Marking the error as handled makes Json.NET skip the failing member and
                // continue. That member keeps its default value, and the entity is still added to
                // the list.
                e.ErrorContext.Handled = true;
            },
        };

        /// <summary>
        /// Reuses the same error handler and adds StringEnumConverter, so enum members are read
        /// from names such as "debitor" as well as from numbers. LoadServiceDataToLocal uses it for
        /// contracts, products, product options, contract items and bank accounts.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSerializerSettingsWithStringToEnum = new JsonSerializerSettings()
        {
            Converters = { new IsoDateTimeConverter(), new StringEnumConverter() },
            Error = DefaultJsonSerializerSettings.Error,
        };

        /// <summary>
        /// Upper page limit for one list load. LoadIcasList falls back to this value when a
        /// negative page count is passed, and LoadServiceDataToLocal always passes it.
        /// </summary>
        private const int MaxPagesPerGetRequestCount = 25;

        /// <summary>
        /// Every Load* method below follows this pattern: it assigns a fresh list to one dataHelper
        /// field, replacing entries that sync methods appended earlier. With the default
        /// maxPagesCount of 1 only the first page is fetched. A negative value means up to
        /// MaxPagesPerGetRequestCount pages. Settings of null fall back to Json.NET defaults,
        /// without the logging error handler.
        /// </summary>
        public static void LoadContactData(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceContactList = LoadIcasList<contact>("contact", maxPagesCount, settings);
        }

        public static void LoadUserData(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceUsersList = LoadIcasList<users>("user", maxPagesCount, settings);
        }

        public static void LoadAddressData(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceAddressList = LoadIcasList<address>("address", maxPagesCount, settings);
        }

        public static void LoadEmailAddressData(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceEmailList = LoadIcasList<emails>("email", maxPagesCount, settings);
        }

        public static void LoadTelephoneData(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceTelephoneList = LoadIcasList<Telephone>("phone", maxPagesCount, settings);
        }

        public static void LoadContactRelationsData(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceContactRelationList = LoadIcasList<contact_relation>("contact_relation", maxPagesCount, settings);
        }

        /// <summary>
        /// Fetches one user from {baseURL}/user/{userId}. The error detail is dropped, so the
        /// caller sees null alike for a missing token, a non-200 status or an exception.
        /// </summary>
        public static users? GetUserData(string userId)
        {
            return GetEntityById<users, string>(userId, "user", out object errorInfo);
        }

        public static void LoadSchoolTypes(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceSchoolTypeList = LoadIcasList<SchoolType>("schooltype", maxPagesCount, settings);
        }

        public static void LoadPupils(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.servicePupilList = LoadIcasList<Pupil>("pupil", maxPagesCount, settings);
        }

        public static void LoadContractData(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceContractList = LoadIcasList<IcasContract>("contract", maxPagesCount, settings);
        }

        public static void LoadProductData(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceProductList = LoadIcasList<IcasProduct>("product", maxPagesCount, settings);
        }

        public static void LoadProductOptionData(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceProductOptionList = LoadIcasList<IcasProductOption>("product_option", maxPagesCount, settings);
        }

        public static void LoadContractItemData(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceContractItemsList = LoadIcasList<contract_item>("contract_item", maxPagesCount, settings);
        }

        public static void LoadBankAccountData(int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            dataHelper.serviceBankAccountList = LoadIcasList<bank_account>("bank_account", maxPagesCount, settings);
        }


        /// <summary>
        /// Builds the text stored in tblKursPool.IcasClassSchoolSelectionDetails. It has three
        /// keys: schooltype and grade as full objects, and degree as a number or JSON null.
        /// TryDeserializeCoursePoolSelection reads exactly these three keys back.
        /// </summary>
        public static string? SerializeCoursePoolSelection(SchoolType schoolType, SchoolGrade grade, SchoolDegree? degree)
        {
            // A missing school type or grade gives an empty string rather than null. Null is
            // returned only when building or serializing the object throws, so callers can tell
            // the two cases apart.
            if (schoolType is null || grade is null) return string.Empty;

            try {
                var jsonObj = new JsonObject();
                jsonObj.Add("schooltype", schoolType);
                jsonObj.Add("grade", grade);
                // With no degree the value is JSON null. The reader treats that like a missing
                // degree and leaves degreeDesired null.
                jsonObj.Add("degree", degree?.NumericValue);
                return Newtonsoft.Json.JsonConvert.SerializeObject(jsonObj);
            }
            catch (Exception e) {
                return null;
            }
        }

        /// <summary>
        /// A null kursPool passes a null string on, which leaves all three outputs null without any
        /// parsing.
        /// </summary>
        public static void TryDeserializeCoursePoolSelection(tblKursPool? kursPool, out SchoolType? schoolType, out SchoolGrade? grade, out SchoolDegree? degreeDesired)
                => TryDeserializeCoursePoolSelection(kursPool?.IcasClassSchoolSelectionDetails, out schoolType, out grade, out degreeDesired);

        /// <summary>
        /// The outputs are reset first so that every early return and every swallowed exception
        /// leaves them defined. Each key is parsed independently from the nested JObject, and a
        /// missing key gives null for that output.
        /// </summary>
        internal static void TryDeserializeCoursePoolSelection(string? serializedClassSchoolSelectionDetails, out SchoolType? schoolType, out SchoolGrade? grade, out SchoolDegree? degreeDesired)
        {
            // (May) contain a nested JObject:
            // {"schooltype":{"schooltype_id":1,"name":"{Grundschule}","description":"Grundschule (Klassen 1 bis 4)","grade_offset":1,"grades":[1,2,3,4]},"grade":{"grade":1,"school_level":1},"degree":null}

            grade = null;
            schoolType = null;
            degreeDesired = null;

            // Blank or whitespace-only input returns right away with all three outputs null.
            if (string.IsNullOrWhiteSpace(serializedClassSchoolSelectionDetails)) return;

            // Any exception is swallowed. Outputs assigned before the failure keep their values:
            // for example schoolType may be filled while grade and degreeDesired stay null.
            try {
                // The "as JObject" cast yields null when the text is a JSON array or a scalar, and
                // that case returns with all outputs null.
                var jObject = Newtonsoft.Json.JsonConvert.DeserializeObject(serializedClassSchoolSelectionDetails) as JObject;
                if (jObject is null) return;

                // Each sub-token is turned back into text and deserialized into its own type with
                // Json.NET defaults, not with the class's serializer settings.
                schoolType = (jObject.TryGetValue("schooltype", out var schooltypeJoken))
                    ? Newtonsoft.Json.JsonConvert.DeserializeObject<SchoolType>(schooltypeJoken.ToString())
                    : null;
                grade = (jObject.TryGetValue("grade", out var gradeJoken))
                    ? Newtonsoft.Json.JsonConvert.DeserializeObject<SchoolGrade>(gradeJoken.ToString())
                    : null;

                // A missing degree key becomes -1, so it can be told apart from a real degree
                // ordinal of 0.
                var degreeOrdinal = (jObject.TryGetValue("degree", out var degreeJoken))
                    ? Newtonsoft.Json.JsonConvert.DeserializeObject<int>(degreeJoken.ToString())
                    : -1;

                // Only ordinals of 0 or more are mapped. For "degree":2 this calls
                // SchoolDegree.FromNumericValue(2); for a missing key (-1) degreeDesired stays
                // null.
                degreeDesired = (degreeOrdinal > -1) ? SchoolDegree.FromNumericValue(degreeOrdinal) : null;

            }
            catch (Exception e) {
            }

        }


        /// <summary>
        /// Downloads every item of one entity from {baseURL}/{entityName} into a single list. Page
        /// 1 is always requested. Further pages are fetched only when more than one page is
        /// allowed. A failure on any page stops the loading, but the items already collected are
        /// kept and returned.
        /// </summary>
        private static List<T> LoadIcasList<T>(string entityName, int maxPagesCount = 1, JsonSerializerSettings? settings = null)
        {
            List<T> list = new List<T>();
            // Without an access token no request is sent, and the caller gets an empty list, not
            // null.
            if (string.IsNullOrEmpty(dataHelper.access_token)) return list;

            RestClient client;
            try { client = new RestClient($"{dataHelper.baseURL}/{entityName}") { Timeout = -1 }; }
            catch (Exception ex) {
                Console.WriteLine("Error creating Restclient: {0}", ex.Message);
                return list;
            }

            // The first request fills the list with page 1 and returns the response root, not the
            // _embedded part. Null here means page 1 failed, so the empty list is returned.
            var embeddedJo = TryExecuteAuthGetRequest(client);
            if (embeddedJo is null) return list;

            // A negative page count means "as many as allowed", which is capped at
            // MaxPagesPerGetRequestCount (25).
            if (maxPagesCount < 0) maxPagesCount = MaxPagesPerGetRequestCount;

            // The page_count value in the root of page 1 limits the loop. Example: a requested
            // count of -1 becomes 25; if page_count is 3, the count is clamped to 3, so pages 2
            // and 3 are fetched. A count of 0 or 1 skips this block, leaving page 1 only.
            if (maxPagesCount > 1) {
                var realPageCount = embeddedJo.SelectToken("page_count").Value<int>();
                if (maxPagesCount > realPageCount) maxPagesCount = realPageCount;

                // Page numbering starts at 2 because page 1 came from the request without a query
                // string. Each page is requested by adding "?page=N" as the request resource.
                for (int pageIndex = 2; pageIndex <= maxPagesCount; ++pageIndex) {
                    var pageContent = TryExecuteAuthGetRequest(client, string.Format("?page={0}", pageIndex));
                    // The returned root is only checked for null. The page's items were already
                    // added to the list inside the local function.
                    if (pageContent is null) break;
                }
            }

            // The local function captures list, entityName and settings from the enclosing method.
            // A successful page appends its items there as a side effect and returns the page's
            // root object.
            JObject? TryExecuteAuthGetRequest(RestClient c, string? relativeUriPathToAdd = null)
            {
                try {
                    var responseData = c.Execute(CreateAuthGetRequest(relativeUriPathToAdd));
                    // All four conditions must hold: status 200, a body that parses as a JSON
                    // object, an "_embedded" key, and that key holding an object. Anything else,
                    // including HTML or a JSON array, returns null without adding items.
                    if ((responseData.StatusCode == HttpStatusCode.OK) && (JObject.Parse(responseData.Content) is { } jObj) && jObj.TryGetValue("_embedded", out var _embeddedJoken) && (_embeddedJoken is JObject _embeddedJo)) {
                        // The entity array is expected under the same name as the URL segment, for
                        // example _embedded.contact for "contact". If the key is absent the cast
                        // gives null, the Select call below throws, and the catch reports the page
                        // as failed.
                        var entityJa = (JArray)_embeddedJo[entityName];
                        // Each array element is re-serialized and deserialized on its own. With
                        // settings, errors are logged and skipped per member; without them the
                        // first bad element throws, and the catch below takes over.
                        var partEntityList = ((settings != null) ? entityJa.Select(jo => JsonConvert.DeserializeObject<T>(jo.ToString(), settings)) : entityJa.Select(jo => JsonConvert.DeserializeObject<T>(jo.ToString())));
                        list.AddRange(partEntityList);
                        return jObj;
                    }
                }
                catch (Exception ex) {
                    Console.WriteLine("Error executing GET Method on Restclient: {0}", ex.Message);
                }

                return null;
            }

            // The list holds the items of every page that succeeded, in page order.
            return list;
        }

        /// <summary>
        /// Retrieve a single entity of Type TEntity by its ID of Type TId.
        /// </summary>
        /// <typeparam name="TEntity">Type of Entity to request</typeparam>
        /// <typeparam name="TId">Type of Entity's ID</typeparam>
        /// <param name="id">Entity ID</param>
        private static TEntity? GetEntityById<TEntity, TId>(TId id, string entityName, out object errorInfo)
        {
            try {
                if (string.IsNullOrEmpty(dataHelper.access_token)) {
                    errorInfo = "Missing access token";
                }
                else if (string.IsNullOrWhiteSpace(entityName)) {
                    errorInfo = "Missing entity name";
                }
                else {
                    var uri = string.Format("{0}/{1}/{2}", dataHelper.baseURL, entityName, id);
                    var client = new RestClient(uri) { Timeout = -1 };
                    IRestResponse response = client.Execute(CreateAuthGetRequest());

                    if (response.StatusCode == HttpStatusCode.OK) {
                        // The body is deserialized with Json.NET defaults, without the class's
                        // error handler, so a malformed body throws and goes to the catch below.
                        var entity = Newtonsoft.Json.JsonConvert.DeserializeObject<TEntity>(response.Content);
                        errorInfo = null;
                        return entity;
                    }
                    else {
                        errorInfo = string.Format("Statuscode: {0}", response.StatusCode);
                    }

                }
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                errorInfo = ex;
            }

            // Reached on every failure path. For reference types this is null.
            return default(TEntity);
        }

        /// <summary>
        /// Create new IRestRequest object and set the Method-flag and optionally add resource-value
        /// </summary>
        /// <param name="relativeUriPathToAdd">Optional uri resource-part to add to the request.</param>
        private static IRestRequest CreateAuthGetRequest(string? relativeUriPathToAdd = null)
            => __createAuthRequest(Method.GET, relativeUriPathToAdd);

        /// <summary>
        /// Create new IRestRequest object and set the Method-flag and optionally add resource-value
        /// </summary>
        /// <param name="relativeUriPathToAdd">Optional uri resource-part to add to the request.</param>
        private static IRestRequest CreateAuthPostRequest(string? relativeUriPathToAdd = null)
            => __createAuthRequest(Method.POST, relativeUriPathToAdd);

        /// <summary>
        /// Create new IRestRequest object and set the Method-flag and optionally add resource-value
        /// </summary>
        /// <param name="relativeUriPathToAdd">Optional uri resource-part to add to the request.</param>
        private static IRestRequest CreateAuthPutRequest(string relativeUriPathToAdd = null) 
            => __createAuthRequest(Method.PUT, relativeUriPathToAdd);

        /// <summary>
        /// Create new IRestRequest object and set the Method-flag and optionally add resource-value
        /// </summary>
        /// <param name="method">Http method to execute with the request, e.g. Method.GET</param>
        /// <param name="relativeUriPathToAdd">Optional uri resource-part to add to the request.</param>
        private static IRestRequest __createAuthRequest(Method method, string? relativeUriPathToAdd = null)
        {
            // The resource is set only when the text is not blank, so a null or empty value leaves
            // the client's base URL unchanged. Example: "?page=3" is appended to
            // {baseURL}/contact.
            var request = string.IsNullOrWhiteSpace(relativeUriPathToAdd) ? new RestRequest(method) : new RestRequest(relativeUriPathToAdd, method);
            // The token is read when the request is built, so the header uses whatever
            // dataHelper.access_token holds at that moment. Before login this sends "Bearer "
            // followed by nothing.
            request.AddHeader("Authorization", "Bearer " + dataHelper.access_token);
            return request;
        }

        /// <summary>
        /// Returns the JSON-escaped content of a string value, without the enclosing quotes.
        /// </summary>
        private static string JsonStringContent(string? value)
        {
            // Null becomes an empty string, so the surrounding JSON gets "" for that field.
            if (value is null) return string.Empty;
            var quoted = JsonConvert.ToString(value);
            // JsonConvert.ToString returns the value escaped and wrapped in double quotes, and the
            // first and last characters are cut off. Example: the input a"b becomes "a\"b", and
            // a\"b is returned. This lets callers place the value inside their own quotes.
            return quoted.Substring(1, quoted.Length - 2);
        }

        /// <summary>
        /// Reloads every cached service list, each with up to 25 pages, and replaces what the lists
        /// held before. Contact-related lists and pupils use the default settings. Contracts,
        /// products, product options, contract items and bank accounts use the settings that accept
        /// enum names.
        /// </summary>
        private static void LoadServiceDataToLocal()
        {
            LoadContactData(MaxPagesPerGetRequestCount, DefaultJsonSerializerSettings);
            LoadUserData(MaxPagesPerGetRequestCount, DefaultJsonSerializerSettings);
            LoadAddressData(MaxPagesPerGetRequestCount, DefaultJsonSerializerSettings);
            LoadEmailAddressData(MaxPagesPerGetRequestCount, DefaultJsonSerializerSettings);
            LoadTelephoneData(MaxPagesPerGetRequestCount, DefaultJsonSerializerSettings);
            LoadContactRelationsData(MaxPagesPerGetRequestCount, DefaultJsonSerializerSettings);

            LoadSchoolTypes(MaxPagesPerGetRequestCount, DefaultJsonSerializerSettings);
            LoadPupils(MaxPagesPerGetRequestCount, DefaultJsonSerializerSettings);
            LoadContractData(MaxPagesPerGetRequestCount, JsonSerializerSettingsWithStringToEnum);
            LoadProductData(MaxPagesPerGetRequestCount, JsonSerializerSettingsWithStringToEnum);
            LoadProductOptionData(MaxPagesPerGetRequestCount, JsonSerializerSettingsWithStringToEnum);
            LoadContractItemData(MaxPagesPerGetRequestCount, JsonSerializerSettingsWithStringToEnum);
            LoadBankAccountData(MaxPagesPerGetRequestCount, JsonSerializerSettingsWithStringToEnum);
        }

        /// <summary>
        /// Checks the session by fetching {baseURL}/contact with the stored token. This downloads
        /// the first page of contacts on every call.
        /// </summary>
        public static bool IcasSessionExpired()
        {
            try {
                if (!string.IsNullOrEmpty(dataHelper.access_token)) {
                    string URI = dataHelper.baseURL + "/contact";
                    var client = new RestClient(URI) { Timeout = -1 };
                    IRestResponse response = client.Execute(CreateAuthGetRequest());
                    // Any status other than 200 counts as expired, including server errors that
                    // have nothing to do with the token.
                    return response.StatusCode != HttpStatusCode.OK;
                }
            }
            catch (Exception e) {
            }
            // Reached when no token is stored or the probe threw. Both cases report an expired
            // session.
            return true;
        }

        /// <summary>
        /// Logs in at {baseApiUrl}/auth/login and, on success, stores the token and reloads every
        /// service list. A failed login is only logged to the console; the token and lists from an
        /// earlier login stay in place.
        /// </summary>
        public static void SyncKontaktData(string baseApiUrl, string email, string password)
        {
            try {
                // The base URL is stored before the login result is known, so it stays changed
                // even when the login fails.
                dataHelper.baseURL = baseApiUrl;
                var client = new RestClient(baseApiUrl + "/auth/login");
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Content-Type", "application/json");
                // Email and password are escaped with JsonStringContent, so quotes or backslashes
                // in them cannot break the hand-built JSON body.
                request.AddParameter("application/json", "{\"email\":\"" +
                                                JsonStringContent(email) + "\", \"password\":\"" +
                                                JsonStringContent(password) + "\"}", ParameterType.RequestBody);

                IRestResponse response = client.Execute(request);
                
                // A body that is not valid JSON throws here, and the catch below logs it.
                var user = JsonConvert.DeserializeObject<UserAuthModel>(response.Content);
                // Without an access_token in the reply nothing changes: no token is stored, no
                // user is registered and no list is reloaded.
                if (user != null && !string.IsNullOrEmpty(user.access_token)) {
                    dataHelper.access_token = user.access_token;
                    // The Windows session id of the current process is the key under which
                    // login_helper records the service user_id.
                    var sessionid = System.Diagnostics.Process.GetCurrentProcess().SessionId.ToString();
                    login_helper.AddUser(sessionid, user.user_id);

                    // Runs only after the token is stored, because every request built during the
                    // reload reads it.
                    LoadServiceDataToLocal();
                }
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
            }
        }



        /// <summary>
        /// Pushes one participant to the service. With no cached contact, it creates the contact
        /// and its user, email, phone and address. Otherwise it updates the contact, email, phone
        /// and address. Both paths then sync the pupil entry and finally the parent relation. Any
        /// exception is only logged, and the steps after it are skipped.
        /// </summary>
        public static void SyncTeilnehmerToService(tblTeilnehmer teil)
        {
            try {
                // Ist upzudaten? in der Contact-Tabelle ist ZusatzID identisch mit der TNID in der lokalen Teilnehmertabelle
                contact contact = dataHelper.serviceContactList.FirstOrDefault(c => c.contact_id.ToString() == teil.ZusatzID);
                if (contact == null) {
                    // A contact created in the service is also appended to serviceContactList, so
                    // a second call for the same participant in this run takes the update path.
                    contact newKontakt = CreateNewContactInService(teil);
                    if (newKontakt != null) {
                        // ID aus dem NEU erzeugtenKontakt-Objekt in das ZusatzID-Feld eintragen
                        teil.ZusatzID = newKontakt.contact_id.ToString();
                        // ZusatzID must be stored before the following create calls, because they
                        // read the contact id from it with Convert.ToInt64.
                        teil.Save();

                        // für den neuen Teilnehmer noch User, Email, Phone, Address erzeugen
                        CreateNewUserEntry(teil);
                        CreateNewUserEmailEntry(teil);
                        CreateNewUserTelephoneEntry(teil);
                        CreateNewUserAddressEntry(teil);

                        // Pupil record update or create should executed after CreateNewContactInService() 
                        // to comply with ContactGroup.Pupil in CreateNewPupilInService()
                        UpdateCreateOrResetPupilEntry(teil, newKontakt.contact_id);
                    }
                }
                else //Kontakt gefunden
                {
                    // The contact returned by the update is discarded, so serviceContactList keeps
                    // the version loaded before the update.
                    UpdateContactInServiceData(teil, contact);
                    UpdateUserEmailEntry(teil, contact.contact_id);
                    UpdateUserTelephoneEntry(teil, contact.contact_id);
                    UpdateUserAddressEntry(teil, contact.contact_id);

                    // Pupil record update or create should executed after CreateNewContactInService() 
                    // to comply with ContactGroup.Pupil in CreateNewPupilInService()
                    UpdateCreateOrResetPupilEntry(teil, contact.contact_id);
                }

                // Unabhanging from creat od update is Relation only possible when Kontact is in service
                UpdateTeilnehmerRelations(teil);
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Creates local tblTeilnehmer rows for service contacts that have no local twin yet. It
        /// copies name fields, the group, the first address, the first email and the first phone. A
        /// contact's first relation decides which local participant becomes its parent (Reference
        /// and GroupIndex), and parents are created on demand.
        /// </summary>
        public static void ImportAllContactsToDB()
        {
            // Contacts in the center group are never imported. With no remaining contacts nothing
            // happens.
            List<contact> relevantContacts = dataHelper.serviceContactList.Where(c => c.group != contact.ContactGroup.center).ToList();
            if (relevantContacts.Count > 0) {
                // The contacts are processed in order of their center value, and OrderBy keeps the
                // service order for equal centers.
                relevantContacts = relevantContacts.OrderBy(c => c.center).ToList();
                foreach (var contactObj in relevantContacts) {
                    if (contactObj is not null) {
                        // A contact is skipped when a local participant already has its contact_id
                        // in ZusatzID. dataHelper.teilData must therefore be loaded before this
                        // runs.
                        tblTeilnehmer teiln = dataHelper.teilData.Where(t => t.ZusatzID == contactObj.contact_id.ToString()).FirstOrDefault();
                        if (teiln is null) {
                            // Each new participant gets its own new XPO session from XpoHelper.
                            tblTeilnehmer newtTeil = new tblTeilnehmer(XpoHelper.GetNewSession());

                            newtTeil.ZusatzID = contactObj.contact_id.ToString();
                            newtTeil.BriefAnrede = contactObj.salutation;
                            newtTeil.Vorname = contactObj.firstname;
                            newtTeil.Nachname = contactObj.name;
                            newtTeil.OrganisationName = contactObj.company;

                            newtTeil.Creator = "K3Sevice";
                            newtTeil.imWebAktiv = true;
                            newtTeil.Participant = true;
                            newtTeil.repGuid = Guid.NewGuid().ToString();
                            // A missing birth date is stored as DateTime.MinValue.
                            newtTeil.Birthday = contactObj.birthdate ?? DateTime.MinValue;
                            newtTeil.AuthMethod = tblTeilnehmer.authenticationType.FromDB;

                            // The contact group's enum name, such as "pupil" or "debitor", is
                            // stored as text in RelationToParent.
                            newtTeil.RelationToParent = contactObj.group.ToString();
                            // Saved once here and again after Reference and GroupIndex are set
                            // below.
                            newtTeil.Save();

                            // Only the first relation of the contact is used. Without one,
                            // Reference and GroupIndex become 0.
                            contact_relation relatedcontact = dataHelper.serviceContactRelationList.Where(t => t.contact_id == contactObj.contact_id).FirstOrDefault();
                            if (relatedcontact != null) {
                                // The parent must be among relevantContacts. A related contact in
                                // the center group is therefore treated as having no parent, and
                                // both values become 0.
                                var directParentContact = relevantContacts.Where(c => c.contact_id.ToString() == relatedcontact.related_contact_id).FirstOrDefault();
                                if (directParentContact is null)

                                {
                                    newtTeil.GroupIndex = 0;
                                    newtTeil.Reference = 0;
                                }
                                else {
                                    // if exists on the client set the related reference values
                                    tblTeilnehmer parentTeil = dataHelper.teilData.Where(t => t.ZusatzID == relatedcontact.related_contact_id).FirstOrDefault();
                                    if (parentTeil is not null) {
                                        newtTeil.Reference = parentTeil.TNID;
                                        newtTeil.GroupIndex = parentTeil.TNID;
                                    }
                                    else {
                                        // create parent on client;
                                        var reference = ExtendedKontactparentSaving(directParentContact);
                                        newtTeil.GroupIndex = reference;
                                        newtTeil.Reference = reference;
                                    }
                                }
                            }
                            else {
                                newtTeil.GroupIndex = 0;
                                newtTeil.Reference = 0;
                            }
                            newtTeil.Save();

                            // Adresse
                            address adr = dataHelper.serviceAddressList.Where(c => c.contact_id == contactObj.contact_id).FirstOrDefault();
                            if (adr != null) {
                                HelperClassStreamHelper.setNewAdressDataSingleValue(
                                        adr.country_code,
                                    adr.postal_code,
                                    string.Empty,
                                    "Hauptadresse",
                                    adr.city,
                                    adr.street,
                                    adr.extended,
                                    newtTeil);
                            }

                            // Email und Telefon
                            emails email = dataHelper.serviceEmailList.Where(c => c.contact_id == contactObj.contact_id).FirstOrDefault();
                            Telephone tel = dataHelper.serviceTelephoneList.Where(c => c.contact_id == contactObj.contact_id).FirstOrDefault();
                            if (email != null && tel != null) {
                                HelperClassStreamHelper.setNewContactDetails(tel.phone, string.Empty, string.Empty, email.email, newtTeil, DataTableCollections.dtContactDetails, string.Empty, false);
                            }
                            else if (email != null) {
                                HelperClassStreamHelper.setNewContactDetails(string.Empty, string.Empty, string.Empty, email.email, newtTeil, DataTableCollections.dtContactDetails, string.Empty, false);
                            }
                            else if (tel != null) {
                                HelperClassStreamHelper.setNewContactDetails(tel.phone, string.Empty, string.Empty, string.Empty, newtTeil, DataTableCollections.dtContactDetails, string.Empty, false);
                            }

                            // Adding the participant lets later iterations find it as an existing
                            // record or as a parent.
                            dataHelper.teilData.Add(newtTeil);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a local participant for a parent contact with the same field mapping as
        /// ImportAllContactsToDB, and returns its TNID. Reference is not set and GroupIndex is 0,
        /// so the parent's own parent is never resolved. Only one level of relations is followed.
        /// </summary>
        public static int ExtendedKontactparentSaving(contact contactObj)
        {
            int result;
            try {
                tblTeilnehmer newtTeil = new tblTeilnehmer(XpoHelper.GetNewSession());

                newtTeil.ZusatzID = contactObj.contact_id.ToString();
                newtTeil.BriefAnrede = contactObj.salutation;
                newtTeil.Vorname = contactObj.firstname;
                newtTeil.Nachname = contactObj.name;
                newtTeil.OrganisationName = contactObj.company;

                newtTeil.Creator = "K3Sevice";
                newtTeil.imWebAktiv = true;
                newtTeil.Participant = true;
                newtTeil.repGuid = Guid.NewGuid().ToString();
                newtTeil.Birthday = contactObj.birthdate ?? DateTime.MinValue;
                newtTeil.AuthMethod = tblTeilnehmer.authenticationType.FromDB;

                newtTeil.RelationToParent = contactObj.group.ToString();
                newtTeil.GroupIndex = 0;

                newtTeil.Save();

                // Adresse
                address adr = dataHelper.serviceAddressList.Where(c => c.contact_id == contactObj.contact_id).FirstOrDefault();
                if (adr != null) {
                    HelperClassStreamHelper.setNewAdressDataSingleValue(
                            adr.country_code,
                        adr.postal_code,
                        string.Empty,
                        "Hauptadresse",
                        adr.city,
                        adr.street,
                        adr.extended,
                        newtTeil);
                }

                // Email und Telefon
                emails email = dataHelper.serviceEmailList.Where(c => c.contact_id == contactObj.contact_id).FirstOrDefault();
                Telephone tel = dataHelper.serviceTelephoneList.Where(c => c.contact_id == contactObj.contact_id).FirstOrDefault();
                if (email != null && tel != null) {
                    HelperClassStreamHelper.setNewContactDetails(tel.phone, string.Empty, string.Empty, email.email, newtTeil, DataTableCollections.dtContactDetails, string.Empty, false);
                }
                else if (email != null) {
                    HelperClassStreamHelper.setNewContactDetails(string.Empty, string.Empty, string.Empty, email.email, newtTeil, DataTableCollections.dtContactDetails, string.Empty, false);
                }
                else if (tel != null) {
                    HelperClassStreamHelper.setNewContactDetails(tel.phone, string.Empty, string.Empty, string.Empty, newtTeil, DataTableCollections.dtContactDetails, string.Empty, false);
                }

                dataHelper.teilData.Add(newtTeil);
                // The TNID is read after Save and returned to the caller, which uses it as
                // Reference and GroupIndex of the child.
                result = newtTeil.TNID;
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                // A failed parent yields 0, which the caller stores exactly like the "no parent"
                // case.
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Returns a RestResponse containing userdata for the given contact_id, if available, or null
        /// </summary>
        /// <param name="contact_id"></param>
        private static RestSharp.IRestResponse getUserResponse(string contact_id)
        {
            try {
                if (!string.IsNullOrEmpty(contact_id)) {
                    var client = new RestClient(dataHelper.baseURL + "/contact/" + contact_id);
                    client.Timeout = -1;
                    var request = CreateAuthGetRequest();

                    return client.Execute(request);
                }
                return null;
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Sends PUT {baseURL}/contact/{id} with the participant's current fields. Ids, center,
        /// active_on and created_at are taken from the cached contact. The reply is deserialized
        /// and returned on 200 but not written back to serviceContactList. Any exception gives
        /// null.
        /// </summary>
        private static contact UpdateContactInServiceData(tblTeilnehmer teil, contact cntact)
        {
            try {
                // Contact - Daten 
                long id = cntact.contact_id;
                long centr = cntact.center;
                // alpha is the first character of the last name, or a single space when there is
                // none.
                char alf = string.IsNullOrEmpty(teil.Nachname) ? ' ' : teil.Nachname.ToCharArray()[0];
                // The checks run in order, and the first match wins. Example: a participant who is
                // both Payer and CourseLeader becomes debitor. If no flag is set and
                // RelationToParent is not "Schüler", the default pupil stays.
                contact.ContactGroup grp = contact.ContactGroup.pupil;
                if (teil.Payer) {
                    grp = contact.ContactGroup.debitor;
                }
                else if (teil.RelationToParent == "Schüler") {
                    grp = contact.ContactGroup.pupil;
                }
                else if (teil.CourseLeader) {
                    grp = contact.ContactGroup.teacher;
                }
                else if (teil.internerMitarbeiter) {
                    grp = contact.ContactGroup.staff;
                }
                // An empty last name falls back to OrganisationName, so company records still send
                // a name.
                string nachname = string.IsNullOrEmpty(teil.Nachname) ? teil.OrganisationName : teil.Nachname;
                // Empty optional fields are sent as a single space rather than an empty string.
                string vorname = string.IsNullOrEmpty(teil.Vorname) ? " " : teil.Vorname;
                string titel = string.IsNullOrEmpty(teil.Titels) ? " " : teil.Titels;
                string date = teil.Birthday.ToString("yyyy-MM-dd");
                // Only the exact texts "männlich" and "weiblich" map to M and F. Every other
                // value, including empty, is sent as N.
                contact.Gender gndr = contact.Gender.N;
                if (teil.Gender == "männlich") {
                    gndr = contact.Gender.M;
                }
                else if (teil.Gender == "weiblich") {
                    gndr = contact.Gender.F;
                }
                string firm = string.IsNullOrEmpty(teil.OrganisationName) ? " " : teil.OrganisationName;
                string salid = string.IsNullOrEmpty(teil.BriefAnrede) ? " " : teil.BriefAnrede;
                string dispnm = string.IsNullOrEmpty(teil.DisplayName) ? " " : teil.DisplayName;
                // If the cached contact has no active_on or created_at, .Value throws, and the
                // catch returns null without sending anything.
                string actdate = cntact.active_on.Value.ToString("yyyy-MM-dd");
                string credate = cntact.created_at.Value.ToString("yyyy-MM-dd");
                string moddate = DateTime.Today.ToString("yyyy-MM-dd");

                var client = new RestClient(dataHelper.baseURL + "/contact/" + cntact.contact_id.ToString());
                client.Timeout = -1;
                var request = CreateAuthPutRequest();
                request.AddHeader("Content-Type", "application/json");

                // Every value, including numeric ids and the center, is sent as a quoted JSON
                // string. Free-text fields go through JsonStringContent so that quotes stay
                // escaped.
                request.AddParameter("application/json", "{\"contact_id\":\"" +
                                                id.ToString() + "\", \"center\":\"" +
                                                centr.ToString() + "\", \"alpha\":\"" +
                                                alf.ToString() + "\", \"group\":\"" +
                                                grp.ToString() + "\", \"name\":\"" +
                                                JsonStringContent(nachname) + "\", \"firstname\":\"" +
                                                JsonStringContent(vorname) + "\", \"title\":\"" +
                                                JsonStringContent(titel) + "\", \"birthdate\":\"" +
                                                date + "\", \"gender\":\"" +
                                                gndr.ToString() + "\", \"company\":\"" +
                                                JsonStringContent(firm) + "\", \"salutation\":\"" +
                                                JsonStringContent(salid) + "\", \"display_name\":\"" +
                                                JsonStringContent(dispnm) + "\", \"active_on\":\"" +
                                                actdate + "\", \"created_at\":\"" +
                                                credate + "\", \"modified_at\":\"" +
                                                moddate + "\"}", ParameterType.RequestBody);

                IRestResponse response = client.Execute(request);

                if (response.StatusCode == HttpStatusCode.OK) {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<contact>(response.Content);
                }
                return null;
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Updates email_id entry in ICAS - if exists, create otherwise
        /// </summary>
        /// <param name="teil"></param>
        private static emails UpdateUserEmailEntry(tblTeilnehmer teil, long cid)
        {
            emails e = dataHelper.serviceEmailList.Where(c => c.contact_id == cid).FirstOrDefault();
            if (e != null) {
                long email_id = e.email_id;
                long contact_id = e.contact_id;
                // getEMail supplies the address that replaces the service value.
                string mail = teil.getEMail;
                emails.EmailType typ = emails.EmailType.PRIMARY;
                string moddate = DateTime.Today.ToString("yyyy-MM-dd");

                var client = new RestClient(dataHelper.baseURL + "/email/" + e.email_id.ToString()) { Timeout = -1 };
                var request = CreateAuthPutRequest();
                request.AddHeader("Content-Type", "application/json");

                request.AddParameter("application/json", "{\"email_id\":\"" +
                                                email_id.ToString() + "\", \"contact_id\":\"" +
                                                contact_id.ToString() + "\", \"email\":\"" +
                                                JsonStringContent(mail) + "\", \"type\":\"" +
                                                typ.ToString() + "\", \"modified_at\":\"" +
                                                moddate + "\"}", ParameterType.RequestBody);

                IRestResponse response = client.Execute(request);
                // The reply is returned on 200 but not stored in serviceEmailList. Any other
                // status gives null.
                if (response.StatusCode == HttpStatusCode.OK) {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<emails>(response.Content);
                }
                return null;
            }
            else {
                return CreateNewUserEmailEntry(teil);
            }
        }

        /// <summary>
        /// Updates phone_id entry in ICAS - if exists, create otherwise
        /// </summary>
        /// <param name="teil"></param>
        private static Telephone UpdateUserTelephoneEntry(tblTeilnehmer teil, long cid)
        {
            Telephone ph = dataHelper.serviceTelephoneList.Where(t => t.contact_id == cid).FirstOrDefault();
            if (ph != null) {
                long phone_id = ph.phone_id;
                long contact_id = ph.contact_id;
                string phone = teil.getPhone;
                Telephone.PhoneType phoneType = Telephone.PhoneType.voice;
                string moddate = DateTime.Today.ToString("yyyy-MM-dd");

                var client = new RestClient(dataHelper.baseURL + "/phone/" + ph.phone_id.ToString()) { Timeout = -1 };
                // AddHeader returns the request itself, so the header is set on the same request
                // that receives the body.
                var request = CreateAuthPutRequest().AddHeader("Content-Type", "application/json");

                request.AddParameter("application/json", "{\"phone_id\":\"" +
                                                phone_id.ToString() + "\", \"contact_id\":\"" +
                                                contact_id.ToString() + "\", \"phone\":\"" +
                                                JsonStringContent(phone) + "\", \"type\":\"" +
                                                phoneType.ToString() + "\", \"modified_at\":\"" +
                                                moddate + "\"}", ParameterType.RequestBody);

                IRestResponse response = client.Execute(request);
                if (response.StatusCode == HttpStatusCode.OK) {
                    var phoneResponse = JsonConvert.DeserializeObject<Telephone>(response.Content);
                    dataHelper.serviceTelephoneList.Add(phoneResponse);
                    return phoneResponse;
                }
                else {
                    return null;
                }
            }
            else {
                return CreateNewUserTelephoneEntry(teil);
            }
        }

        /// <summary>
        /// Updates address_id entry in ICAS for contact_id - if exists, create otherwise
        /// </summary>
        /// <param name="teil"></param>
        private static address? UpdateUserAddressEntry(tblTeilnehmer teil, long cid)
        {
            var addr = dataHelper.serviceAddressList.FirstOrDefault(c => c.contact_id == cid);
            if (addr != null) {
                long address_id = addr.address_id;
                long contact_id = addr.contact_id;
                string street = teil.getStreetName;
                string postalcode = teil.getPLZ;
                string city = teil.getCity;
                // Only the code "D" is turned into "DE"; every other country code is sent
                // unchanged.
                string cntry_code = teil.getCountryCode == "D" ? "DE" : teil.getCountryCode;
                address.AddressType adrType = address.AddressType.HOME;
                // Latitude and longitude are narrowed to float before they are formatted into the
                // body.
                float geo_lat = (float)teil.getLatitude;
                float geo_lng = (float)teil.getLongitude;
                string moddate = DateTime.Today.ToString("yyyy-MM-dd");

                var client = new RestClient(dataHelper.baseURL + "/address/" + addr.address_id.ToString()) { Timeout = -1 };
                var request = CreateAuthPutRequest();
                request.AddHeader("Content-Type", "application/json");

                request.AddParameter("application/json", "{\"address_id\":\"" +
                                                address_id.ToString() + "\", \"contact_id\":\"" +
                                                contact_id.ToString() + "\", \"street\":\"" +
                                                JsonStringContent(street) + "\", \"postal_code\":\"" +
                                                JsonStringContent(postalcode) + "\", \"city\":\"" +
                                                JsonStringContent(city) + "\", \"country_code\":\"" +
                                                JsonStringContent(cntry_code) + "\", \"type\":\"" +
                                                adrType.ToString() + "\", \"geo_lat\":\"" +
                                                geo_lat.ToString() + "\", \"geo_lng\":\"" +
                                                geo_lng.ToString() + "\", \"modified_at\":\"" +
                                                moddate + "\"}", ParameterType.RequestBody);

                IRestResponse response = client.Execute(request);
                if (response.StatusCode == HttpStatusCode.OK) {
                    var adrResponse = JsonConvert.DeserializeObject<address>(response.Content);
                    dataHelper.serviceAddressList.Add(adrResponse);
                    return adrResponse;
                }
                else {
                    return null;
                }
            }
            else {
                return CreateNewUserAddressEntry(teil);
            }
        }

        /// <summary>
        /// Creates or updates the service pupil record whose PupilId equals the contact id. Its
        /// values come from the course pool of the participant's standard course assignment. It
        /// skips the request when the cached pupil already holds the same four values. A successful
        /// reply replaces or extends the entry in servicePupilList.
        /// </summary>
        private static void UpdateCreateOrResetPupilEntry(tblTeilnehmer teil, long cid)
        {
            SchoolType? schoolType = null;
            SchoolGrade? grade = null;
            SchoolDegree? degreeDesired = null;
            // Only the first course assignment flagged IsStandardValue counts. Null entries in the
            // collection are skipped by the null-conditional check.
            var defaultKursPoolInfo = teil.AssociatedTeilnehmerToCourseTypes.FirstOrDefault(ct => ct?.IsStandardValue ?? false);
            var serializedClassSchoolSelectionDetails = defaultKursPoolInfo?.KursPoolData?.IcasClassSchoolSelectionDetails;
            // Without stored selection details nothing is sent, and an existing pupil record is
            // left as it is.
            if (string.IsNullOrWhiteSpace(serializedClassSchoolSelectionDetails)) {
                // Do nothing!
                return;
            }

            TryDeserializeCoursePoolSelection(serializedClassSchoolSelectionDetails, out schoolType, out grade, out degreeDesired);

            // Missing parts become defaults: grade 0, null school type short, empty school name
            // and null degree. The school name comes from the assignment's Note.
            int gradeNumber = grade?.Grade ?? 0;
            string? schoolTypeShort = schoolType?.Short;
            string clientSchoolName = defaultKursPoolInfo?.Note ?? string.Empty;
            var desiredDegree = degreeDesired?.NumericValue;

            // Pupil and contact share the same id, so the pupil is looked up by the contact id.
            var pupil = dataHelper.servicePupilList?.FirstOrDefault(p => p.PupilId == cid);
            bool isNewPupil = pupil is null;
            if (isNewPupil) {
                pupil = new Pupil()
                {
                    PupilId = cid,
                };
            }
            else if ((gradeNumber == pupil.Grade) && (schoolTypeShort == pupil.SchoolTypeShort) && (clientSchoolName == pupil.School) && (desiredDegree == pupil.DesiredDegree)) {
                // All four compared values match the cached pupil, so no request is sent. The
                // comparison uses the nullable degree, so null only equals a cached null.
                Console.WriteLine("Not need to update ICAS pupil {0}, service entity has the same state as client entity.", cid);
                return;
            }

            System.Diagnostics.Debug.Assert(pupil.PupilId == cid);

            pupil.Grade = gradeNumber;
            pupil.SchoolTypeShort = schoolTypeShort;
            pupil.School = clientSchoolName;
            // With no desired degree the value 0 is stored on the pupil.
            pupil.DesiredDegree = desiredDegree ?? default(byte);

            Pupil pupilFromService = null;
            RestClient client;
            RestSharp.IRestRequest hook;
            HttpStatusCode expectedResultCode;
            // A new pupil is POSTed to /pupil and must answer 201. An existing one is PUT to
            // /pupil/{cid} and must answer 200. The pupil object is serialized with Json.NET, not
            // assembled by hand.
            if (isNewPupil) {
                try { client = new RestClient($"{dataHelper.baseURL}/pupil") { Timeout = -1 }; }
                catch (Exception ex) {
                    Console.WriteLine("Error creating Restclient: {0}", ex.Message);
                    return;
                }

                hook = CreateAuthPostRequest().AddHeader("Content-Type", "application/json");
                hook.RequestFormat = DataFormat.Json;
                hook.AddBody(Newtonsoft.Json.JsonConvert.SerializeObject(pupil));
                expectedResultCode = HttpStatusCode.Created;
            }
            else {
                try { client = new RestClient($"{dataHelper.baseURL}/pupil/{cid}") { Timeout = -1 }; }
                catch (Exception ex) {
                    Console.WriteLine("Error creating Restclient: {0}", ex.Message);
                    return;
                }

                hook = CreateAuthPutRequest().AddHeader("Content-Type", "application/json");
                hook.RequestFormat = DataFormat.Json;
                hook.AddBody(Newtonsoft.Json.JsonConvert.SerializeObject(pupil));
                expectedResultCode = HttpStatusCode.OK;
            }

            IRestResponse response = client.Execute(hook);
            // Any other status, or a body that fails to deserialize, leaves pupilFromService null,
            // and the cached list stays unchanged.
            if (response.StatusCode == expectedResultCode) {
                try { pupilFromService = Newtonsoft.Json.JsonConvert.DeserializeObject<Pupil>(response.Content); }
                catch (Exception ex) {
                    Console.WriteLine("Error deserializing response entity after {0}: {1}", (expectedResultCode == HttpStatusCode.Created) ? Method.POST : Method.PUT, ex.Message);
                }
            }
            if (pupilFromService != null) {
                // Replaces the cached pupil with the service's version, or appends it when no
                // entry with that id exists yet.
                int indx = dataHelper.servicePupilList.FindIndex(p => p.PupilId == cid);
                if (indx > -1) {
                    dataHelper.servicePupilList[indx] = pupilFromService;
                }
                else {
                    // just append at the end;
                    dataHelper.servicePupilList.Add(pupilFromService);
                }
            }


        }

        /// <summary>
        /// POSTs a pupil for the contact with fixed values. Only pupil_id is taken from the
        /// contact, and every other field is the same for every call. On 201 the pupil is appended
        /// to servicePupilList and returned; any other status or an exception gives null.
        /// </summary>
        private static Pupil? CreateNewPupilInService(contact cntact)
        {
            try {
                // Pupil - Daten 
                long id = cntact.contact_id;
                // These values do not depend on the contact. UpdateCreateOrResetPupilEntry later
                // overwrites grade, school type, school and desired degree from the course pool
                // data.
                string typ = "GYM";
                short grd = 1;
                string schol = " ";
                short cntact_id = 1;
                string perma = " ";
                short des = 0;
                short risk = 0;
                short no = 0;
                short moved = 0;
                string ref1 = " ";
                string arch = " ";
                string crdate = DateTime.Today.ToString("yyyy-MM-dd");
                string moddate = DateTime.Today.ToString("yyyy-MM-dd");

                var client = new RestClient(dataHelper.baseURL + "/pupil");
                client.Timeout = -1;
                var request = CreateAuthPostRequest();
                request.AddHeader("Content-Type", "application/json");

                request.AddParameter("application/json", "{\"pupil_id\":\"" +
                                                id.ToString() + "\", \"schooltype_short\":\"" +
                                                typ + "\", \"grade\":\"" +
                                                grd.ToString() + "\", \"school\":\"" +
                                                schol + "\", \"contact_school\":\"" +
                                                cntact_id.ToString() + "\", \"permanent_advice\":\"" +
                                                perma + "\", \"desired_degree\":\"" +
                                                des.ToString() + "\", \"promotion_at_risk\":\"" +
                                                risk.ToString() + "\", \"no_marks\":\"" +
                                                no.ToString() + "\", \"moved_up\":\"" +
                                                moved.ToString() + "\", \"external_reference\":\"" +
                                                ref1 + "\", \"archive_reference\":\"" +
                                                arch + "\", \"created_at\":\"" +
                                                crdate + "\", \"modified_at\":\"" +
                                                moddate + "\"}",
                                                ParameterType.RequestBody);


                IRestResponse response = client.Execute(request);

                // Only 201 counts as success here. A 200 reply is treated as failure.
                if (response.StatusCode == HttpStatusCode.Created) {
                    var pupilResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<Pupil>(response.Content);
                    dataHelper.servicePupilList.Add(pupilResponse);
                    return pupilResponse;
                }
                return null;
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns a new object of type contact created in the database service, or null if failed.
        /// </summary>
        /// <param name="teil"></param>
        private static contact CreateNewContactInService(tblTeilnehmer teil)
        {
            try {
                // Contact - Daten 
                long id = Convert.ToInt64(teil.ZusatzID);
                // contact_id comes from ZusatzID through Convert.ToInt64, which gives 0 for null
                // and throws for empty or non-numeric text; the catch then returns null. center is
                // always sent as 5900.
                long centr = 5900;
                char alf = string.IsNullOrEmpty(teil.Nachname) ? ' ' : teil.Nachname.ToCharArray()[0];
                // Same group precedence as UpdateContactInServiceData: Payer, then
                // RelationToParent "Schüler", then CourseLeader, then internerMitarbeiter, with
                // pupil as the default.
                contact.ContactGroup grp = contact.ContactGroup.pupil;
                if (teil.Payer) {
                    grp = contact.ContactGroup.debitor;
                }
                else if (teil.RelationToParent == "Schüler") {
                    grp = contact.ContactGroup.pupil;
                }
                else if (teil.CourseLeader) {
                    grp = contact.ContactGroup.teacher;
                }
                else if (teil.internerMitarbeiter) {
                    grp = contact.ContactGroup.staff;
                }
                string nachname = string.IsNullOrEmpty(teil.Nachname) ? teil.OrganisationName : teil.Nachname;
                string vorname = string.IsNullOrEmpty(teil.Vorname) ? " " : teil.Vorname;
                string titel = string.IsNullOrEmpty(teil.Titels) ? " " : teil.Titels;
                string date = teil.Birthday.ToString("yyyy-MM-dd");
                contact.Gender gndr = contact.Gender.N;
                if (teil.Gender == "männlich") {
                    gndr = contact.Gender.M;
                }
                else if (teil.Gender == "weiblich") {
                    gndr = contact.Gender.F;
                }
                string firm = string.IsNullOrEmpty(teil.OrganisationName) ? " " : teil.OrganisationName;
                string salu = string.IsNullOrEmpty(teil.BriefAnrede) ? " " : teil.BriefAnrede;
                string dispnm = string.IsNullOrEmpty(teil.DisplayName) ? " " : teil.DisplayName;
                string dispsub = " ";
                short draft = 0;
                System.Globalization.CultureInfo ien = System.Globalization.CultureInfo.InvariantCulture;
                // active_on, created_at and modified_at are all set to today's date.
                string actdate = DateTime.Today.ToString("yyyy-MM-dd");
                DateTime? deactdate = null;
                string credate = DateTime.Today.ToString("yyyy-MM-dd");
                string moddate = DateTime.Today.ToString("yyyy-MM-dd");

                var client = new RestClient(dataHelper.baseURL + "/contact");
                client.Timeout = -1;
                var request = CreateAuthPostRequest();
                request.AddHeader("Content-Type", "application/json");

                request.AddParameter("application/json", "{\"contact_id\":\"" +
                                                id.ToString() + "\", \"center\":\"" +
                                                centr.ToString() + "\", \"alpha\":\"" +
                                                alf.ToString() + "\", \"group\":\"" +
                                                grp.ToString() + "\", \"name\":\"" +
                                                JsonStringContent(nachname) + "\", \"firstname\":\"" +
                                                JsonStringContent(vorname) + "\", \"title\":\"" +
                                                JsonStringContent(titel) + "\", \"birthdate\":\"" +
                                                date + "\", \"gender\":\"" +
                                                gndr.ToString() + "\", \"company\":\"" +
                                                JsonStringContent(firm) + "\", \"salutation\":\"" +
                                                JsonStringContent(salu) + "\", \"display_name\":\"" +
                                                JsonStringContent(dispnm) + "\", \"display_subhead\":\"" +
                                                dispsub + "\", \"draft\":\"" +
                                                draft.ToString() + "\", \"active_on\":\"" +
                                                actdate + "\", \"created_at\":\"" +
                                                credate + "\", \"modified_at\":\"" +
                                                moddate + "\"}",
                                                ParameterType.RequestBody);


                IRestResponse response = client.Execute(request);

                if (response.StatusCode == HttpStatusCode.Created) {
                    var contactResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<contact>(response.Content);
                    // Appending here lets later lookups in the same run, for example in
                    // CreateNewContractInService, find the new contact without a reload.
                    dataHelper.serviceContactList.Add(contactResponse);
                    return contactResponse;
                }
                return null;
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the contract created or updated in the database service, or null if failed.
        /// </summary>
        /// <param name="teil"></param>
        public static IcasContract? CreateNewContractInService(tblTarifeTeilnehmer teil)
        {
            try {
                // Contract Data
                long contract_id = 0;
                // The booking's ExternalContractID is compared with the cached contract ids. A
                // value that is not numeric throws inside the lambda and ends in the catch.
                // Without a match contract_id stays 0, which selects the create path.
                if (!string.IsNullOrEmpty(teil.ExternalContractID)) {
                    var contract = dataHelper.serviceContractList.FirstOrDefault(c => c.ContractId == Convert.ToInt64(teil.ExternalContractID));
                    if (contract != null) {
                        contract_id = contract.ContractId;
                    }
                }
                long pupil_id = 0;
                long debitor_id = 0;
                // With no ZusatzID on the booked participant, pupil_id and debitor_id stay 0 and
                // are sent as 0.
                if (!string.IsNullOrEmpty(teil.RefToTeilnehmer.ZusatzID)) {
                    contact contact = dataHelper.serviceContactList.FirstOrDefault(t => t.contact_id.ToString() == teil.RefToTeilnehmer.ZusatzID);
                    Pupil pupil = dataHelper.servicePupilList.FirstOrDefault(p => p.PupilId.ToString() == teil.RefToTeilnehmer.ZusatzID);

                    if (contact != null && pupil != null) {
                        pupil_id = pupil.PupilId;
                        // The debitor is the contact itself when its group is debitor. Otherwise
                        // it is the ZusatzID of the local participant whose key is the booked
                        // participant's Reference, that is its parent.
                        debitor_id = contact.group == contact.ContactGroup.debitor ? contact.contact_id : Convert.ToInt64(((tblTeilnehmer)((PersistentBase)teil).Session.GetObjectByKey(typeof(tblTeilnehmer), teil.RefToTeilnehmer.Reference)).ZusatzID);
                    }
                    else if (contact != null && pupil == null) {
                        // The contact exists but no pupil record does, so a pupil with fixed
                        // default values is created for it.
                        pupil = CreateNewPupilInService(contact);
                        pupil_id = pupil.PupilId;
                        debitor_id = contact.group == contact.ContactGroup.debitor ? contact.contact_id : Convert.ToInt64(((tblTeilnehmer)((PersistentBase)teil).Session.GetObjectByKey(typeof(tblTeilnehmer), teil.RefToTeilnehmer.Reference)).ZusatzID);
                    }
                    else {
                        // No contact exists for this participant, so the contact and then the
                        // pupil are created. pupil_id is the new contact id, since pupil and
                        // contact share ids.
                        contact = CreateNewContactInService(teil.RefToTeilnehmer);
                        CreateNewPupilInService(contact);
                        pupil_id = contact.contact_id;
                        debitor_id = contact.group == contact.ContactGroup.debitor ? contact.contact_id : Convert.ToInt64(((tblTeilnehmer)((PersistentBase)teil).Session.GetObjectByKey(typeof(tblTeilnehmer), teil.RefToTeilnehmer.Reference)).ZusatzID);
                    }
                }

                // Bank Account object to include in payload
                long bank_account_id = 0;
                // The bank account is looked up by pupil_id, not by debitor_id.
                var pupil_bank = dataHelper.serviceBankAccountList.FirstOrDefault(p => p.contact_id == pupil_id);
                if (pupil_bank == null) {
                    // create from KontoDetail
                    var query = new XPQuery<tblKonto>(((PersistentBase)teil).Session);
                    // The first local account of the booked participant is sent to the service.
                    // Without a local account, bank_account_id stays 0.
                    tblKonto bk = query.Where(k => k.RefTotblTeilnehmerKTO.TNID == teil.RefToTeilnehmer.TNID).FirstOrDefault();
                    if (bk != null) {
                        pupil_bank = CreateNewBankAccountEntry(bk, pupil_id);
                        bank_account_id = pupil_bank.bank_account_id;
                    }
                }
                else {
                    bank_account_id = pupil_bank.bank_account_id;
                }

                // New contract will be created here
                if (contract_id == 0) {
                    // no contract for this tarif/teilnehmer found, create new
                    // default parameter values needed
                    long centerID = 5900;
                    // The new contract always uses center 5900, direct debit and due day 1.
                    // Signing, start and school start dates come from the booking.
                    IcasContract.IcasDefaultPayType defPayType = IcasContract.IcasDefaultPayType.directDebit;
                    short defDueDay = 1;
                    string signedOn = teil.dateCreate.ToString("yyyy-MM-dd");
                    string onStart = teil.FromDate.ToString("yyyy-MM-dd");
                    string onSchoolStart = teil.FromDate.ToString("yyyy-MM-dd");
                    // The tariff's daysUntilExpires is sent as the initial contract duration.
                    short initContractDur = teil.RefIDToTarif.daysUntilExpires;
                    string initContrProdShortCode = teil.RefIDToTarif.InternalShortCode;
                    string termNotBefore = " ";
                    try {
                        // The earliest termination date is FromDate plus the tariff's minimum term
                        // in days; for example 90 days after the start. If AddDays overflows,
                        // DateTime.MinValue is sent in yyyy-MM-dd form.
                        termNotBefore = teil.FromDate.AddDays(teil.RefIDToTarif.MindestLaufzeitInTagen).ToString("yyyy-MM-dd");
                    }
                    catch {
                        termNotBefore = DateTime.MinValue.ToString("yyyy-MM-dd");
                    }

                    string termEffOn = " ";
                    try {
                        // A missing cancellation date, or one that Convert.ToDateTime cannot read,
                        // is sent as DateTime.MinValue.
                        termEffOn = teil.DateToCancelTheContract != null ? Convert.ToDateTime(teil.DateToCancelTheContract).ToString("yyyy-MM-dd") : DateTime.MinValue.ToString("yyyy-MM-dd");
                    }
                    catch {
                        termEffOn = DateTime.MinValue.ToString("yyyy-MM-dd");
                    }

                    // 'dateRecived' und 'quitedDate' passen nicht zusammen
                    string termRecOn = "";
                    try {
                        termRecOn = teil.dateQuitedOutOfConract != null ? Convert.ToDateTime(teil.dateQuitedOutOfConract).ToString("yyyy-MM-dd") : DateTime.MinValue.ToString("yyyy-MM-dd");
                    }
                    catch {
                        termRecOn = DateTime.MinValue.ToString("yyyy-MM-dd");
                    }

                    // An empty quit reason is sent as a single space.
                    string termCause = string.IsNullOrEmpty(teil.ContractQuitReason) ? " " : teil.ContractQuitReason;
                    short realContrDur = 0;
                    string remark = " ";
                    IcasContract.IcasDefaultcategory category = IcasContract.IcasDefaultcategory.term;
                    short status = 0;
                    IcasContract.IcasDefaultflags flags = IcasContract.IcasDefaultflags.draft;
                    short draft = 0;
                    short docPresent = 0;
                    short takeover = 0;
                    short ignoreNew = 0;
                    short cancelled = 0;
                    short final_invoice = 0;

                    string crAt = DateTime.Today.ToString("yyyy-MM-dd");

                    // modified_at is the earliest audit entry for this booking, because the dates
                    // are sorted ascending and the first one is taken. The record id is matched as
                    // text.
                    DateTime changedDate = new XPQuery<Audit>(((PersistentBase)teil).Session)
                                                    .Where(c => c.AuditedTableName == "tblTarifeTeilnehmer" && c.AuditedRecordID == teil.AutoIDNMTeilnehmerTarife.ToString())
                                                    .OrderBy(c => c.Date).Select(c => c.Date).FirstOrDefault();
                    // With no audit entry, the default DateTime formats as DateTime.MinValue.
                    string modAt = changedDate.ToString("yyyy-MM-dd");

                    var client1 = new RestClient(dataHelper.baseURL + "/contract");
                    client1.Timeout = -1;
                    var request1 = CreateAuthPostRequest();
                    request1.AddHeader("Content-Type", "application/json");

                    request1.AddParameter("application/json", "{\"contract_id\":\"" +
                                                    contract_id.ToString() + "\", \"center_id\":\"" +
                                                    centerID.ToString() + "\", \"pupil_id\":\"" +
                                                    pupil_id.ToString() + "\", \"debitor_id\":\"" +
                                                    debitor_id.ToString() + "\", \"bank_account_id\":\"" +
                                                    bank_account_id.ToString() + "\", \"default_pay_type\":\"" +
                                                    defPayType.ToString() + "\", \"default_due_day\":\"" +
                                                    defDueDay.ToString() + "\", \"signed_on\":\"" +
                                                    signedOn + "\", \"starts_on\":\"" +
                                                    onStart + "\", \"school_starts_on\":\"" +
                                                    onSchoolStart + "\", \"initial_contract_duration\":\"" +
                                                    initContractDur.ToString() + "\", \"initial_product_short_code\":\"" +
                                                    JsonStringContent(initContrProdShortCode) + "\", \"termination_not_before\":\"" +
                                                    termNotBefore + "\", \"termination_effective_on\":\"" +
                                                    termEffOn + "\", \"termination_received_on\":\"" +
                                                    termRecOn + "\", \"termination_cause\":\"" +
                                                    JsonStringContent(termCause) + "\", \"real_contract_duration\":\"" +
                                                    realContrDur.ToString() + "\", \"remark\":\"" +
                                                    remark + "\", \"category\":\"" +
                                                    category.ToString() + "\", \"status\":\"" +
                                                    status.ToString() + "\", \"flags\":\"" +
                                                    flags.ToString() + "\", \"draft\":\"" +
                                                    draft.ToString() + "\", \"document_present\":\"" +
                                                    docPresent.ToString() + "\", \"takeover\":\"" +
                                                    takeover.ToString() + "\", \"ignore_new\":\"" +
                                                    ignoreNew.ToString() + "\", \"cancelled\":\"" +
                                                    cancelled.ToString() + "\", \"final_invoice\":\"" +
                                                    final_invoice.ToString() + "\", \"created_at\":\"" +
                                                    crAt + "\", \"modified_at\":\"" +
                                                    modAt + "\"}",
                                                    ParameterType.RequestBody);

                    IRestResponse response1 = client1.Execute(request1);

                    // Only 201 counts as created. Otherwise null is returned, and the booking
                    // keeps an empty ExternalContractID.
                    if (response1.StatusCode == HttpStatusCode.Created) {
                        var contractResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<IcasContract>(response1.Content);
                        dataHelper.serviceContractList.Add(contractResponse);
                        // Storing the new id and saving the booking makes the next call for this
                        // booking take the update path.
                        teil.ExternalContractID = contractResponse.ContractId.ToString();
                        teil.Save();

                        // Create or update mandatory contract_item
                        var contractItem = dataHelper.serviceContractItemsList.FirstOrDefault(t => t.contract_id == contractResponse.ContractId);
                        // Every created contract gets a contract item: an existing cached item for
                        // the contract id is updated, otherwise a new one is posted.
                        if (contractItem == null) {
                            CreateNewContractItemInService(teil, contractResponse.ContractId);
                        }
                        else {
                            UpdateContractItemInService(teil, contractItem);
                        }

                        return contractResponse;
                    }
                    else
                        return null;
                }
                else {
                    // Update existing contract
                    IcasContract update = dataHelper.serviceContractList.FirstOrDefault(c => c.ContractId == contract_id);
                    // The cached contract found by contract_id is passed to the update.
                    return UpdateContractInServiceData(teil, update);
                }
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// PUTs the contract with the ids and created_at of the cached contract and all other
        /// values recomputed from the booking, as in the create path. On 200 it also creates or
        /// updates the contract item. The updated contract is returned but not written to
        /// serviceContractList.
        /// </summary>
        private static IcasContract UpdateContractInServiceData(tblTarifeTeilnehmer teil, IcasContract cntract)
        {
            try {

                // The contract, center, pupil, debitor and bank account ids are kept from the
                // service. Changes on the booked participant do not move the contract to another
                // pupil.
                long contract_id = cntract.ContractId;
                long centerID = cntract.CenterId;
                long pupil_id = cntract.PupilId;
                long debitor_id = cntract.DebitorId;
                long bank_account_id = cntract.BankAccountId;


                IcasContract.IcasDefaultPayType defPayType = IcasContract.IcasDefaultPayType.directDebit;
                short defDueDay = 1;
                string signedOn = teil.dateCreate.ToString("yyyy-MM-dd");
                string onStart = teil.FromDate.ToString("yyyy-MM-dd");
                string onSchoolStart = teil.FromDate.ToString("yyyy-MM-dd");
                short initContractDur = teil.RefIDToTarif.daysUntilExpires;
                string initContrProdShortCode = teil.RefIDToTarif.InternalShortCode;
                string termNotBefore = " ";
                try {
                    termNotBefore = teil.FromDate.AddDays(teil.RefIDToTarif.MindestLaufzeitInTagen).ToString("yyyy-MM-dd");
                }
                catch {
                    termNotBefore = DateTime.MinValue.ToString("yyyy-MM-dd");
                }

                string termEffOn = " ";
                try {
                    termEffOn = teil.DateToCancelTheContract != null ? Convert.ToDateTime(teil.DateToCancelTheContract).ToString("yyyy-MM-dd") : DateTime.MinValue.ToString("yyyy-MM-dd");
                }
                catch {
                    termEffOn = DateTime.MinValue.ToString("yyyy-MM-dd");
                }

                string termRecOn = "";
                try {
                    termRecOn = teil.dateQuitedOutOfConract != null ? Convert.ToDateTime(teil.dateQuitedOutOfConract).ToString("yyyy-MM-dd") : DateTime.MinValue.ToString("yyyy-MM-dd");
                }
                catch {
                    termRecOn = DateTime.MinValue.ToString("yyyy-MM-dd");
                }

                string termCause = string.IsNullOrEmpty(teil.ContractQuitReason) ? " " : teil.ContractQuitReason;
                short realContrDur = 0;
                string remark = " ";
                IcasContract.IcasDefaultcategory category = IcasContract.IcasDefaultcategory.term;
                short status = 0;
                IcasContract.IcasDefaultflags flags = IcasContract.IcasDefaultflags.draft;
                short draft = 0;
                short docPresent = 0;
                short takeover = 0;
                short ignoreNew = 0;
                short cancelled = 0;
                short final_invoice = 0;
                // created_at keeps the service's creation date. modified_at again comes from the
                // earliest audit entry.
                string crAt = cntract.CreatedAt.ToString("yyyy-MM-dd");
                DateTime changedDate = new XPQuery<Audit>(((PersistentBase)teil).Session)
                                                .Where(c => c.AuditedTableName == "tblTarifeTeilnehmer" && c.AuditedRecordID == teil.AutoIDNMTeilnehmerTarife.ToString())
                                                .OrderBy(c => c.Date).Select(c => c.Date).FirstOrDefault();
                string modAt = changedDate.ToString("yyyy-MM-dd");

                var client1 = new RestClient(dataHelper.baseURL + "/contract/" + cntract.ContractId.ToString());
                client1.Timeout = -1;
                var request1 = CreateAuthPutRequest();
                request1.AddHeader("Content-Type", "application/json");

                request1.AddParameter("application/json", "{\"contract_id\":\"" +
                                                contract_id.ToString() + "\", \"center_id\":\"" +
                                                centerID.ToString() + "\", \"pupil_id\":\"" +
                                                pupil_id.ToString() + "\", \"debitor_id\":\"" +
                                                debitor_id.ToString() + "\", \"bank_account_id\":\"" +
                                                bank_account_id.ToString() + "\", \"default_pay_type\":\"" +
                                                defPayType.ToString() + "\", \"default_due_day\":\"" +
                                                defDueDay.ToString() + "\", \"signed_on\":\"" +
                                                signedOn + "\", \"school_starts_on\":\"" +
                                                onSchoolStart + "\", \"initial_contract_duration\":\"" +
                                                initContractDur.ToString() + "\", \"initial_product_short_code\":\"" +
                                                JsonStringContent(initContrProdShortCode) + "\", \"termination_not_before\":\"" +
                                                termNotBefore + "\", \"termination_effective_on\":\"" +
                                                termEffOn + "\", \"termination_received_on\":\"" +
                                                termRecOn + "\", \"termination_cause\":\"" +
                                                JsonStringContent(termCause) + "\", \"real_contract_duration\":\"" +
                                                realContrDur.ToString() + "\", \"remark\":\"" +
                                                remark + "\", \"category\":\"" +
                                                category.ToString() + "\", \"status\":\"" +
                                                status.ToString() + "\", \"flags\":\"" +
                                                flags.ToString() + "\", \"draft\":\"" +
                                                draft.ToString() + "\", \"document_present\":\"" +
                                                docPresent.ToString() + "\", \"takeover\":\"" +
                                                takeover.ToString() + "\", \"ignore_new\":\"" +
                                                ignoreNew.ToString() + "\", \"cancelled\":\"" +
                                                cancelled.ToString() + "\", \"final_invoice\":\"" +
                                                final_invoice.ToString() + "\", \"created_at\":\"" +
                                                crAt + "\", \"modified_at\":\"" +
                                                modAt + "\"}",
                                                ParameterType.RequestBody);

                IRestResponse response1 = client1.Execute(request1);

                if (response1.StatusCode == HttpStatusCode.OK) {
                    // NullValueHandling.Ignore leaves members at their defaults when the reply
                    // sends null for them.
                    var updatedContract = Newtonsoft.Json.JsonConvert.DeserializeObject<IcasContract>(response1.Content,
                                new JsonSerializerSettings {
                                    NullValueHandling = NullValueHandling.Ignore
                                });
                    // The contract item is synced only after a successful PUT, so a failed update
                    // leaves the item untouched.
                    var contractItem = dataHelper.serviceContractItemsList.FirstOrDefault(t => t.contract_id == cntract.ContractId);
                    if (contractItem == null) {
                        CreateNewContractItemInService(teil, cntract.ContractId);
                    }
                    else {
                        UpdateContractItemInService(teil, contractItem);
                    }

                    return updatedContract;
                }
                return null;
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// POSTs the contract item for a booking, using the tariff's short code, price, discount
        /// and description. On 201 the item is appended to serviceContractItemsList and returned.
        /// </summary>
        private static contract_item CreateNewContractItemInService(tblTarifeTeilnehmer teil, long cntrctID)
        {
            try {
                // Contractitem values
                long item_id = 0;
                long contrct_id = cntrctID;
                string short_code = teil.RefIDToTarif.InternalShortCode;
                // item is always "TM", the service rhythm per_week, the price type once and VAT
                // zero. Service times and duration are sent as 0.
                string item = "TM";
                string on_start = teil.FromDate.ToString("yyyy-MM-dd");
                string on_end = teil.ToDate.ToString("yyyy-MM-dd");
                long srvtimes = 0;
                short srvdur = 0;
                contract_item.serviceRythm srvrythm = contract_item.serviceRythm.per_week;
                // The tariff flag PaymentForSingleEvents is sent as 1 or 0.
                short single = teil.RefIDToTarif.PaymentForSingleEvents ? (short)1 : (short)0;
                decimal pr = teil.RefIDToTarif.BasePrice;
                contract_item.priceType prType = contract_item.priceType.once;
                decimal perc = teil.RefIDToTarif.RabattInProzent;
                contract_item.vatTypes vat = contract_item.vatTypes.zero;
                string descr = teil.RefIDToTarif.Description;
                // The due date is DateTime.MaxValue, formatted as yyyy-MM-dd like the other
                // dates.
                DateTime dueDate = DateTime.MaxValue;
                string crAt = DateTime.Today.ToString("yyyy-MM-dd");
                string modAt = DateTime.Today.ToString("yyyy-MM-dd");

                var client = new RestClient(dataHelper.baseURL + "/contract_item");
                client.Timeout = -1;
                var request = CreateAuthPostRequest();
                request.AddHeader("Content-Type", "application/json");

                request.AddParameter("application/json", "{\"contract_item_id\":\"" +
                                                item_id.ToString() + "\", \"contract_id\":\"" +
                                                contrct_id.ToString() + "\", \"product_short_code\":\"" +
                                                JsonStringContent(short_code) + "\", \"item\":\"" +
                                                item + "\", \"starts_on\":\"" +
                                                on_start + "\", \"ends_on\":\"" +
                                                on_end + "\", \"service_times\":\"" +
                                                srvtimes.ToString() + "\", \"service_duration\":\"" +
                                                srvdur.ToString() + "\", \"service_rythm\":\"" +
                                                srvrythm.ToString() + "\", \"single\":\"" +
                                                single.ToString() + "\", \"price\":\"" +
                                                pr.ToString() + "\", \"price_type\":\"" +
                                                prType.ToString() + "\", \"percent\":\"" +
                                                perc.ToString() + "\", \"vat\":\"" +
                                                vat.ToString() + "\", \"description\":\"" +
                                                JsonStringContent(descr) + "\", \"due_on\":\"" +
                                                dueDate.ToString("yyyy-MM-dd") + "\", \"created_at\":\"" +
                                                crAt + "\", \"modified_at\":\"" +
                                                modAt + "\"}",
                                                ParameterType.RequestBody);


                IRestResponse response = client.Execute(request);

                // Only 201 counts as created; any other status or an exception gives null.
                if (response.StatusCode == HttpStatusCode.Created) {
                    var cntractItemResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<contract_item>(response.Content);
                    dataHelper.serviceContractItemsList.Add(cntractItemResponse);
                    return cntractItemResponse;
                }
                return null;
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// PUTs the item with the ids and created_at from the cached item and the tariff's current
        /// values. The reply is returned on 200 but not stored in serviceContractItemsList.
        /// </summary>
        private static contract_item UpdateContractItemInService(tblTarifeTeilnehmer teil, contract_item cntrctItem)
        {
            try {
                long item_id = cntrctItem.contract_item_id;
                long contrct_id = cntrctItem.contract_id;
                string short_code = teil.RefIDToTarif.InternalShortCode;
                // In this path item is sent as an empty string and service_rythm as once, where
                // the create path sends "TM" and per_week.
                string item = "";
                // starts_on and ends_on are sent as yyyy-MM-dd, as in the create path.
                DateTime on_start = teil.FromDate;
                DateTime? on_end = teil.ToDate;
                long srvtimes = 0;
                short srvdur = 0;
                contract_item.serviceRythm srvrythm = contract_item.serviceRythm.once;
                short single = teil.RefIDToTarif.PaymentForSingleEvents ? (short)1 : (short)0;
                decimal pr = teil.RefIDToTarif.BasePrice;
                contract_item.priceType prType = contract_item.priceType.once;
                decimal perc = teil.RefIDToTarif.RabattInProzent;
                contract_item.vatTypes vat = contract_item.vatTypes.zero;
                string descr = teil.RefIDToTarif.Description;
                DateTime dueDate = DateTime.MaxValue;
                string crAt = cntrctItem.created_at.ToString("yyyy-MM-dd");
                string modAt = DateTime.Today.ToString("yyyy-MM-dd");

                var client = new RestClient(dataHelper.baseURL + "/contract_item/" + cntrctItem.contract_item_id.ToString());
                client.Timeout = -1;
                var request = CreateAuthPutRequest();
                request.AddHeader("Content-Type", "application/json");

                request.AddParameter("application/json", "{\"contract_item_id\":\"" +
                                                item_id.ToString() + "\", \"contract_id\":\"" +
                                                contrct_id.ToString() + "\", \"product_short_code\":\"" +
                                                JsonStringContent(short_code) + "\", \"item\":\"" +
                                                item + "\", \"starts_on\":\"" +
                                                on_start.ToString("yyyy-MM-dd") + "\", \"ends_on\":\"" +
                                                on_end?.ToString("yyyy-MM-dd") + "\", \"service_times\":\"" +
                                                srvtimes.ToString() + "\", \"service_duration\":\"" +
                                                srvdur.ToString() + "\", \"service_rythm\":\"" +
                                                srvrythm.ToString() + "\", \"single\":\"" +
                                                single.ToString() + "\", \"price\":\"" +
                                                pr.ToString() + "\", \"price_type\":\"" +
                                                prType.ToString() + "\", \"percent\":\"" +
                                                perc.ToString() + "\", \"vat\":\"" +
                                                vat.ToString() + "\", \"description\":\"" +
                                                JsonStringContent(descr) + "\", \"due_on\":\"" +
                                                dueDate.ToString("yyyy-MM-dd") + "\", \"created_at\":\"" +
                                                crAt + "\", \"modified_at\":\"" +
                                                modAt + "\"}",
                                                ParameterType.RequestBody);

                IRestResponse response = client.Execute(request);

                if (response.StatusCode == HttpStatusCode.OK) {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<contract_item>(response.Content);
                }
                return null;
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// POSTs a primary bank account for contactID from a local tblKonto row. There is no
        /// try/catch here, so exceptions reach the caller. On 201 the account is appended to
        /// serviceBankAccountList; any other status gives null.
        /// </summary>
        private static bank_account CreateNewBankAccountEntry(tblKonto bank, long contactID)
        {
            long bnk_id = 0;
            long cont_id = contactID;
            // Holder, account number, sort code, IBAN, BIC and bank name are copied from the local
            // row and escaped with JsonStringContent.
            string inh = bank.KontoInhaber;
            string account = bank.Konto;
            string blz = bank.Blz;
            string iban = bank.IBANCode;
            string bic = bank.BICCode;
            string nam = bank.Bank;
            bank_account.flag flg = bank_account.flag.primary;
            string cratdate = DateTime.Today.ToString("yyyy-MM-dd");
            string dfnmoddate = DateTime.Today.ToString("yyyy-MM-dd");

            var client = new RestClient(dataHelper.baseURL + "/bank_account") { Timeout = -1 };
            var request = CreateAuthPostRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json",
                "{\"bank_account_id\":\"" + bnk_id.ToString() +
                "\", \"contact_id\":\"" + cont_id.ToString() +
                "\", \"account_holder\":\"" + JsonStringContent(inh) +
                "\", \"account_number\":\"" + JsonStringContent(account) +
                "\", \"bank_sort_code\":\"" + JsonStringContent(blz) +
                "\", \"iban\":\"" + JsonStringContent(iban) +
                "\", \"bic\":\"" + JsonStringContent(bic) +
                "\", \"financial_institution\":\"" + JsonStringContent(nam) +
                "\", \"flags\":\"" + flg.ToString() +
                "\", \"created_at\":\"" + cratdate +
                "\", \"modified_at\":\"" + dfnmoddate + "\"}",
                ParameterType.RequestBody);

            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.Created) {
                var bankResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<bank_account>(response.Content);
                dataHelper.serviceBankAccountList.Add(bankResponse);
                return bankResponse;
            }
            else
                return null;
        }

        /// <summary>
        /// PUTs the local account data onto an existing service account and keeps that account's
        /// id, contact id and created_at. The flag is always primary. The reply is returned on 200
        /// but not cached.
        /// </summary>
        private static bank_account UpdateBankAccountEntry(tblKonto bank, bank_account account)
        {
            long bnk_id = account.bank_account_id;
            long cont_id = account.contact_id;
            string inh = bank.KontoInhaber;
            string acc = bank.Konto;
            string blz = bank.Blz;
            string iban = bank.IBANCode;
            string bic = bank.BICCode;
            string nam = bank.Bank;
            bank_account.flag flg = bank_account.flag.primary;
            string cratdate = account.created_at.ToString("yyyy-MM-dd");
            string dfnmoddate = DateTime.Today.ToString("yyyy-MM-dd");

            var client = new RestClient(dataHelper.baseURL + "/bank_account/" + account.bank_account_id.ToString()) { Timeout = -1 };
            var request = CreateAuthPutRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json",
                "{\"bank_account_id\":\"" + bnk_id.ToString() +
                "\", \"contact_id\":\"" + cont_id.ToString() +
                "\", \"account_holder\":\"" + JsonStringContent(inh) +
                "\", \"account_number\":\"" + JsonStringContent(acc) +
                "\", \"bank_sort_code\":\"" + JsonStringContent(blz) +
                "\", \"iban\":\"" + JsonStringContent(iban) +
                "\", \"bic\":\"" + JsonStringContent(bic) +
                "\", \"financial_institution\":\"" + JsonStringContent(nam) +
                "\", \"flags\":\"" + flg.ToString() +
                "\", \"created_at\":\"" + cratdate +
                "\", \"modified_at\":\"" + dfnmoddate + "\"}",
                ParameterType.RequestBody);

            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK) {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<bank_account>(response.Content);
            }
            else
                return null;
        }

        /// <summary>
        /// POSTs a service user for the participant, with user_id taken from ZusatzID, so ZusatzID
        /// must already hold the numeric contact id. A non-numeric ZusatzID throws, and there is no
        /// catch here. On 201 the user is appended to serviceUsersList.
        /// </summary>
        private static users CreateNewUserEntry(tblTeilnehmer teil)
        {
            long user_id = Convert.ToInt64(teil.ZusatzID);
            // Every new user gets role 3 and login counters of 0. Email and password come from the
            // participant and are escaped.
            short role = 3;
            string mail = teil.getEMail;
            string pwd = teil.Pwd;
            int cntSucLog = 0;
            short cntFailLog = 0;
            string crdate = DateTime.Today.ToString("yyyy-MM-dd");
            string moddate = DateTime.Today.ToString("yyyy-MM-dd");

            var client = new RestClient(dataHelper.baseURL + "/user") { Timeout = -1 };
            var request = CreateAuthPostRequest();
            request.AddHeader("Content-Type", "application/json");

            request.AddParameter("application/json",
                "{\"user_id\":\"" + user_id.ToString() +
                "\", \"role_id\":\"" + role.ToString() +
                "\", \"email\":\"" + JsonStringContent(mail) +
                "\", \"password\":\"" + JsonStringContent(pwd) +
                "\", \"count_successful_login\":\"" + cntSucLog.ToString() +
                "\", \"count_failed_login\":\"" + cntFailLog.ToString() +
                "\", \"created_at\":\"" + crdate +
                "\", \"modified_at\":\"" + moddate + "\"}",
                ParameterType.RequestBody);


            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.Created) {
                var usrResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<users>(response.Content);
                dataHelper.serviceUsersList.Add(usrResponse);
                return usrResponse;
            }
            else
                return null;
        }

        /// <summary>
        /// POSTs a PRIMARY email for the contact in ZusatzID, with invalid set to 0. On 201 it is
        /// appended to serviceEmailList; any other status gives null. Exceptions are not caught
        /// here.
        /// </summary>
        private static emails CreateNewUserEmailEntry(tblTeilnehmer teil)
        {
            long email_id = 1;
            long contact_id = Convert.ToInt64(teil.ZusatzID);
            string mail = teil.getEMail;
            emails.EmailType typ = emails.EmailType.PRIMARY;
            short inval = 0;
            string crdate = DateTime.Today.ToString("yyyy-MM-dd");
            string moddate = DateTime.Today.ToString("yyyy-MM-dd");

            var client = new RestClient(dataHelper.baseURL + "/email");
            client.Timeout = -1;
            var request = CreateAuthPostRequest();
            request.AddHeader("Content-Type", "application/json");

            request.AddParameter("application/json", "{\"email_id\":\"" +
                                            email_id.ToString() + "\", \"contact_id\":\"" +
                                            contact_id.ToString() + "\", \"email\":\"" +
                                            JsonStringContent(mail) + "\", \"type\":\"" +
                                            typ.ToString() + "\", \"invalid\":\"" +
                                            inval.ToString() + "\", \"created_at\":\"" +
                                            crdate + "\", \"modified_at\":\"" +
                                            moddate + "\"}",
                                            ParameterType.RequestBody);

            var response = client.Execute(request);
            if (response.StatusCode == HttpStatusCode.Created) {
                var emailResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<emails>(response.Content);
                dataHelper.serviceEmailList.Add(emailResponse);
                return emailResponse;
            }
            else
                return null;
        }

        /// <summary>
        /// POSTs a voice phone for the contact in ZusatzID. The country code is always "DE",
        /// whatever the participant's country. On 201 the phone is appended to
        /// serviceTelephoneList.
        /// </summary>
        private static Telephone CreateNewUserTelephoneEntry(tblTeilnehmer teil)
        {
            long phone_id = 1;
            long contact_id = Convert.ToInt64(teil.ZusatzID);
            string phone = teil.getPhone;
            Telephone.PhoneType phoneType = Telephone.PhoneType.voice;
            string cnt_code = "DE";
            string availability = " ";
            string crdate = DateTime.Today.ToString("yyyy-MM-dd");
            string moddate = DateTime.Today.ToString("yyyy-MM-dd");

            var client = new RestClient(dataHelper.baseURL + "/phone") { Timeout = -1 };
            var request = CreateAuthPostRequest();
            request.AddHeader("Content-Type", "application/json");

            request.AddParameter("application/json", "{\"phone_id\":\"" +
                                            phone_id.ToString() + "\", \"contact_id\":\"" +
                                            contact_id.ToString() + "\", \"phone\":\"" +
                                            JsonStringContent(phone) + "\", \"type\":\"" +
                                            phoneType.ToString() + "\", \"country_code\":\"" +
                                            cnt_code.ToString() + "\", \"availability\":\"" +
                                            availability + "\", \"created_at\":\"" +
                                            crdate + "\", \"modified_at\":\"" +
                                            moddate + "\"}",
                                            ParameterType.RequestBody);


            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.Created) {
                var phoneResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<Telephone>(response.Content);
                dataHelper.serviceTelephoneList.Add(phoneResponse);
                return phoneResponse;
            }
            else
                return null;
        }

        /// <summary>
        /// POSTs a HOME address for the contact in ZusatzID, with state_code and extended as single
        /// spaces. On 201 it is appended to serviceAddressList.
        /// </summary>
        private static address? CreateNewUserAddressEntry(tblTeilnehmer teil)
        {
            long address_id = 0;
            long contact_id = Convert.ToInt64(teil.ZusatzID);
            string street = teil.getStreetName;
            string postalcode = teil.getPLZ;
            string city = teil.getCity;
            string state_code = " ";
            // As in the update path, only "D" becomes "DE"; other codes pass through.
            string cntry_code = teil.getCountryCode == "D" ? "DE" : teil.getCountryCode;
            string extended = " ";
            address.AddressType adrType = address.AddressType.HOME;
            float geo_lat = (float)teil.getLatitude;
            float geo_lng = (float)teil.getLongitude;
            string cratdate = DateTime.Today.ToString("yyyy-MM-dd");
            string dfnmoddate = DateTime.Today.ToString("yyyy-MM-dd");

            var client = new RestClient(dataHelper.baseURL + "/address");
            client.Timeout = -1;
            var request = CreateAuthPostRequest();
            request.AddHeader("Content-Type", "application/json");

            request.AddParameter("application/json", "{\"address_id\":\"" +
                                            address_id.ToString() + "\", \"contact_id\":\"" +
                                            contact_id.ToString() + "\", \"street\":\"" +
                                            JsonStringContent(street) + "\", \"postal_code\":\"" +
                                            JsonStringContent(postalcode) + "\", \"city\":\"" +
                                            JsonStringContent(city) + "\", \"state_code\":\"" +
                                            state_code + "\", \"country_code\":\"" +
                                            JsonStringContent(cntry_code) + "\", \"extended\":\"" +
                                            extended + "\", \"type\":\"" +
                                            adrType.ToString() + "\", \"geo_lat\":\"" +
                                            geo_lat.ToString() + "\", \"geo_lng\":\"" +
                                            geo_lng.ToString() + "\", \"created_at\":\"" +
                                            cratdate + "\", \"modified_at\":\"" +
                                            dfnmoddate + "\"}", ParameterType.RequestBody);

            IRestResponse response = client.Execute(request);

            if (response.StatusCode == HttpStatusCode.Created) {
                var adrResponse = JsonConvert.DeserializeObject<address>(response.Content);
                dataHelper.serviceAddressList.Add(adrResponse);
                return adrResponse;
            }
            else
                return null;
        }

        /// <summary>
        /// Bulk version of SyncTeilnehmerToService for every local participant. It creates or
        /// updates the contact, email, phone and address, but does no pupil sync. Relations are
        /// handled once at the end for all participants.
        /// </summary>
        public static void SyncDBDataToService()
        {
            // Any exception that escapes a step ends the whole run silently: later participants
            // and the relation pass are skipped, and nothing is logged.
            try {
                // dataHelper.teilData is replaced by all participants from one new session,
                // dropping rows that ImportAllContactsToDB appended from other sessions.
                XPQuery<tblTeilnehmer> teilnehmer = new XPQuery<tblTeilnehmer>(XpoHelper.GetNewSession());
                dataHelper.teilData = teilnehmer.ToList();

                // Each participant goes through the same create-or-update choice as in
                // SyncTeilnehmerToService, matched through ZusatzID.
                foreach (tblTeilnehmer teil in dataHelper.teilData) {
                    // Ist upzudaten? in der Contact-Tabelle ist ZusatzID identisch mit der TNID in der lokalen Teilnehmertabelle
                    contact contact = dataHelper.serviceContactList.FirstOrDefault(c => c.contact_id.ToString() == teil.ZusatzID);
                    if (contact == null) {
                        contact newKontakt = CreateNewContactInService(teil);
                        if (newKontakt != null) {
                            // ID aus dem NEU erzeugtenKontakt-Objekt in das ZusatzID-Feld eintragen
                            teil.ZusatzID = newKontakt.contact_id.ToString();
                            teil.Save();
                            // für den neuen Teilnehmer noch User, Email, Phone, Address erzeugen
                            CreateNewUserEntry(teil);
                            CreateNewUserEmailEntry(teil);
                            CreateNewUserTelephoneEntry(teil);
                            CreateNewUserAddressEntry(teil);
                        }
                    }
                    else //Kontakt gefunden
                    {
                        UpdateContactInServiceData(teil, contact);
                        UpdateUserEmailEntry(teil, contact.contact_id);
                        UpdateUserTelephoneEntry(teil, contact.contact_id);
                        UpdateUserAddressEntry(teil, contact.contact_id);
                    }
                }
                // Runs after every participant has a contact, so relation payloads can use the
                // parents' ZusatzID values.
                UpdateKontaktRelations();
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Creates or updates the relation from one participant to the parent named by its
        /// Reference, with the relation type always default_debitor. It reloads the relation list
        /// first, so an earlier create in the same run is found and updated rather than posted
        /// again.
        /// </summary>
        private static void UpdateTeilnehmerRelations(tblTeilnehmer teil)
        {
            try {
                // The fresh list is needed because the create and update below never add their
                // replies to serviceContactRelationList.
                LoadContactRelationsData(MaxPagesPerGetRequestCount, DefaultJsonSerializerSettings);

                // A Reference of 0 means no parent, and nothing is sent.
                if (teil.Reference != 0) {
                    // Parent gefunden, d.h. es ist Relation zwischen tblTn.TNID und TNRelation.TNID zu erstellen bzw. zu editieren!
                    XPQuery<tblTeilnehmer> teilnehmer1 = new XPQuery<tblTeilnehmer>(XpoHelper.GetNewSession());
                    // The parent is read through a new XPO session, so it is found even when
                    // dataHelper.teilData was not loaded.
                    tblTeilnehmer? teiln = teilnehmer1.Where(c => c.TNID == teil.Reference).FirstOrDefault();
                    if (teiln != null) {
                        //query service for contact_id = teil.ZusatzID
                        contact_relation? contactRelation = dataHelper.serviceContactRelationList.Where(c => c.contact_id.ToString() == teil.ZusatzID).FirstOrDefault();
                        if (contactRelation != null) {
                            long contact_relation_id = contactRelation.contact_relation_id;
                            long contact_id = contactRelation.contact_id;
                            // The parent's ZusatzID must be numeric. Otherwise Convert.ToInt64
                            // throws, and the catch below only logs it.
                            long related_contact_id = Convert.ToInt64(teiln.ZusatzID);
                            contact_relation.relationType rel_typ = contact_relation.relationType.default_debitor;
                            string moddate = DateTime.Today.ToString("yyyy-MM-dd");

                            var client = new RestClient(dataHelper.baseURL + "/contact_relation/" + contactRelation.contact_relation_id.ToString()) { Timeout = -1 };
                            var request = CreateAuthPutRequest();
                            request.AddHeader("Content-Type", "application/json");

                            request.AddParameter("application/json", "{\"contact_relation_id\":\"" +
                                                            contact_relation_id.ToString() + "\", \"contact_id\":\"" +
                                                            contact_id.ToString() + "\", \"related_contact_id\":\"" +
                                                            related_contact_id.ToString() + "\", \"relation\":\"" +
                                                            rel_typ.ToString() + "\", \"modified_at\":\"" +
                                                            moddate + "\"}",
                                                            ParameterType.RequestBody);

                            IRestResponse response = client.Execute(request);

                            // The reply is deserialized but not used or cached.
                            if (response.StatusCode == HttpStatusCode.OK) {
                                var updContactRelResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<contact_relation>(response.Content);
                            }
                        }
                        else {
                            // No relation exists yet, so one is posted with relation id 1,
                            // contact_id from this participant and related_contact_id from the
                            // parent.
                            long contact_relation_id = 1;
                            long contact_id = Convert.ToInt64(teil.ZusatzID);
                            long related_contact_id = Convert.ToInt64(teiln.ZusatzID);
                            string phone = teil.getPhone;
                            contact_relation.relationType rel_typ = contact_relation.relationType.default_debitor;
                            string crdate = DateTime.Today.ToString("yyyy-MM-dd");
                            string moddate = DateTime.Today.ToString("yyyy-MM-dd");

                            var client = new RestClient(dataHelper.baseURL + "/contact_relation") { Timeout = -1 };
                            var request = CreateAuthPostRequest();
                            request.AddHeader("Content-Type", "application/json");

                            request.AddParameter("application/json", "{\"contact_relation_id\":\"" +
                                                            contact_relation_id.ToString() + "\", \"contact_id\":\"" +
                                                            contact_id.ToString() + "\", \"related_contact_id\":\"" +
                                                            related_contact_id.ToString() + "\", \"relation\":\"" +
                                                            rel_typ.ToString() + "\", \"created_at\":\"" +
                                                            crdate + "\", \"modified_at\":\"" +
                                                            moddate + "\"}",
                                                            ParameterType.RequestBody);

                            IRestResponse response = client.Execute(request);

                            if (response.StatusCode == HttpStatusCode.Created) {
                                var emailResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<contact_relation>(response.Content);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Same create-or-update logic as UpdateTeilnehmerRelations, run for every participant in
        /// dataHelper.teilData. The relation list is reloaded once before the loop, so replies
        /// inside the loop are not visible to later iterations.
        /// </summary>
        private static void UpdateKontaktRelations()
        {
            try {
                LoadContactRelationsData(MaxPagesPerGetRequestCount, DefaultJsonSerializerSettings);
                foreach (tblTeilnehmer teil in dataHelper.teilData) {
                    if (teil.Reference != 0) {
                        // Parent gefunden, d.h. es ist Relation zwischen tblTn.TNID und TNRelation.TNID zu erstellen bzw. zu editieren!
                        tblTeilnehmer? teiln = dataHelper.teilData.Where(c => c.TNID == teil.Reference).FirstOrDefault();
                        if (teiln != null) {
                            //query service for contact_id = teil.ZusatzID
                            contact_relation? contactRelation = dataHelper.serviceContactRelationList
                                .Where(c => c.contact_id.ToString() == teil.ZusatzID).FirstOrDefault();
                            if (contactRelation != null) {
                                long contact_relation_id = contactRelation.contact_relation_id;
                                long contact_id = contactRelation.contact_id;
                                long related_contact_id = Convert.ToInt64(teiln.ZusatzID);
                                
                                contact_relation.relationType rel_typ = contact_relation.relationType.default_debitor;
                                string moddate = DateTime.Today.ToString("yyyy-MM-dd");

                                var client = new RestClient(dataHelper.baseURL + "/contact_relation/" + contactRelation.contact_relation_id.ToString()) 
                                                                        { Timeout = -1 };
                                var request = CreateAuthPutRequest().AddHeader("Content-Type", "application/json");

                                request.AddParameter("application/json", "{\"contact_relation_id\":\"" +
                                                                contact_relation_id.ToString() + "\", \"contact_id\":\"" +
                                                                contact_id.ToString() + "\", \"related_contact_id\":\"" +
                                                                related_contact_id.ToString() + "\", \"relation\":\"" +
                                                                rel_typ.ToString() + "\", \"modified_at\":\"" +
                                                                moddate + "\"}",
                                                                ParameterType.RequestBody);

                                IRestResponse response = client.Execute(request);

                                if (response.StatusCode == HttpStatusCode.OK) {
                                    var updContactRelResponse = JsonConvert.DeserializeObject<contact_relation>(response.Content);
                                }
                            }
                            else {
                                long contact_relation_id = 1;
                                long contact_id = Convert.ToInt64(teil.ZusatzID);
                                long related_contact_id = Convert.ToInt64(teiln.ZusatzID);
                                string phone = teil.getPhone;
                                contact_relation.relationType rel_typ = contact_relation.relationType.default_debitor;
                                string crdate = DateTime.Today.ToString("yyyy-MM-dd");
                                string moddate = DateTime.Today.ToString("yyyy-MM-dd");

                                var client = new RestClient(dataHelper.baseURL + "/contact_relation") { Timeout = -1 };
                                var request = CreateAuthPostRequest().AddHeader("Content-Type", "application/json");

                                request.AddParameter("application/json", "{\"contact_relation_id\":\"" +
                                                                contact_relation_id.ToString() + "\", \"contact_id\":\"" +
                                                                contact_id.ToString() + "\", \"related_contact_id\":\"" +
                                                                related_contact_id.ToString() + "\", \"relation\":\"" +
                                                                rel_typ.ToString() + "\", \"created_at\":\"" +
                                                                crdate + "\", \"modified_at\":\"" +
                                                                moddate + "\"}",
                                                                ParameterType.RequestBody);

                                IRestResponse response = client.Execute(request);

                                if (response.StatusCode == HttpStatusCode.Created) {
                                    var emailResponse = JsonConvert.DeserializeObject<contact_relation>(response.Content);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Loads every page of an entity as raw _embedded objects, one JObject per page, without
        /// mapping them to types. It returns null when the client cannot be created or page 1
        /// fails. Later failures end the loop and return the pages collected so far.
        /// </summary>
        internal static List<JObject>? TryLoadAnyEntity(string entityName)
        {
            RestClient? client;
            try { client = new RestClient($"{dataHelper.baseURL}/{entityName}") { Timeout = -1 }; }
            catch (Exception ex) {
                Console.WriteLine("Error creating Restclient: {0}", ex.Message);
                return null;
            }

            // The local function below captures rootJo and sets it to the root of each successful
            // response. After page 1 it therefore holds page 1's root, which carries page_count.
            JObject? rootJo = null;
            var embeddedJo = TryExecuteAuthGetRequest(client);
            if (embeddedJo is null) return null;

            // Page 1 is always the first list element, before any further page.
            var resultList = new List<JObject>() { embeddedJo, };

            int maxPagesCount = 1;
            // page_count is read from the response root here. If it is missing or not a number,
            // only page 1 is returned.
            try { maxPagesCount = rootJo.SelectToken("page_count").Value<int>(); }
            catch { /* Left maxPagesCount = 1 */ }

            // Unlike LoadIcasList there is no upper page limit: every page that page_count
            // announces is requested.
            for (int pageIndex = 2; pageIndex <= maxPagesCount; ++pageIndex) {
                var pageContent = TryExecuteAuthGetRequest(client, string.Format("?page={0}", pageIndex));
                if (pageContent is null) break;
                resultList.Add(pageContent);
            }

            return resultList;

            // Returns only the _embedded object of the response. The root is passed out through
            // the captured rootJo instead of the return value.
            JObject? TryExecuteAuthGetRequest(RestClient c, string? relativeUriPathToAdd = null)
            {
                try {
                    var responseData = c.Execute(CreateAuthGetRequest(relativeUriPathToAdd));
                    if ((responseData.StatusCode == HttpStatusCode.OK) && (JObject.Parse(responseData.Content) is { } jObj) && jObj.TryGetValue("_embedded", out var _embeddedJoken) && (_embeddedJoken is JObject _embeddedJo)) {
                        rootJo = jObj;
                        return _embeddedJo;
                    }
                }
                catch (Exception ex) {
                    Console.WriteLine("Error executing GET Method on Restclient: {0}", ex.Message);
                }

                return null;
            }
        }


        /// <summary>
        /// Creates course pools and tariff links from an xlsx workbook. Each worksheet is one
        /// course category, and each row gives a group title and a short course name. Every pool is
        /// linked to one fixed membership found by its repGuid. All objects are built first and
        /// saved only after every sheet has been read.
        /// </summary>
        public static void ImportIcasKursgruppenFromExcel(string workBookFilePath)
        {
            Workbook workbook = new Workbook();
            // LoadDocument reads the file as Xlsx whatever its extension. A missing or unreadable
            // file throws to the caller.
            workbook.LoadDocument(workBookFilePath, DocumentFormat.Xlsx);

            IEnumerable<tblMitgliedschaft> memships = new XPQuery<tblMitgliedschaft>(XpoDefault.Session);
            // The membership is found by a fixed repGuid, compared case-insensitively. Without it
            // nothing is imported.
            if (memships.FirstOrDefault(m => string.Equals(m.repGuid, "f7704c1c-483d-49e9-844e-b69a51487b81", StringComparison.OrdinalIgnoreCase)) is not { } membership) {
                Console.WriteLine("Tarif namens 'durch Kursdaten' nicht gefunden.");
                return;
            }

            List<tblKursPool> courses = new List<tblKursPool>();
            List<tblNMKurseTarife> tarifTypes = new List<tblNMKurseTarife>();

            //Iterate through each worksheet in the workbook.
            foreach (Worksheet worksheet in workbook.Worksheets) {
                // The worksheet name becomes CourseCategory. UpdateImportedIcasCourses later
                // matches it against the service's school type names.
                var tagCategoryName = worksheet.Name;

                // Iterate through each row in the worksheet
                string? cell0;
                string? cell1;
                // Rows start at index 1, so row 0 of each sheet is never read.
                int rowIndex = 1;
                // Reading a sheet stops at the first row whose column A or column B is blank. Rows
                // below such a gap are ignored.
                while (!string.IsNullOrWhiteSpace(cell0 = worksheet.Cells[rowIndex, 0].DisplayText) && !string.IsNullOrWhiteSpace(cell1 = worksheet.Cells[rowIndex, 1].DisplayText)) {
                    var underTitel = cell0;

                    // The course name needs to be extracted:
                    int groupNumberEndPosition = underTitel.IndexOf(' ');
                    // A title without a space has no group number, so the row is skipped without
                    // stopping the sheet.
                    if (groupNumberEndPosition < 0) {
                        rowIndex++;
                        continue;
                    }

                    // The group number is the text before the first space; for example the title
                    // "A1 Gruppe" gives "A1".
                    var groupNumber = underTitel.Substring(0, groupNumberEndPosition).Trim();

                    var courseShortName = cell1;

                    // Name and short name are both column B. UpdateImportedIcasCourses relies on
                    // this, because it finds imported pools by KursBezeichung equal to KursShort.
                    var courseName = courseShortName;

                    //Create a new tblKursPool object.
                    tblKursPool kursPool = new tblKursPool()
                    {
                        KursBezeichung = courseName,
                        KursShort = courseShortName,
                        underTitel = underTitel,
                        Kursgruppe = groupNumber,
                        TeilnehmerMin = 1,
                        TeilnehmerLimit = 10,
                        repGuid = Guid.NewGuid().ToString(),
                        CourseCategory = tagCategoryName,
                    };
                    Console.WriteLine("add {0}, {1}, {2}", tagCategoryName, courseShortName, underTitel);

                    // Pools are only collected here. Nothing is saved until every sheet has been
                    // read, so an exception while reading leaves the database unchanged.
                    courses.Add(kursPool);

                    //Create a new tblNMKurseTarife object and add it to the list.
                    tblNMKurseTarife kurseTarife = new tblNMKurseTarife()
                    {
                        RefToKursPool = kursPool,
                        RefIDToTarif = membership,
                        repGuid = Guid.NewGuid().ToString()
                    };
                    // Each pool gets one link to the fixed membership.
                    tarifTypes.Add(kurseTarife);
                    rowIndex++;
                }

            }

            // All pools are saved before their links, so each link refers to a pool that has
            // already been stored.
            foreach (tblKursPool course in courses) {
                Console.WriteLine("save kurspool {0}", course.KursBezeichung);
                course.Save();
            }
            foreach (tblNMKurseTarife nmTariftypes in tarifTypes) {
                Console.WriteLine("save NM-ref for kurspool {0}", nmTariftypes.RefToKursPool.KursBezeichung);
                nmTariftypes.Save();
            }
        }

        /// <summary>
        /// Fills IcasClassSchoolSelectionDetails for pools created by the Excel import. It logs in
        /// with fixed connection data, reads the grade from underTitel and the school type from
        /// CourseCategory, and serializes both. Pools that already have details, or whose grade or
        /// school type cannot be resolved, are skipped with a console message.
        /// </summary>
        public static void UpdateImportedIcasCourses()
        {
            // The login reloads every service list. If it fails, the check below sees whatever
            // school type list an earlier load left.
            SyncKontaktData("https://api.service.example", "sync@school.example", "<password>");
            if (dataHelper.serviceSchoolTypeList is null || dataHelper.serviceSchoolTypeList.Any() != true) {
                Console.WriteLine("Schuldaten aus ICAS sind leer. Abbruch.");
                return;
            }

            var localClient = XpoDefault.Session;
            List<tblKursPool> updatedKursPools = new List<tblKursPool>();

            //Iterate through each course detailImports.
            IEnumerable<tblKursPool> detailImports = new XPQuery<tblKursPool>(localClient);
            // Imported pools are recognised by an equal name and short name, as the Excel import
            // sets them, and by an IDKursPool above 2160.
            if (detailImports?.Where(kp => (kp.KursBezeichung == kp.KursShort) && (kp.IDKursPool > 2160)) is not { } imports || !imports.Any()) {
                Console.WriteLine("Importierte Kursdaten' nicht gefunden.");
                return;
            }

            foreach (var import in imports) {
                // Existing details are never overwritten, so running this again only touches pools
                // that are still empty.
                if (!string.IsNullOrWhiteSpace(import.IcasClassSchoolSelectionDetails)) {
                    Console.WriteLine("ICAS serialized data already maintained:: {0}", import.underTitel);
                    continue;
                }

                // " Klasse 11 & 12 m/w "
                var grdMatch = System.Text.RegularExpressions.Regex.Match(import.underTitel, " (Klasse|Semester|Lehrjahr) (?<grade>\\d+)");
                // The pattern needs a space before the keyword. For " Klasse 11 & 12 m/w " it
                // matches " Klasse 11" and takes grade 11, the first number. A title starting with
                // "Klasse" without a leading space does not match.
                if (!grdMatch.Success) {
                    Console.WriteLine("Grade not found in underTitel: {0}", import.underTitel);
                    continue;
                }

                int gradeNumber = int.Parse(grdMatch.Groups["grade"].Value);

                if (string.IsNullOrWhiteSpace(import.CourseCategory)) {
                    Console.WriteLine("Schooltype empty in {0}", import.KursBezeichung);
                    continue;
                }

                // CourseCategory, that is the worksheet name, must equal a school type Name,
                // ignoring case.
                var schoolType = dataHelper.serviceSchoolTypeList.FirstOrDefault(st => string.Equals(st.Name, import.CourseCategory, StringComparison.OrdinalIgnoreCase));
                if (schoolType is null) {
                    Console.WriteLine("Schooltype not found in ICAS: {0}", import.CourseCategory);
                    continue;
                }

                var gradeList = schoolType.GetAllGrades();
                var grade = gradeList.FirstOrDefault(g => g.Grade == gradeNumber);
                if (grade is null) {
                    Console.WriteLine("SchoolGrade {0} not found  for school type {1}", gradeNumber, schoolType.Name);
                    // A grade missing from the school type's list is still built. For example
                    // grade 11 with GradeOffset 1 becomes new SchoolGrade(10, 1).
                    grade = new SchoolGrade(gradeNumber - schoolType.GradeOffset, schoolType.GradeOffset);
                }

                // The pool is collected before its details are set on the next line, and it is
                // saved in the loop below together with the others.
                updatedKursPools.Add(import);
                import.IcasClassSchoolSelectionDetails = SerializeCoursePoolSelection(schoolType, grade, null);
            }

            // Only pools whose details were set are saved. The others keep their state in the
            // session.
            foreach (tblKursPool courseToSave in updatedKursPools) {
                courseToSave.Save();
            }
        }

    }
}
