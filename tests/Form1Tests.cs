/*
 * Tests the main window end to end: helpers create machine and user registry keys and temporary
 * folders, show the form, click its buttons and check what was removed. The modal message box
 * raised by OK blocks PerformClick, so ClickOk starts a timer first, and its ticks capture and
 * close the box. Tests run one at a time, and they need rights to create keys under HKLM.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// Mono's Windows Forms can crash the test host when two tests drive windows at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TallaTo.Tests
{
    public class Form1Tests
    {
        const string Uninstall = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";
        const string Uninstall32 = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";

        /// <summary>
        /// For "1031" this yields "{48395E65-A001-1031-A101-E52B17487B00}"; the doubled braces are
        /// literal braces in the interpolated string.
        /// </summary>
        static string ProductKey(string languageID) => $"{{48395E65-A001-{languageID}-A101-E52B17487B00}}";

        static string NewFolder()
        {
            // A random name under the temp folder gives each test its own directory; nothing here
            // deletes it afterwards.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// CreateSubKey opens the key if it already exists; a null installLocation writes no
        /// InstallLocation value, which the skip test relies on.
        /// </summary>
        static void CreateKey(string subKey, string installLocation = null)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(subKey))
            {
                if (installLocation != null)
                    key.SetValue("InstallLocation", installLocation);
            }
        }

        static bool KeyExists(RegistryKey root, string subKey)
        {
            // OpenSubKey returns null for a missing key, so false means the key is gone.
            using (var key = root.OpenSubKey(subKey))
                return key != null;
        }

        static Form1 ShowForm()
        {
            var form = new Form1();
            form.Show();
            // Pumps pending messages so the shown window finishes its startup work before the test
            // inspects it.
            Application.DoEvents();
            return form;
        }

        // Clicks OK and closes the modal message box from a timer; returns the box's text and
        // whether the label showed and OK was disabled while the box was up.
        static (string text, bool labelShown, bool okDisabled) ClickOk(Form1 form)
        {
            var result = (text: (string)null, labelShown: false, okDisabled: false);
            using (var timer = new Timer { Interval = 100 })
            {
                // Ticks keep firing every 100 ms while the modal box runs its own message loop, so
                // the handler polls until a window other than Form1 is open.
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open is Form1)
                            continue;
                        timer.Stop();
                        var field = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        // The field is looked up by name and may be absent; a null value then adds
                        // nothing after the caption and ": ".
                        result.text = open.Text + ": " + field?.GetValue(open);
                        // Read while the box is still open, before OK's handler resumes.
                        result.labelShown = form.Controls["label1"].Visible;
                        result.okDisabled = !form.Controls["button1"].Enabled;
                        open.Close();
                        return;
                    }
                };
                timer.Start();
                ((Button)form.Controls["button1"]).PerformClick();
            }
            // Reached only after PerformClick returns, which happens once the timer has closed the
            // box and the click handler has finished.
            return result;
        }

        [Fact]
        public void Start_ShowsTheWindowWithItsResources()
        {
            using (var form = ShowForm())
            {
                Assert.True(form.Visible);
                Assert.Equal("TallaTo 2025", form.Text);
                Assert.True(form.Controls["button1"].Enabled);
                Assert.True(form.Controls["button2"].Enabled);
                Assert.False(form.Controls["label1"].Visible);
                Assert.NotNull(((PictureBox)form.Controls["pictureBox1"]).Image);
                Assert.NotNull(((PictureBox)form.Controls["pictureBox2"]).Image);
                // A new Form carries the default icon, so a different instance shows that the
                // window loaded its own icon.
                using (var plain = new Form())
                    Assert.NotSame(plain.Icon, form.Icon);
            }
        }

        [Fact]
        public void Cancel_ClosesTheWindow()
        {
            var form = ShowForm();
            ((Button)form.Controls["button2"]).PerformClick();
            // Closing a shown non-modal form disposes it, so IsDisposed confirms that Cancel
            // closed the window.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Ok_UninstallsAndRemovesFoldersAndKeys()
        {
            // German (1031) under the native view, French (1036) under Wow6432Node.
            string germanRoot = NewFolder();
            Directory.CreateDirectory(Path.Combine(germanRoot, "de-DE"));
            string frenchRoot = NewFolder();
            Directory.CreateDirectory(Path.Combine(frenchRoot, "fr-FR"));
            string baseRoot = NewFolder();
            File.WriteAllText(Path.Combine(baseRoot, "main.dll"), "x");
            string germanProducts = "SOFTWARE\\Classes\\Installer\\Products\\9CA40CEF100A13011A10AB5B838998A8";
            string germanVendor = "Software\\EVNOTEC\\ZALDELIX\\2025\\de-DE";
            // Unlike ProductKey, this entry has 0000 and A001 in its third and fourth groups, and
            // its whole InstallLocation folder, not a language subfolder, is expected to be
            // deleted.
            string baseUninstall = Uninstall + "{48395E65-A001-0000-A001-E52B17487B00}";
            CreateKey(Uninstall + ProductKey("1031"), germanRoot);
            CreateKey(germanProducts);
            Registry.CurrentUser.CreateSubKey(germanVendor).Close();
            CreateKey(Uninstall32 + ProductKey("1036"), frenchRoot);
            CreateKey(baseUninstall, baseRoot);

            using (var form = ShowForm())
            {
                var box = ClickOk(form);

                Assert.Equal("EVNOTEC: Clean up ZALDELIX 2025 succeeded!", box.text);
                Assert.True(box.labelShown);
                Assert.True(box.okDisabled);
                Assert.False(form.Controls["label1"].Visible);
                Assert.True(form.Controls["button1"].Enabled);
            }
            Assert.False(KeyExists(Registry.LocalMachine, Uninstall + ProductKey("1031")));
            Assert.False(KeyExists(Registry.LocalMachine, germanProducts));
            Assert.False(KeyExists(Registry.CurrentUser, germanVendor));
            Assert.False(KeyExists(Registry.LocalMachine, Uninstall32 + ProductKey("1036")));
            Assert.False(KeyExists(Registry.LocalMachine, baseUninstall));
            // For the language entries only the language subfolders are checked, while the base
            // entry's root folder must vanish entirely.
            Assert.False(Directory.Exists(Path.Combine(germanRoot, "de-DE")));
            Assert.False(Directory.Exists(Path.Combine(frenchRoot, "fr-FR")));
            Assert.False(Directory.Exists(baseRoot));
        }

        [Fact]
        public void Ok_SkipsAMissingOrAbsentInstallLocation()
        {
            // 1040 has no InstallLocation value and 1041 points at a random folder that is never
            // created; OK must still report success and delete both keys.
            CreateKey(Uninstall + ProductKey("1040"));
            CreateKey(Uninstall + ProductKey("1041"), Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

            using (var form = ShowForm())
                Assert.Equal("EVNOTEC: Clean up ZALDELIX 2025 succeeded!", ClickOk(form).text);
            Assert.False(KeyExists(Registry.LocalMachine, Uninstall + ProductKey("1040")));
            Assert.False(KeyExists(Registry.LocalMachine, Uninstall + ProductKey("1041")));
        }
    }
}
