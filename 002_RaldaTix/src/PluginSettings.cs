/*
 * A settings dialog for a single printer that reads per-printer values from the current user's
 * registry into its controls, lets the user edit them, and writes them back when Apply is pressed.
 * Every edit handler only enables Apply, and Load and a successful Apply disable it again, so the
 * button shows whether there are unsaved changes. The two radio buttons decide which group of
 * controls is enabled through UpdateControls.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RaldaTix {
  public partial class PluginSettings : Form {

    Color c1;
    Color c2;

    string printerName;

    public PluginSettings(string printerName) {
      InitializeComponent();
      c1 = Color.White;
      c2 = this.BackColor;
      // c1 becomes the midpoint between white and the form's back colour; a back colour of 240
      // gives (255+240)/2 = 247.
      c1 = Color.FromArgb((c1.R + c2.R) / 2, (c1.G + c2.G) / 2, (c1.B + c2.B) / 2);
      this.printerName = printerName;
      // The separators take the midpoint of c1 and the back colour, so 247 and 240 give 243, a
      // quarter of the way to white.
      labelSep1.BackColor = Color.FromArgb((c1.R + c2.R) / 2, (c1.G + c2.G) / 2, (c1.B + c2.B) / 2);
      labelSep2.BackColor = labelSep1.BackColor;
      labelSep3.BackColor = labelSep1.BackColor;
      buttonApply.Enabled = false;
    }

    protected override void OnPaintBackground(PaintEventArgs e) {
      // Paints a diagonal gradient from the lighter c1 at the upper left to the form colour at the
      // lower right, in place of a flat background.
      using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, c1, c2, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal)) {
        e.Graphics.FillRectangle(brush, this.ClientRectangle);
      }
    }

    private void radioButtonDisable_CheckedChanged(object sender, EventArgs e) {
      UpdateControls();
      buttonApply.Enabled = true;
    }

    /// <summary>
    /// Only the About-related controls follow radioButtonAbout; numericUpDownRes stays enabled in
    /// both modes.
    /// </summary>
    void UpdateControls() {
      labelInfo.Enabled = radioButtonAbout.Checked;
      textBoxInfo.Enabled = radioButtonAbout.Checked;
      labelUrl.Enabled = radioButtonAbout.Checked;
      textBoxUrl.Enabled = radioButtonAbout.Checked;
      labelImg.Enabled = radioButtonAbout.Checked;
      textBoxImg.Enabled = radioButtonAbout.Checked;
      buttonImg.Enabled = radioButtonAbout.Checked;
      labelPosX.Enabled = radioButtonAbout.Checked;
      numericUpDownPosX.Enabled = radioButtonAbout.Checked;
      labelPosY.Enabled = radioButtonAbout.Checked;
      numericUpDownPosY.Enabled = radioButtonAbout.Checked;
    }

    /// <summary>
    /// Switching between the radio buttons raises CheckedChanged on both of them, so this work runs
    /// twice, which is harmless.
    /// </summary>
    private void radioButtonAbout_CheckedChanged(object sender, EventArgs e) {
      UpdateControls();
      buttonApply.Enabled = true;
    }

    private void textBoxInfo_TextChanged(object sender, EventArgs e) {
      buttonApply.Enabled = true;
    }

    private void PluginSettings_Load(object sender, EventArgs e) {
      try {
        string locked_fields = "";
        int noui = 0;
        string noimg = "";
        string notext = "";
        string nourl = "";
        int nox = 32;
        int noy = 32;
        int res = 300;
        using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(@"Software\MAY Computer\eDocPrintPro\" + printerName)) {
          locked_fields = (string)reg.GetValue("Locked-fields", "");
          noui = (int)reg.GetValue("NoUI", 0);
          // A value pair that is both empty and zero, or both set, counts as inconsistent and
          // falls back to the full locked list with NoUI off, which selects the Disable mode.
          if ((locked_fields.Length == 0 && noui == 0) || (locked_fields.Length != 0 && noui != 0)) {
            locked_fields = "20001,10001,10002,10003,10004,10011,10012,10013,10014,10006,10008,10005,10007,10021,10031,10032,10033,10051,10081,10082,10083,10084,10085,10086,10087,10041,10042,10043,10052,10053,10061,10062,20001,20011,20021,20031,20041,20051,20061,20071,20052,20062,20072,20084,20083,20002,20012,20022,20032,20042,20081,20082,30001,30100,30200,30300,30400,30500,30600,30700,30800,30900,31100,31200,32000,33000,34000,35000,36000,40000,50000,60000";
            noui = 0;
          }
          noimg = (string)reg.GetValue("NoImage", "");
          notext = (string)reg.GetValue("NoText", "");
          nourl = (string)reg.GetValue("NoUrl", "");
          // The casts throw if the stored value has a different registry type, and the outer catch
          // then leaves every control that comes after unfilled.
          nox = (int)reg.GetValue("NoX", 32);
          noy = (int)reg.GetValue("NoY", 32);
          reg.Close();
        }
        using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(@"Software\MAY Computer\eDocPrintPro\" + printerName + @"\Tiff")) {
          res = (int)reg.GetValue("BWResolution", 300);
          reg.Close();
        }

        radioButtonDisable.Checked = locked_fields.Length > 0;
        radioButtonAbout.Checked = noui != 0;
        textBoxInfo.Text = notext;
        textBoxUrl.Text = nourl;
        textBoxImg.Text = noimg;
        // NumericUpDown throws when a stored value is outside its range (10 to 400, or 60 to 1200
        // for resolution), which also ends loading at that point.
        numericUpDownPosX.Value = nox;
        numericUpDownPosY.Value = noy;
        numericUpDownRes.Value = res;
        try {
          // A missing or unreadable image path only leaves the preview empty.
          pictureBoxImg.BackgroundImage = Image.FromFile(noimg);
        }
        catch {
        }
        // Setting the controls above fires their change handlers, which enable Apply, so it is
        // disabled again after loading.
        buttonApply.Enabled = false;
      }
      catch (Exception) {
      }
    }

    private void buttonClose_Click(object sender, EventArgs e) {
      Close();
    }

    private void textBoxUrl_TextChanged(object sender, EventArgs e) {
      buttonApply.Enabled = true;
    }

    private void textBoxImg_TextChanged(object sender, EventArgs e) {
      buttonApply.Enabled = true;
    }

    private void numericUpDownPosX_ValueChanged(object sender, EventArgs e) {
      buttonApply.Enabled = true;
    }

    private void numericUpDownPosY_ValueChanged(object sender, EventArgs e) {
      buttonApply.Enabled = true;
    }

    private void buttonImg_Click(object sender, EventArgs e) {
      using (OpenFileDialog dlg = new OpenFileDialog()) {
        dlg.Filter = "Image files(bmp, jpg, png, gif)|*.bmp;*.jpg;*.png;*.gif";
        if (dlg.ShowDialog() == DialogResult.OK) {
          // Setting the text fires textBoxImg_TextChanged, which enables Apply as well. If the new
          // image fails to load, the old preview stays.
          textBoxImg.Text = dlg.FileName;
          buttonApply.Enabled = true;
          try {
            // The image it replaces is released, and with it its file.
            Image previous = pictureBoxImg.BackgroundImage;
            pictureBoxImg.BackgroundImage = Image.FromFile(textBoxImg.Text);
            previous?.Dispose();
          }
          catch (Exception) {
          }
        }
      }
    }

    /// <summary>
    /// Computes a checksum that starts at 13 and adds each character's code plus 7 when the code is
    /// odd, or plus 11 when it is even. For "ab", 97 adds 104 and 98 adds 109, giving 226.
    /// </summary>
    private long Cs(string s) {
      long cs = 13;
      for (int i = 0; i < s.Length; ++i) {
        char ch = s[i];
        if (ch % 2 != 0) {
          cs += ch + 7;
        }
        else {
          cs += ch + 11;
        }
      }
      return cs;
    }

    private void buttonApply_Click(object sender, EventArgs e) {
      const string all_fields = "20001,10001,10002,10003,10004,10011,10012,10013,10014,10006,10008,10005,10007,10021,10031,10032,10033,10051,10081,10082,10083,10084,10085,10086,10087,10041,10042,10043,10052,10053,10061,10062,20001,20011,20021,20031,20041,20051,20061,20071,20052,20062,20072,20084,20083,20002,20012,20022,20032,20042,20081,20082,30001,30100,30200,30300,30400,30500,30600,30700,30800,30900,31100,31200,32000,33000,34000,35000,36000,40000,50000,60000";
      try {
        // Program.SetDefault is called on the printer's key before the values below are written
        // into it.
        Program.SetDefault(Registry.CurrentUser, @"Software\MAY Computer\eDocPrintPro\" + printerName);
        using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(@"Software\MAY Computer\eDocPrintPro\" + printerName)) {
          reg.SetValue("Locked-fields", radioButtonDisable.Checked ? all_fields : "");
          reg.SetValue("NoUI", radioButtonAbout.Checked ? 1 : 0);
          reg.SetValue("NoImage", textBoxImg.Text);
          reg.SetValue("NoText", textBoxInfo.Text);
          reg.SetValue("NoUrl", textBoxUrl.Text);
          reg.SetValue("NoX", (int)numericUpDownPosX.Value);
          reg.SetValue("NoY", (int)numericUpDownPosY.Value);
          reg.Close();
          using (RegistryKey regt = Registry.CurrentUser.CreateSubKey(@"Software\MAY Computer\eDocPrintPro\" + printerName + @"\Tiff")) {
            regt.SetValue("BWResolution", (int)numericUpDownRes.Value);
            regt.Close();
          }
        }
        // Apply is disabled only after both keys are written; if any step throws, it stays enabled
        // so the user can try again.
        buttonApply.Enabled = false;
      }
      catch (Exception) {
      }
    }

    private void numericUpDownRes_ValueChanged(object sender, EventArgs e) {
      buttonApply.Enabled = true;
    }

  }
}
