/*
 * Runs a one-click removal of a Windows Installer product and its per-language packs, then deletes
 * the folders and registry keys the installer may leave behind. Pressing OK walks the fixed
 * language table. For each entry it builds a product code and an upgrade code from the numeric
 * language ID, runs msiexec to uninstall that pack, deletes the pack's folder under the recorded
 * install location, and removes its uninstall, installer-product and settings keys. The main
 * product is then handled the same way, except that its whole install folder is deleted, and every
 * registry pass is repeated under Wow6432Node on a 64-bit OS.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
namespace TallaTo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fixed table that drives the language-pack loop; the shown code reads only strLanguageID,
        /// to build the installer codes, and strRegionCode, to name the folder and settings key
        /// removed for that pack.
        /// </summary>
        private List<LANGUAGE> m_LanguageList = new List<LANGUAGE>()
        {
            new LANGUAGE("English", "ENU", "en-US", "1033"),
            new LANGUAGE("Simplify Chinese", "CHS", "zh-CN", "2052"),
            new LANGUAGE("Traditional Chinese", "CHT", "zh-TW", "1028"),
            new LANGUAGE("Czech", "CSY", "cs-CZ", "1029"),
            new LANGUAGE("German", "DEU", "de-DE", "1031"),
            new LANGUAGE("Spanish", "ESN", "es-ES", "3082"),
            new LANGUAGE("French", "FRA", "fr-FR", "1036"),
            new LANGUAGE("Hungarian", "HUN", "hu-hu", "1038"),
            new LANGUAGE("Italian", "ITA", "it-IT", "1040"),
            new LANGUAGE("Japanese", "JPN", "ja-JP", "1041"),
            new LANGUAGE("Korean", "KOR", "ko-KR", "1042"),
            new LANGUAGE("Polish", "PLK", "pl-PL", "1045"),
            new LANGUAGE("Portuguese", "PTB", "pt-BR", "1046"),
            new LANGUAGE("Russian", "RUS", "ru-RU", "1049"),
            new LANGUAGE("Turkish", "TRK", "tr-TR", "1055"),
        };

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the characters in reverse order, so "1033" becomes "3301"; used to place the
        /// language ID reversed inside the upgrade code.
        /// </summary>
        private string ReverseString(string strSource)
        {
            char[] arySource = strSource.ToCharArray();
            Array.Reverse(arySource);
            return new string(arySource);
        }

        /// <summary>
        /// Runs the whole cleanup on the UI thread, blocking while each msiexec call runs; there is
        /// no catch, so an exception from starting a process or deleting a key or folder skips the
        /// success message and propagates after the finally block.
        /// </summary>
        private void OnClick_OK(object sender, EventArgs e)
        {
            //Uninstall ZALDELIX 2025 Language Packs
            label1.Visible = true;
            button1.Enabled = false;
            // Pumps pending messages so the label actually appears and the button greys out before
            // the long blocking work starts.
            Application.DoEvents();

            try
            {
                // Shared across all iterations and both sections, but each use assigns them before
                // reading, so no value carries over between languages.
                string strInstallPath = null;
                string strSubKey = null;

                foreach (var language in m_LanguageList)
                {
                    // For English the ID 1033 gives 48395E65-A001-1033-A101-E52B17487B00, the
                    // pack's product code without braces.
                    string strProductCode = string.Format("48395E65-A001-{0}-A101-E52B17487B00", language.strLanguageID);
                    // For 1033 the reversed ID 3301 gives 9CA40CEF100A33011A10AB5B838998A8, the
                    // key name used under Installer\Products.
                    string strUpgradeCode = string.Format("9CA40CEF100A{0}1A10AB5B838998A8", ReverseString(language.strLanguageID));
                    // Triple braces in the interpolated string emit literal braces around the
                    // code; /quiet and /norestart keep msiexec silent, and the call runs whether
                    // or not the pack is installed.
                    Process process = Process.Start("msiexec.exe", $"/x {{{strProductCode}}} /quiet /norestart keepuserdata=yes");
                    // Waiting ensures the installer has finished before its leftover folder and
                    // keys are deleted below; the exit code is not checked.
                    process.WaitForExit();
                    process.Close();

                    //x86
#pragma warning disable CA1416 // Validate platform compatibility
                    strSubKey = $"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{{{strProductCode}}}";
                    // OpenSubKey returns null when there is no uninstall entry, which skips the
                    // folder delete but still runs the key deletions.
                    using (var subkey = Registry.LocalMachine.OpenSubKey(strSubKey))
                    {
                        if (subkey != null)
                        {
                            if (subkey.GetValue("InstallLocation") != null)
                            {
                                strInstallPath = subkey.GetValue("InstallLocation").ToString();
                                // Only the region-code subfolder, such as en-US, is removed,
                                // leaving the shared install folder for the main product pass.
                                if (strInstallPath != null && Directory.Exists(strInstallPath + "\\" + language.strRegionCode))
                                {
                                    Directory.Delete(strInstallPath + "\\" + language.strRegionCode, true);
                                }
                            }
                        }
                        // Passing false makes each delete do nothing when the key is absent
                        // instead of throwing, so keys msiexec already removed cause no error.
                        Registry.LocalMachine.DeleteSubKeyTree(strSubKey, false);
                        Registry.LocalMachine.DeleteSubKeyTree($"SOFTWARE\\Classes\\Installer\\Products\\{strUpgradeCode}", false);
                        Registry.ClassesRoot.DeleteSubKeyTree($"Installer\\Products\\{strUpgradeCode}", false);
                        Registry.LocalMachine.DeleteSubKeyTree($"Software\\EVNOTEC\\ZALDELIX\\2025\\{language.strRegionCode}", false);
                        Registry.CurrentUser.DeleteSubKeyTree($"Software\\EVNOTEC\\ZALDELIX\\2025\\{language.strRegionCode}", false);
                    }
                    //x64
                    if (Environment.Is64BitOperatingSystem)
                    {
                        // Repeats the same steps against the Wow6432Node paths on a 64-bit OS;
                        // msiexec is not run again here.
                        strSubKey = $"SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{{{strProductCode}}}";
                        using (var subkey = Registry.LocalMachine.OpenSubKey(strSubKey))
                        {
                            if (subkey != null)
                            {
                                if (subkey.GetValue("InstallLocation") != null)
                                {
                                    strInstallPath = subkey.GetValue("InstallLocation").ToString();
                                    if (strInstallPath != null && Directory.Exists(strInstallPath + "\\" + language.strRegionCode))
                                    {
                                        Directory.Delete(strInstallPath + "\\" + language.strRegionCode, true);
                                    }
                                }
                            }
                            Registry.LocalMachine.DeleteSubKeyTree(strSubKey, false);
                            Registry.LocalMachine.DeleteSubKeyTree($"SOFTWARE\\Wow6432Node\\Classes\\Installer\\Products\\{strUpgradeCode}", false);
                            Registry.ClassesRoot.DeleteSubKeyTree($"Installer\\Products\\{strUpgradeCode}", false);
                            Registry.LocalMachine.DeleteSubKeyTree($"Software\\Wow6432Node\\EVNOTEC\\ZALDELIX\\2025\\{language.strRegionCode}", false);
                            Registry.CurrentUser.DeleteSubKeyTree($"Software\\Wow6432Node\\EVNOTEC\\ZALDELIX\\2025\\{language.strRegionCode}", false);
                        }
                    }
#pragma warning restore CA1416 // Validate platform compatibility
                }

                //Uninstall ZALDELIX 2025 
                string strZALDELIXCode = "48395E65-A001-0000-A001-E52B17487B00";
                // This second code is only removed from the registry below; no msiexec call is
                // made for it.
                string strZALDELIXExCode = "48395E65-A001-0000-A200-E52B17487B00";
                string strZALDELIXUpgradeCode = "9CA40CEF100A00001A10AB5B838998A8";

                //x86
#pragma warning disable CA1416 // Validate platform compatibility
                strSubKey = $"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{{{strZALDELIXCode}}}";
                // The main product uninstall runs once, before either registry pass, and after
                // every language pack has been processed.
                Process systemProcess = Process.Start("msiexec.exe", $"/x {{{strZALDELIXCode}}} /quiet /norestart keepuserdata=yes");
                systemProcess.WaitForExit();
                systemProcess.Close();
                using (var subkey = Registry.LocalMachine.OpenSubKey(strSubKey))
                {
                    if (subkey != null)
                    {
                        if (subkey.GetValue("InstallLocation") != null)
                        {
                            strInstallPath = subkey.GetValue("InstallLocation").ToString();
                            // Deletes the entire install folder recursively, including anything
                            // the language-pack passes left in it.
                            if (strInstallPath != null && Directory.Exists(strInstallPath))
                            {
                                Directory.Delete(strInstallPath, true);
                            }
                        }
                    }
                    Registry.LocalMachine.DeleteSubKeyTree(strSubKey, false);
                    Registry.LocalMachine.DeleteSubKeyTree($"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{{{strZALDELIXExCode}}}", false);
                    Registry.LocalMachine.DeleteSubKeyTree($"SOFTWARE\\Classes\\Installer\\Products\\{strZALDELIXUpgradeCode}", false);
                    Registry.ClassesRoot.DeleteSubKeyTree($"Installer\\Products\\{strZALDELIXUpgradeCode}", false);
                    // Deleting the version key here also clears any per-language settings keys
                    // beneath it.
                    Registry.LocalMachine.DeleteSubKeyTree($"Software\\EVNOTEC\\ZALDELIX\\2025", false);
                    Registry.CurrentUser.DeleteSubKeyTree($"Software\\EVNOTEC\\ZALDELIX\\2025", false);
                    Registry.LocalMachine.DeleteSubKeyTree($"Software\\EVNOTEC\\ZALDELIX\\ZRX\\2025", false);
                    Registry.CurrentUser.DeleteSubKeyTree($"Software\\EVNOTEC\\ZALDELIX\\ZRX\\2025", false);
                }
                //x64
                if (Environment.Is64BitOperatingSystem)
                {
                    strSubKey = $"SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{{{strZALDELIXCode}}}";
                    using (var subkey = Registry.LocalMachine.OpenSubKey(strSubKey))
                    {
                        if (subkey != null)
                        {
                            if (subkey.GetValue("InstallLocation") != null)
                            {
                                strInstallPath = subkey.GetValue("InstallLocation").ToString();
                                if (strInstallPath != null && Directory.Exists(strInstallPath))
                                {
                                    Directory.Delete(strInstallPath, true);
                                }
                            }
                        }
                        Registry.LocalMachine.DeleteSubKeyTree(strSubKey, false);
                        Registry.LocalMachine.DeleteSubKeyTree($"SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{{{strZALDELIXExCode}}}", false);
                        Registry.LocalMachine.DeleteSubKeyTree($"SOFTWARE\\Wow6432Node\\Classes\\Installer\\Products\\{strZALDELIXUpgradeCode}", false);
                        Registry.ClassesRoot.DeleteSubKeyTree($"Installer\\Wow6432Node\\Products\\{strZALDELIXUpgradeCode}", false);
                        Registry.LocalMachine.DeleteSubKeyTree($"Software\\Wow6432Node\\EVNOTEC\\ZALDELIX\\2025", false);
                        Registry.CurrentUser.DeleteSubKeyTree($"Software\\Wow6432Node\\EVNOTEC\\ZALDELIX\\2025", false);
                        Registry.LocalMachine.DeleteSubKeyTree($"Software\\Wow6432Node\\EVNOTEC\\ZALDELIX\\ZRX\\2025", false);
                        Registry.CurrentUser.DeleteSubKeyTree($"Software\\Wow6432Node\\EVNOTEC\\ZALDELIX\\ZRX\\2025", false);
                    }
                }
#pragma warning restore CA1416 // Validate platform compatibility
                // Reached only when every step above completed without throwing.
                MessageBox.Show("Clean up ZALDELIX 2025 succeeded!", "EVNOTEC");
            }
            finally
            {
                // This also runs when a delete throws, so the label hides and OK can be clicked again.
                label1.Visible = false;
                button1.Enabled = true;
            }
        }

        /// <summary>
        /// Closes the form without touching any files or keys.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }
    }

    /// <summary>
    /// Plain data holder for one language pack; the constructor copies its four arguments into the
    /// properties unchanged.
    /// </summary>
    public class LANGUAGE
    {
        public string strLanguage { get; set; }
        public string strAbbrLan { get; set; }
        public string strRegionCode { get; set; }
        /// <summary>
        /// Numeric locale ID as text, such as 1033; inserted as it is into the product code and
        /// reversed into the upgrade code.
        /// </summary>
        public string strLanguageID { get; set; }

        public LANGUAGE(string language, string abbrLan, string regionCode, string lanID)
        {
            strLanguage = language;
            strAbbrLan = abbrLan;
            strRegionCode = regionCode;
            strLanguageID = lanID;
        }
    }
}
