using Microsoft.Win32;
using System.Xml.XPath;

namespace pDocProAdministratorDemo
{
    public class UpdateRegistry
    {

        #region Declarations
        private const string _PRODUCT_NAME = "pDoc Pro App Server";
        #endregion

        #region Registry keys declarations

        RegistryKey _productKey;
        RegistryKey _windowMetricsKey;

        #endregion

        #region Registry paths declarations
        string _productKeyPath = @"Software\" + _PRODUCT_NAME;
        string _windowMetricsPath = @"Control Panel\Desktop\WindowMetrics";
        #endregion

        #region Constructor and destructor
        /// <summary>
        /// Constructor
        /// Open required registry keys and intialize registry handlers
        /// </summary>
        public UpdateRegistry()
        {
            
            // Opened read-only under HKLM; stays null when the product key is absent, and later
            // reads then return null.
            _productKey = Registry.LocalMachine.OpenSubKey(_productKeyPath, false);
            // Opened writable because SetScrollWidth writes here; null when the key is missing.
            _windowMetricsKey = Registry.CurrentUser.OpenSubKey(_windowMetricsPath, true);
        }
        /// <summary>
        /// Destructor
        /// Close the registry keys if open
        /// </summary>
        ~UpdateRegistry()
        {
            // The finalizer runs on the GC thread at an unpredictable time, so both keys stay open
            // until then.
            if (_productKey != null)
            {
                _productKey.Close();
            }
            if (_windowMetricsKey != null)
            {
                _windowMetricsKey.Close();
            }
        }
        #endregion
        /// <summary>
        /// Returns Authentication ID stored in the pDocPro registry
        /// </summary>
        /// <returns></returns>
        public string GetAuthenticationID()
        {
            if(_productKey != null)
            {
                // Returns an empty string when the key exists but has no AuthenticationID value.
                // The cast throws InvalidCastException if the value is stored as a non-string
                // type.
                return (string)_productKey.GetValue("AuthenticationID", string.Empty);
            }

            // Null, as opposed to an empty string, means the product key could not be opened.
            return null;
        }
        /// <summary>
        /// Set a desired ScrollWidth value into registry
        /// Required in order to resolve UI exception error occuring while update 
        /// </summary>
        /// <param name="ScrollWidth"> required width supposed to be updated in CurrentUser key</param>
        public void SetScrollWidth(string ScrollWidth)
        {
            if (_windowMetricsKey != null )
            {
                // Written as a REG_SZ string value; when the key could not be opened the call does
                // nothing and reports no error.
                _windowMetricsKey.SetValue("ScrollWidth", ScrollWidth);
            }
        }
    }
}
