using Microsoft.Win32;

/// <summary>Reads the current user's registry.</summary>
internal static class RegistryReader
{
    /// <summary>Whether HKEY_CURRENT_USER\key exists.</summary>
    public static bool KeyExists(string key)
    {
        using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(key))
        {
            return registryKey != null;
        }
    }

    /// <summary>The value under HKEY_CURRENT_USER\key as text, or an empty string when it is missing.</summary>
    public static string ReadValue(string key, string name)
    {
        using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(key))
        {
            object value = (registryKey == null) ? null : registryKey.GetValue(name);
            return (value == null) ? string.Empty : value.ToString();
        }
    }
}
