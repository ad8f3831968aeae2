using System;
using System.Linq;

namespace Siemens.Energy.Siprotec.ALMCryptLibrary
{
    public partial class ALMCryptLibrary : IDisposable
    {
        static unsafe ALMCryptLibrary()
        {
            DLL_PATH = (char*)System.Runtime.InteropServices.Marshal.StringToHGlobalUni("alm");
            Instance = new ALMCryptLibrary();
        }

        public unsafe ALMCryptLibrary()
        {
            hModule = Module1.LoadLibrary(DLL_PATH);
        }

        public string ALMInitibrary(string licenseKey, out uint val)
        {
            string almInitoutput = null;
            string bufName = null;
            // Initialize ALM; 

            almInitoutput = ALMGrantRequest(licenseKey, 0x8000, out val);

            bufName = null;
            if (string.IsNullOrEmpty(almInitoutput))
                return string.Empty;

            if (!ExtractValue(almInitoutput, "./licensekey/name", out bufName))
            {
                FreeDIGSI5License(licenseKey);
                return string.Empty;
            }

            if (!bufName.Contains(licenseKey))
            {
                //Invalid license key present.
                FreeDIGSI5License(licenseKey);
                return string.Empty;
            }
            return almInitoutput;
        }



        public bool FreeDIGSI5License(string licenseKey)
        {
            const string FREE_LICENSE_HARVARD_MANNER = "<?xml version=\"1.0\" encoding=\"UTF-16LE\" standalone=\"yes\"?>" +
                                                      "<free LANGUAGE_ID=\"1033\" MODUL_ID=\"";

            string strxml = FREE_LICENSE_HARVARD_MANNER;
            strxml += licenseKey.Substring(4, 6);
            strxml += "\" VERSION=\"";
            strxml += licenseKey.Substring(10, 4);
            strxml += "\" COUNT=\"0\"></free>";

            return InternalFreeLicense(strxml);
        }

        public bool GrantSimulate(string licenseKey)
        {
            bool success = true;
            bool retVal = false;

            String sSimGrantRequest = null;
            String name = null;
            retVal = false;


            uint val = 0;

            sSimGrantRequest = ALMGrantRequest(licenseKey, 0x8004, out val);

            if (string.IsNullOrEmpty(sSimGrantRequest))
            {
                return false;
            }
            name = null;

            if (success == ExtractValue(sSimGrantRequest, "./licensekey/name", out name))
            {
                if (0 == string.Compare(licenseKey, "SI??DIG???0500"))
                {
                    retVal = true;
                }
                if (name == licenseKey)
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        //This method is used to request trial license 
        public string GrantLicenseAutoTrial(String licenseKey, bool isInitialActivate)
        {
            uint uiErrorCode = 0;
            string retVal;
            if (isInitialActivate)
                retVal = ALMGrantRequest(licenseKey, 0x2000, out uiErrorCode);
            else
                retVal = ALMGrantRequest(licenseKey, 0x0000, out uiErrorCode);
            return retVal;
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Private Methods
        private unsafe string ALMGrantRequest(string licenseKey, uint flags, out uint errorCode)
        {
            const uint ANSWER_SIZE = 4096;
            string strxml = "<?xml version=\"1.0\" encoding=\"UTF-16LE\" standalone=\"yes\"?>" +
                            "<grant LANGUAGE_ID=\"1033\" MODUL_ID=\"" + licenseKey.Substring(4, 6) +
                            "\" VERSION=\"" + licenseKey.Substring(10, 4) + "\" COUNT=\"1\"></grant>";
            var almGrant = (delegate* unmanaged[Cdecl]<char*, uint, char*, uint, uint>)Module1.GetProcAddress(hModule, "AlmGrant");
            char* answer = stackalloc char[(int)ANSWER_SIZE];
            fixed (char* request = strxml)
            {
                errorCode = almGrant(request, flags, answer, ANSWER_SIZE);
            }
            return errorCode == ALM_SUCCESS ? new string(answer) : string.Empty;
        }

        private unsafe bool InternalFreeLicense(string strxml)
        {
            var almFree = (delegate* unmanaged[Cdecl]<char*, uint>)Module1.GetProcAddress(hModule, "AlmFree");
            fixed (char* request = strxml)
            {
                return almFree(request) == ALM_SUCCESS;
            }
        }

        private unsafe void ReleaseLibrary()
        {
            Module1.FreeLibrary(hModule);
        }

        private bool ExtractValue(string xmlSource, string xPathName, out string value)
        {
            System.Xml.XmlNode parentNode = null;
            System.Xml.XmlDocument xmlDoc = null;
            bool bRetVal = false;

            value = string.Empty;
            if (string.IsNullOrEmpty(xmlSource))
            {
                return bRetVal;
            }

            try
            {
                xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.InnerXml = xmlSource;

                // Find node
                parentNode = xmlDoc.SelectSingleNode(xPathName);

                // Get value
                if (null != parentNode) //If this node is available...
                {
                    value = parentNode.InnerText;
                    bRetVal = true;
                }
            }

            catch (System.Xml.XmlException)
            {
                value = string.Empty;
            }
            return bRetVal;
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                Module1.FreeLibrary(hModule);
            }
        }
        #endregion
        #region Variables
        private static uint ALM_SUCCESS;
        private static uint ALM_FAILURE;
        private static uint DEFAULT_KEY_SIZE;
        private static byte LICENSE_KEY_FOUND;
        private static uint TRIAL_DAYS_EXPIRED;
        private static ushort MODULE_ID_START_POS;
        private static ushort MODULE_ID_LENGTH;
        private static ushort VERSION_ID_START_POS;
        private static ushort VERSION_ID_LENGTH;
        private static uint ALM_EXECUTION_SUCCESS;
        private static uint ALM_EXECUTION_FAILURE;
        private static byte LICENSE_KEY_NOT_FOUND;
        private unsafe HINSTANCE__* hModule;

        private unsafe static sbyte* DefaultNR1;
        private unsafe static sbyte* DefaultNR2;
        private unsafe static sbyte* DefaultNR3;
        private unsafe static sbyte* DefaultNR4;
        private unsafe static sbyte* DefaultNR5;
        private unsafe static sbyte* DefaultNR6;
        private unsafe static sbyte* DefaultNR7;
        private unsafe static sbyte* DefaultNR8;
        private unsafe static sbyte* DefaultNR9;
        private unsafe static sbyte* BlockedUser1;
        private unsafe static sbyte* BlockedProg1;

        private unsafe static char* DLL_PATH;

        private unsafe static char* DIGSI_TRIAL;
        private unsafe static char* DIGSI_SALES;
        private unsafe static char* DIGSI_PREMIUM;
        private unsafe static char* DIGSI_SCIENTIFIC;
        private unsafe static char* DIGSI_OPTIONAL_SIGRA;

        //Registry path and entry
        private unsafe static char* ALM_REGISTRY_KEY_PATH;
        private unsafe static char* ALM_REGISTRY_KEY_VALUE;

        private unsafe static char* DIGSI_STD_TO_PREMIUM;

        private unsafe static char* DIGS4_PROF_TO_PREMIUM;
        private unsafe static char* DIGS4_61850_TO_PREMUM;
        private unsafe static char* DIGS4_PROF_TO_STANDRD;
        private unsafe static char* DIGS4_61850_TO_STANDRD;


        public static readonly ALMCryptLibrary Instance;

        #endregion
    }
}
