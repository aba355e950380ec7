/*
 * Drives the plugin settings dialog through its private controls on a shared UI thread. The tests
 * check three things: the dialog loads the values stored in the current user's registry under a
 * printer key, a key with no values opens with the disable option checked and the info box locked,
 * and applying the About mode writes every value back. A last test checks that the close button
 * disposes the form. Each test instance uses a fresh printer name, and Dispose deletes that
 * printer's key tree afterwards.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using RaldaTix;
using Xunit;

namespace Backend.Tests
{
    // Needs an X display (DISPLAY, e.g. Xvfb :99); the registry is Mono's, under ~/.mono/registry. The forms live
    // on the tray client tests' UI thread: libgdiplus must not draw on two threads at once.
    public class PluginSettingsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test reads and writes its own key
        /// and never sees values from another test.
        /// </summary>
        readonly string printer = "Test " + Guid.NewGuid().ToString("N");
        string Key => @"Software\MAY Computer\eDocPrintPro\" + printer;

        public void Dispose()
        {
            // With throwOnMissingSubKey false, a test that never created the key does not fail
            // during cleanup.
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        }

        /// <summary>
        /// Reads a private instance field by name. A renamed control makes GetField return null, so
        /// the call throws. A control of a different type fails the cast.
        /// </summary>
        static T Control<T>(PluginSettings form, string name) =>
            (T)typeof(PluginSettings).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Every form is created, shown and disposed inside this callback, so all drawing stays on
        /// that one thread.
        /// </summary>
        static void OnUi(Action test) => WinClientTests.UiThread.Value.Invoke(test);

        PluginSettings Open(string printerName)
        {
            PluginSettings form = new PluginSettings(printerName);
            // Show raises Form.Load before the form is first displayed, and makes its controls
            // visible. Button.PerformClick raises Click only on a button that can be selected, so
            // the clicks in the tests depend on this call.
            form.Show();
            return form;
        }

        [Fact]
        public void LoadShowsStoredValuesAndFreshKeyStartsLocked()
        {
            OnUi(() =>
            {
                // The values are written before the dialog opens. NoUI 1 must select the About
                // option, NoX 50 must appear in the X position box, and the Tiff subkey's
                // resolution 600 must appear in the resolution box.
                using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(Key))
                {
                    reg.SetValue("NoUI", 1);
                    reg.SetValue("NoText", "Call us");
                    reg.SetValue("NoX", 50);
                    reg.CreateSubKey("Tiff").SetValue("BWResolution", 600);
                }
                using (PluginSettings form = Open(printer))
                {
                    Assert.True(Control<RadioButton>(form, "radioButtonAbout").Checked);
                    Assert.Equal("Call us", Control<TextBox>(form, "textBoxInfo").Text);
                    Assert.Equal(50, Control<NumericUpDown>(form, "numericUpDownPosX").Value);
                    Assert.Equal(600, Control<NumericUpDown>(form, "numericUpDownRes").Value);
                    // Right after loading there is no pending change, so Apply starts disabled.
                    Assert.False(Control<Button>(form, "buttonApply").Enabled);
                }
                // This sibling key is never written, which shows the defaults the dialog uses for
                // an empty key.
                using (PluginSettings form = Open(printer + " fresh"))
                {
                    Assert.True(Control<RadioButton>(form, "radioButtonDisable").Checked);
                    Assert.False(Control<TextBox>(form, "textBoxInfo").Enabled);
                }
                // Dispose only removes Key, so the sibling key is deleted here.
                Registry.CurrentUser.DeleteSubKeyTree(Key + " fresh", false);
            });
        }

        [Fact]
        public void AboutModeEnablesInfoAndApplyWritesEveryValue()
        {
            OnUi(() =>
            {
                using (PluginSettings form = Open(printer))
                {
                    Button apply = Control<Button>(form, "buttonApply");
                    // Choosing About unlocks the info box and marks the settings as changed, which
                    // enables Apply.
                    Control<RadioButton>(form, "radioButtonAbout").PerformClick();
                    Assert.True(Control<TextBox>(form, "textBoxInfo").Enabled);
                    Assert.True(apply.Enabled);
                    Control<TextBox>(form, "textBoxInfo").Text = "Call us";
                    apply.PerformClick();
                    Assert.False(apply.Enabled);
                }
                // Only the mode and the text were changed. Everything else holds the dialog's
                // defaults: empty strings for Locked-fields, URL and image, 32 for both positions,
                // and 300 for the Tiff resolution.
                using (RegistryKey reg = Registry.CurrentUser.OpenSubKey(Key))
                {
                    Assert.Equal("", reg.GetValue("Locked-fields"));
                    Assert.Equal(1, reg.GetValue("NoUI"));
                    Assert.Equal("Call us", reg.GetValue("NoText"));
                    Assert.Equal("", reg.GetValue("NoUrl"));
                    Assert.Equal("", reg.GetValue("NoImage"));
                    Assert.Equal(32, reg.GetValue("NoX"));
                    Assert.Equal(32, reg.GetValue("NoY"));
                    Assert.Equal(300, reg.OpenSubKey("Tiff").GetValue("BWResolution"));
                }
            });
        }

        [Fact]
        public void CloseClosesTheDialog()
        {
            OnUi(() =>
            {
                PluginSettings form = Open(printer);
                // Closing a modeless form disposes it, so this test needs no using block.
                Control<Button>(form, "buttonClose").PerformClick();
                Assert.True(form.IsDisposed);
            });
        }
    }
}
