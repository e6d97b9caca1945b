using Microsoft.Win32;

namespace AppService.Helper
{
    /// <summary>
    /// Reads and writes string values of existing registry keys.
    /// </summary>
    public class RegisterHelper
    {
        public enum KeyType
        {
            HKEY_LOCAL_MACHINE,
            HKEY_CURRENT_USER
        }

        private static RegistryKey Root(KeyType type)
        {
            return type == KeyType.HKEY_LOCAL_MACHINE ? Registry.LocalMachine : Registry.CurrentUser;
        }

        /// <summary>
        /// A null or empty path names no key.
        /// </summary>
        public bool IsExist(KeyType type, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            using (var key = Root(type).OpenSubKey(path))
            {
                return key != null;
            }
        }

        public string GetValue(KeyType type, string path, string name)
        {
            using (var key = Root(type).OpenSubKey(path))
            {
                return key?.GetValue(name)?.ToString();
            }
        }

        /// <summary>
        /// Writes into an existing key; a missing key is not created.
        /// </summary>
        public void SetValue(KeyType type, string path, string name, string value)
        {
            using (var key = Root(type).OpenSubKey(path, true))
            {
                key?.SetValue(name, value);
            }
        }
    }
}
