/*
 * Keeps per-user settings under a registry key built from the app name and version. EnsureAutoLoad
 * creates that key on first run, with auto-load on and the sample model as the file. For an
 * existing key it sets that file only when AutoLoadFile is missing or empty. Each read or write
 * opens and closes the key, and reads need the key to exist.
 */
using System;
using Microsoft.Win32;

namespace Lanneria
{
	public class RegistrySettings
	{
		/// <summary>
		/// Built once, when the class is first used.
		/// </summary>
		private static string KeyPath=("Software\\Zenrilor\\"+Program.AppName+"\\"+Program.AppVersion);

		public static void EnsureAutoLoad()
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistrySettings.KeyPath);
			if(key==null)
			{
			key=Registry.CurrentUser.CreateSubKey(KeyPath);
			key.SetValue("",0);
			key.SetValue("AutoLoadEnabled",1);
			key.SetValue("AutoLoadFile",Program.ModelsPath+"Sample1.mdl");
			key.Close();
			return;
			}
			key.Close();
			// A missing value also reads as empty, so both cases get the default file.
			if(RegistrySettings.ReadString("AutoLoadFile")!="")
				return;
			key = Registry.CurrentUser.OpenSubKey(RegistrySettings.KeyPath,true);
			key.SetValue("AutoLoadFile",Program.ModelsPath+"Sample1.mdl");
			key.Close();
		}
		static private object ReadValue(string name)
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistrySettings.KeyPath);
			object value=key.GetValue(name);
			key.Close();
			return value;
		}
		static public bool ReadBool(string name) 
		{
			// A missing value converts to false; 1 reads true, and so does the text stored by
			// WriteSetting(bool).
			return Convert.ToBoolean(RegistrySettings.ReadValue(name));
		}
		static public string ReadString(string name) 
		{
			// A value that does not exist reads as an empty string.
			return Convert.ToString(RegistrySettings.ReadValue(name));
		}
		static private void WriteValue(string name,object value)
		{
			// SetValue stores a bool as its text, "True" or "False".
			RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistrySettings.KeyPath,true);
				key.SetValue(name,value);
				key.Close();
		}
		static public void WriteSetting(string name,bool value)
		{
			RegistrySettings.WriteValue(name,value);
		}
		static public void WriteSetting(string name,string value)
		{
			RegistrySettings.WriteValue(name,value);
		}
	}
}
