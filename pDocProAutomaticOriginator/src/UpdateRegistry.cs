/*
 * Reads an authentication ID from a local-machine registry key that the constructor opens
 * read-only and the finalizer closes; if the key is absent, the result is an empty string.
 */
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Management;

namespace pDocProAutomaticOriginator
{
    public class UpdateRegistry
    {
        RegistryKey _regKey;
        string _productKeyPath = string.Empty;
        public UpdateRegistry()
        {
            _productKeyPath = "Software\\pDoc Pro App Server";
            _regKey = Registry.LocalMachine.OpenSubKey(_productKeyPath, false);
        }
        ~UpdateRegistry()
        {
            if (_regKey != null)
            {
                _regKey.Close();
            }
        }
        public string GetAuthenticationID()
        {
            string authID = string.Empty;
            if (_regKey != null)
            {
                // A missing value gives null rather than an empty string, and a value that is not
                // a string makes the cast throw.
                authID = (string)_regKey.GetValue("AuthenticationID");
            }
            return authID;
        }
    }
}
