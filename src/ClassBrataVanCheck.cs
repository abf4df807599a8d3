/*
 * Tracks the licence state of this product by asking an activation server over HTTP and caching
 * the answer in the settings. UpdateLicenseStatus is the entry point: once settings hold an
 * AppGuid it fetches the licence JSON, copies the fields it recognises into private state and
 * saves them as an encrypted token. If the request or parsing throws, that token is used only when
 * it was written within the last 24 hours; otherwise state resets to Demo. RequestLicence asks the
 * server to issue a licence for a company name, whose MD5 hash shaped as a GUID becomes the stored
 * AppGuid. MaxProfiles and MaxSyncAmount turn edition and status into limits.
 */
namespace BrareNix
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using System.Net;
    using System.Web;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Microsoft.Win32;
    using GarveZa;

    public class ClassBrataVanCheck    
    {
        /// <summary>
        /// Set from the server's status string or restored from the token by integer cast; Demo is
        /// both the starting value and the fallback for unknown input.
        /// </summary>
        public enum StatusType
        {
            None,
            Demo,
            Active,
            Blocked,
            Expired,
            WrongProduct
        }
        /// <summary>
        /// None means no licence data has been loaded; any server edition string other than
        /// Professional or Standard becomes Lite.
        /// </summary>
        public enum EditionType
        {
            None,
            Lite,
            Standard,
            Professional
        }
        /// <summary>
        /// Set only when a server answer other than "notissued" is read, and reset to MinValue when
        /// the cached token cannot be used.
        /// </summary>
        private DateTime _dtLastCheck;
        private DateTime _dtRegisterDate;
        private DateTime _dtExpireDate;
        private string _sProductId;
        private string _sProduct;
        private ClassBrataVanCheck.EditionType _etEdition;
        private ClassBrataVanCheck.StatusType _ltLicenseStatus;
        private string _sRegisteredTo;
        private string _sServerURL;
        /// <summary>
        /// Sent as the product segment of the licence request URL.
        /// </summary>
        private string _sThisProductID = "brarenix";
        private ClassSettings _clSettings;

        public ClassBrataVanCheck(ClassSettings clSettings)
        {
            _clSettings = clSettings;

            _dtLastCheck = DateTime.MinValue;
            _dtRegisterDate = DateTime.MinValue;
            _dtExpireDate = DateTime.MinValue;
            _sProductId = string.Empty;
            _sProduct = string.Empty;
            _etEdition = EditionType.None;
            // Starting as Demo keeps both limits at their lowest tier until a server answer or a
            // cached token says otherwise.
            _ltLicenseStatus = StatusType.Demo;
            _sRegisteredTo = string.Empty;
            _sServerURL = "https://activation.example";
        }

        public DateTime LastCheck
        {
            get => _dtLastCheck;
        }
        public StatusType LicenseStatus
        {
            get => _ltLicenseStatus;
        }
        public string RegisteredProduct
        {
            get => _sProduct;
        }
        public EditionType ProductEdition
        {
            get => _etEdition;
        }
        public DateTime Issued
        {
            get => _dtRegisterDate;
        }
        public DateTime Expires
        {
            get => _dtExpireDate;
        }
        public string Licensee
        {
            get => _sRegisteredTo;
            set => _sRegisteredTo = value;
        }
        /// <summary>
        /// Returns 0 for an active Professional licence, 5 for an active Standard one and 1 in
        /// every other case, so a Blocked or Expired Professional licence also gets 1.
        /// </summary>
        public int MaxProfiles
        {
            get
            {
                if (_etEdition == EditionType.Professional && _ltLicenseStatus == StatusType.Active)
                    return 0;
                else if (_etEdition == EditionType.Standard && _ltLicenseStatus == StatusType.Active)
                    return 5;
                else
                    return 1;
            }
        }
        /// <summary>
        /// Same tiers as MaxProfiles: 0, 5000, or 1000 for anything not both Standard or
        /// Professional and Active.
        /// </summary>
        public int MaxSyncAmount
        {
            get
            {
                if (_etEdition == EditionType.Professional && _ltLicenseStatus == StatusType.Active)
                    return 0;
                else if (_etEdition == EditionType.Standard && _ltLicenseStatus == StatusType.Active)
                    return 5000;
                else
                    return 1000;
            }
        }

        /// <summary>
        /// The server is contacted only after an AppGuid has been stored. Afterwards a past expiry
        /// date overrides the loaded status, e.g. expiry yesterday with status "Aktiv" ends as
        /// Expired; MinValue means no expiry is known and is skipped.
        /// </summary>
        public void UpdateLicenseStatus()
        {
            if (_clSettings.AppGuid != string.Empty)
                GetLicenseFromServer();

            if (_dtExpireDate != DateTime.MinValue && _dtExpireDate < DateTime.Now)
                _ltLicenseStatus = StatusType.Expired;
        }
        private void GetLicenseFromServer()
        {
            string sURL = string.Format("{0}/verify/v1/check/{1}", _sServerURL, _clSettings.AppGuid);
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // A bare JSON string "notissued" returns at once, leaving every field and the
                    // saved token as they were.
                    dynamic jFile = JsonConvert.DeserializeObject(wc.DownloadString(sURL));
                    if (jFile.ToString() == "notissued")
                        return;

                    _dtLastCheck = DateTime.Now;
                    // Unknown property names are ignored, and fields missing from the response
                    // keep their previous values.
                    foreach (JProperty jProperty in jFile)
                    {
                        // A date that is absent or fails to parse is stored as MinValue.
                        if (jProperty.Name.Equals("issued"))
                            _dtRegisterDate = jProperty.Value != null && DateTime.TryParse(Convert.ToString(jProperty.Value).Trim(), out _dtRegisterDate) == true ? _dtRegisterDate : DateTime.MinValue;
                        if (jProperty.Name.Equals("expires"))
                            _dtExpireDate = jProperty.Value != null && DateTime.TryParse(Convert.ToString(jProperty.Value).Trim(), out _dtExpireDate) == true ? _dtExpireDate : DateTime.MinValue;
                        if (jProperty.Name.Equals("productid"))
                            _sProductId = jProperty.Value != null ? Convert.ToString(jProperty.Value) : string.Empty;
                        if (jProperty.Name.Equals("product"))
                            _sProduct = jProperty.Value != null ? Convert.ToString(jProperty.Value) : string.Empty;
                        if (jProperty.Name.Equals("edition"))
                        {
                            string sEdition = jProperty.Value != null ? Convert.ToString(jProperty.Value) : string.Empty;
                            // Comparisons are exact and case-sensitive, so "professional" falls
                            // through to Lite.
                            if (sEdition.Equals("Professional"))
                                _etEdition = EditionType.Professional;
                            else if (sEdition.Equals("Standard"))
                                _etEdition = EditionType.Standard;
                            else
                                _etEdition = EditionType.Lite;
                        }
                        if (jProperty.Name.Equals("status"))
                        {
                            string sStatus = jProperty.Value != null ? Convert.ToString(jProperty.Value) : string.Empty;
                            // Only "Aktiv", "Gesperrt" and "Abgelaufen" are recognised; anything
                            // else, including an empty value, becomes Demo.
                            if (sStatus.Equals("Aktiv"))
                                _ltLicenseStatus = StatusType.Active;
                            else if (sStatus.Equals("Gesperrt"))
                                _ltLicenseStatus = StatusType.Blocked;
                            else if (sStatus.Equals("Abgelaufen"))
                                _ltLicenseStatus = StatusType.Expired;
                            else
                                _ltLicenseStatus = StatusType.Demo;
                        }
                        if (jProperty.Name.Equals("customer"))
                            _sRegisteredTo = jProperty.Value != null ? Convert.ToString(jProperty.Value) : string.Empty;
                    }
                    // The token is rewritten only after a successful read, so its timestamp marks
                    // the last good server contact.
                    UpdateLicenceToken();
                }
            }
            catch (Exception)
            {
                // Any failure, whether network, HTTP or JSON, falls back to the cached token
                // instead of propagating.
                CheckLicenceToken();
            }
        }
        public void RequestLicence(BrataVanSyncProfile cspLicence)
        {
            // Segments are the hashed company name, this product's id and the URL-encoded company
            // name.
            string sURL = string.Format("{0}/verify/v1/request/{1}/{2}/{3}",_sServerURL, CreateLicenceGuid(cspLicence.JtlGetCompanyName()), _sThisProductID, HttpUtility.UrlEncode(cspLicence.JtlGetCompanyName()));
            try
            {
                using (WebClient wc = new WebClient())
                {
                    dynamic jFile = JsonConvert.DeserializeObject(wc.DownloadString(sURL));
                    if (jFile.ToString() == "issued" || jFile.ToString() == "ok")
                    {
                        GetLicenseFromServer();
                        // The AppGuid is the same hash used in the URL and is stored only when the
                        // server answers "issued" or "ok".
                        _clSettings.AppGuid = CreateLicenceGuid(cspLicence.JtlGetCompanyName());
                        _clSettings.SaveChanges();
                        return;
                    }

                    // "fail" and any other answer leave the settings unchanged.
                    if (jFile.ToString() == "fail")
                        return;
                }
            }
            catch (Exception)
            {
                CheckLicenceToken();
            }
        }

        /// <summary>
        /// MD5 yields exactly 16 bytes, which is the length the Guid byte constructor needs, so the
        /// same input always gives the same string.
        /// </summary>
        private string CreateLicenceGuid(string sInput)
        {
            string sOutput = string.Empty;
            using (MD5 md5Hash = MD5.Create())
            {
                byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(sInput));
                Guid checksumGuid = new Guid(data);
                sOutput = checksumGuid.ToString();
            }
            return sOutput;
        }

        /// <summary>
        /// Eight fields joined by '~' in a fixed order that CheckLicenceToken reads back by index;
        /// the first is the current time, used for the 24-hour check.
        /// </summary>
        private void UpdateLicenceToken()
        {
            string sOutput = ClassCrypto.EncryptMessage(string.Format("{0}~{1}~{2}~{3}~{4}~{5}~{6}~{7}",
                DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"),
                _dtRegisterDate.ToString("dd-MM-yyyy HH:mm:ss"),
                _dtExpireDate.ToString("dd-MM-yyyy HH:mm:ss"),
                _sProductId, _sProduct, (int)_etEdition, (int)_ltLicenseStatus, _sRegisteredTo),
                "LICENCE_TOKEN_KEY_PLACEHOLDER");

            _clSettings.LastLicenceToken = sOutput;
            _clSettings.SaveChanges();
        }

        private bool CheckLicenceToken()
        {
            bool bOutput = false;
            if (_clSettings.LastLicenceToken != string.Empty)
            {
                string[] slData = ClassCrypto.DecryptMessage(_clSettings.LastLicenceToken, "LICENCE_TOKEN_KEY_PLACEHOLDER").Split('~');
                // Exactly eight parts are required; any other count rejects the token and resets
                // state.
                if (slData.Length == 8)
                {
                    DateTime lastCheck = DateTime.MinValue;
                    if (DateTime.TryParse(slData[0], out lastCheck) == true)
                    {
                        DateTime dtNow = DateTime.Now;
                        // Accepted only if written within the last 24 hours and not in the future;
                        // a token written 25 hours ago is rejected.
                        if (lastCheck > dtNow.AddHours(-24) && lastCheck <= dtNow)
                        {
                            // Return values are ignored here, and TryParse writes MinValue into
                            // the field on failure.
                            DateTime.TryParse(slData[1], out _dtRegisterDate);
                            DateTime.TryParse(slData[2], out _dtExpireDate);
                            _sProductId = slData[3];
                            _sProduct = slData[4];
                            int prodEdition = -1;
                            int.TryParse(slData[5], out prodEdition);
                            // int.TryParse writes 0 on failure, so an unparsable field becomes
                            // None here and Demo below; only a negative number keeps the current
                            // value.
                            if (prodEdition >= 0)
                                _etEdition = (EditionType)prodEdition;
                            int licStatus = -1;
                            int.TryParse(slData[6], out licStatus);
                            if (licStatus >= 0)
                                _ltLicenseStatus = (StatusType)licStatus;
                            _sRegisteredTo = slData[7];
                            bOutput = true;
                        }                            
                    }
                }                
            }
            // The reset mirrors the constructor's defaults; the server URL and settings reference
            // are left alone.
            if (bOutput == false)
            {
                _dtLastCheck = DateTime.MinValue;
                _dtRegisterDate = DateTime.MinValue;
                _dtExpireDate = DateTime.MinValue;
                _sProductId = string.Empty;
                _sProduct = string.Empty;
                _etEdition = EditionType.None;
                _ltLicenseStatus = StatusType.Demo;
                _sRegisteredTo = string.Empty;
            }
            return bOutput;
        }
    }
}
