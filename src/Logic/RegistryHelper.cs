/*
 * Reads, writes, edits and deletes keys and values under HKEY_LOCAL_MACHINE, catching every
 * exception and turning it into false, null or a fixed string instead of throwing.
 * FixComPortLatency walks the FTDI bus device entries and uses ReadRegistry to find the device
 * whose PortName matches a COM port name, ignoring case. It then calls EditRegistry to set that
 * device's LatencyTimer to 2 when the timer does not already read "2". Callers learn of failures
 * only through these return values.
 */
using Microsoft.Win32;
using System;
using System.Security.AccessControl;

namespace TCSConfigurator.Logic
{
    public class RegistryHelper
    {
        public static bool CheckRegistry(string path)
        {
            try
            {
                // OpenSubKey returns null for an absent key; any exception, such as denied access,
                // also counts as missing.
                if (Registry.LocalMachine.OpenSubKey(path) == null)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void FixComPortLatency(string comPort)
        {
            try
            {
                string rootKey = "SYSTEM\\CurrentControlSet\\Enum\\FTDIBUS";
                string deviceParametersPath = "\\0000\\Device Parameters";
                // If the FTDIBUS key is absent, OpenSubKey returns null and the call on it throws
                // into the outer catch, so the method then does nothing.
                var subKeys = Registry.LocalMachine.OpenSubKey(rootKey).GetSubKeyNames();
                foreach (string key in subKeys)
                {
                    var newPath = rootKey + "\\" + key;
                    var value = RegistryHelper.ReadRegistry(newPath + "\\0000\\Device Parameters", "PortName");
                    // An empty PortName reads as null, and that device is skipped too.
                    if (value != null && value.ToUpper() == comPort.ToUpper())
                    {
                        var latency = RegistryHelper.ReadRegistry(newPath + "\\" + deviceParametersPath, "LatencyTimer");
                        // Compared as text because ReadRegistry returns the value's ToString; any
                        // other result, including "No Entry" from a failed read, leads to an
                        // EditRegistry call.
                        if (latency != "2")
                        {
                            RegistryHelper.EditRegistry(newPath + "\\" + deviceParametersPath, "LatencyTimer", "2");
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        public static string ReadRegistry(string path, string key)
        {
            try
            {
                using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(path))
                {
                    // GetValue returns null for an absent value name, and ToString then throws, so
                    // a missing value yields "No Entry"; null comes back only for an empty string
                    // value.
                    string value = subKey.GetValue(key).ToString();
                    if (String.IsNullOrEmpty(value))
                    {
                        return null;
                    }
                    return value;
                }
            }
            catch (Exception)
            {
                return "No Entry";
            }
        }

        public static bool EditRegistry(string path, string key, string value)
        {
            try
            {
                var reqSubKey = Registry.LocalMachine.OpenSubKey(path, true);
                var controlKeyAccessRule = reqSubKey.GetAccessControl(AccessControlSections.Access);
                // With isProtected false, the key takes access rules inherited from its parent;
                // the changed ACL is written back before the value is set.
                controlKeyAccessRule.SetAccessRuleProtection(false, false);
                reqSubKey.SetAccessControl(controlKeyAccessRule);

                // The string is stored as a DWORD, so it must convert to a number; a non-numeric
                // string throws and the method returns false.
                reqSubKey.SetValue(key, value, RegistryValueKind.DWord);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool WriteRegistry(string path, string key, string value)
        {
            try
            {
                // CreateSubKey creates any missing part of the path and is closed at once; the key
                // is then reopened writable to store a string value.
                Registry.LocalMachine.CreateSubKey(path).Close();
                using (RegistryKey rKey = Registry.LocalMachine.OpenSubKey(path, true))
                {
                    rKey.SetValue(key, value);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool DeleteRegistry(string path)
        {
            try
            {
                // DeleteSubKey throws when the key has child keys or does not exist, and both
                // cases return false.
                Registry.LocalMachine.DeleteSubKey(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
