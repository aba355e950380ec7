/*
 * Builds a fixed-size password prompt in code, without a designer: one label shows the login ID, a
 * masked text box takes the password and a check box offers to save it. OK and Cancel carry their
 * DialogResult, so clicking either closes the modal dialog with that result. The caller then reads
 * Password and SavePassword.
 */
using System.Drawing;
using System.Windows.Forms;
using Cyteren.WinClient.Properties;

namespace Cyteren.WinClient.Forms {

  /// <summary>
  /// Asks for the password of the configured login when none is saved.
  /// </summary>
  public class LoginDialog : Form {

    private readonly TextBox passwordTextBox = new TextBox();
    private readonly CheckBox savePasswordCheckBox = new CheckBox();

    public LoginDialog(string loginId) {
      Label loginIdLabel = new Label { Text = "Login ID:", Location = new Point(12, 15), AutoSize = true };
      Label loginIdValue = new Label { Text = loginId, Location = new Point(100, 15), AutoSize = true };
      Label passwordLabel = new Label { Text = "Password:", Location = new Point(12, 41), AutoSize = true };
      passwordTextBox.Location = new Point(100, 38);
      passwordTextBox.Size = new Size(188, 20);
      // Typed characters show as the system's password character.
      passwordTextBox.UseSystemPasswordChar = true;
      savePasswordCheckBox.Text = "Save password";
      savePasswordCheckBox.Location = new Point(100, 64);
      savePasswordCheckBox.AutoSize = true;
      Button buttonOK = new Button {
        Text = "OK", DialogResult = DialogResult.OK, Location = new Point(132, 94), Size = new Size(75, 23)
      };
      Button buttonCancel = new Button {
        Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 94), Size = new Size(75, 23)
      };

      Controls.AddRange(new Control[] {
        loginIdLabel, loginIdValue, passwordLabel, passwordTextBox, savePasswordCheckBox, buttonOK, buttonCancel
      });
      // Enter presses OK and Escape presses Cancel.
      AcceptButton = buttonOK;
      CancelButton = buttonCancel;
      ClientSize = new Size(300, 129);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      StartPosition = FormStartPosition.CenterScreen;
      Text = Resources.Program_Name;
      Icon = Resources.icon_program;
    }

    public string Password {
      // Returned as typed, not trimmed; empty when nothing was entered.
      get { return passwordTextBox.Text; }
    }

    public bool SavePassword {
      // Unchecked unless the user ticks it.
      get { return savePasswordCheckBox.Checked; }
    }
  }
}
