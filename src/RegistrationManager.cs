/*
 * Keeps one process-wide registration state. On first access it reads a saved code from a text
 * file and compares it with a code generated from the device owner name and a configured value.
 * Submitted codes are checked the same way and saved only when they match, so a later start finds
 * them.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Status;
using Quasatix;
using Quasatix.Properties;

#endregion

namespace Quasatix
{
    public class RegistrationManager
    {
        private static readonly String _fileName = "quasatix.txt";
        private static readonly object _instanceLock = new object();
        private static RegistrationManager _instance;
        
		private bool _isRegistered = false;

        private RegistrationManager()
        {
            Initialize();
        }

        public static RegistrationManager Instance
        {
            get
            {
                // Locking makes concurrent first accesses create only one instance, so Initialize
                // runs once.
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new RegistrationManager();
                    }
                    return _instance;
                }
            }
        }


        public bool IsRegistered
        {
            get { return _isRegistered; }
        }

        public bool CodeSubmitted(String code)
        {
            if (ValidateCode(code))
            {
                // Overwrites any earlier file with just the matching code.
                StreamWriter sw = new StreamWriter(_fileName);
                sw.WriteLine(code);
                sw.Close();
                return true;
            }
            return false;
        }

        public bool ValidateCode(String code)
        {
            // Regenerated on each call, so a saved code stops matching if the owner name changes.
            var actual = DynaReg.GenCode(SystemState.OwnerName, Configuration.Code);
            if (code == actual)
            {
                _isRegistered = true;
            }
            // Once set, _isRegistered is never cleared, but the answer is whether this code matches.
            return code == actual;
        }

        private void Initialize()
        {
            // Exceptions here are swallowed, so construction still succeeds and the instance stays
            // unregistered.
            try
            {
                if (!File.Exists(_fileName))
                {
                    return;
                }

                StreamReader sr = new StreamReader(_fileName);
                var code = sr.ReadLine();
                sr.Close();
                _isRegistered = ValidateCode(code);
            }
            catch (Exception)
            {
            }
        }
    }
}
