namespace RaldaTix {
  partial class PluginSettings {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginSettings));
      this.radioButtonDisable = new System.Windows.Forms.RadioButton();
      this.radioButtonAbout = new System.Windows.Forms.RadioButton();
      this.labelSep1 = new System.Windows.Forms.Label();
      this.buttonApply = new System.Windows.Forms.Button();
      this.textBoxInfo = new System.Windows.Forms.TextBox();
      this.labelInfo = new System.Windows.Forms.Label();
      this.buttonClose = new System.Windows.Forms.Button();
      this.textBoxUrl = new System.Windows.Forms.TextBox();
      this.labelUrl = new System.Windows.Forms.Label();
      this.labelImg = new System.Windows.Forms.Label();
      this.textBoxImg = new System.Windows.Forms.TextBox();
      this.buttonImg = new System.Windows.Forms.Button();
      this.pictureBoxImg = new System.Windows.Forms.PictureBox();
      this.labelPosX = new System.Windows.Forms.Label();
      this.numericUpDownPosX = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownPosY = new System.Windows.Forms.NumericUpDown();
      this.labelPosY = new System.Windows.Forms.Label();
      this.labelSep2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.numericUpDownRes = new System.Windows.Forms.NumericUpDown();
      this.labelSep3 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImg)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPosX)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPosY)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRes)).BeginInit();
      this.SuspendLayout();
      // 
      // radioButtonDisable
      // 
      this.radioButtonDisable.AccessibleDescription = null;
      this.radioButtonDisable.AccessibleName = null;
      resources.ApplyResources(this.radioButtonDisable, "radioButtonDisable");
      this.radioButtonDisable.BackColor = System.Drawing.Color.Transparent;
      this.radioButtonDisable.BackgroundImage = null;
      this.radioButtonDisable.Font = null;
      this.radioButtonDisable.Name = "radioButtonDisable";
      this.radioButtonDisable.TabStop = true;
      this.radioButtonDisable.UseVisualStyleBackColor = false;
      this.radioButtonDisable.CheckedChanged += new System.EventHandler(this.radioButtonDisable_CheckedChanged);
      // 
      // radioButtonAbout
      // 
      this.radioButtonAbout.AccessibleDescription = null;
      this.radioButtonAbout.AccessibleName = null;
      resources.ApplyResources(this.radioButtonAbout, "radioButtonAbout");
      this.radioButtonAbout.BackColor = System.Drawing.Color.Transparent;
      this.radioButtonAbout.BackgroundImage = null;
      this.radioButtonAbout.Font = null;
      this.radioButtonAbout.Name = "radioButtonAbout";
      this.radioButtonAbout.TabStop = true;
      this.radioButtonAbout.UseVisualStyleBackColor = false;
      this.radioButtonAbout.CheckedChanged += new System.EventHandler(this.radioButtonAbout_CheckedChanged);
      // 
      // labelSep1
      // 
      this.labelSep1.AccessibleDescription = null;
      this.labelSep1.AccessibleName = null;
      resources.ApplyResources(this.labelSep1, "labelSep1");
      this.labelSep1.BackColor = System.Drawing.SystemColors.Window;
      this.labelSep1.Font = null;
      this.labelSep1.Name = "labelSep1";
      // 
      // buttonApply
      // 
      this.buttonApply.AccessibleDescription = null;
      this.buttonApply.AccessibleName = null;
      resources.ApplyResources(this.buttonApply, "buttonApply");
      this.buttonApply.BackgroundImage = null;
      this.buttonApply.Font = null;
      this.buttonApply.Name = "buttonApply";
      this.buttonApply.UseVisualStyleBackColor = true;
      this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
      // 
      // textBoxInfo
      // 
      this.textBoxInfo.AccessibleDescription = null;
      this.textBoxInfo.AccessibleName = null;
      resources.ApplyResources(this.textBoxInfo, "textBoxInfo");
      this.textBoxInfo.BackgroundImage = null;
      this.textBoxInfo.Font = null;
      this.textBoxInfo.Name = "textBoxInfo";
      this.textBoxInfo.TextChanged += new System.EventHandler(this.textBoxInfo_TextChanged);
      // 
      // labelInfo
      // 
      this.labelInfo.AccessibleDescription = null;
      this.labelInfo.AccessibleName = null;
      resources.ApplyResources(this.labelInfo, "labelInfo");
      this.labelInfo.BackColor = System.Drawing.Color.Transparent;
      this.labelInfo.Font = null;
      this.labelInfo.Name = "labelInfo";
      // 
      // buttonClose
      // 
      this.buttonClose.AccessibleDescription = null;
      this.buttonClose.AccessibleName = null;
      resources.ApplyResources(this.buttonClose, "buttonClose");
      this.buttonClose.BackgroundImage = null;
      this.buttonClose.Font = null;
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.UseVisualStyleBackColor = true;
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      // 
      // textBoxUrl
      // 
      this.textBoxUrl.AccessibleDescription = null;
      this.textBoxUrl.AccessibleName = null;
      resources.ApplyResources(this.textBoxUrl, "textBoxUrl");
      this.textBoxUrl.BackgroundImage = null;
      this.textBoxUrl.Font = null;
      this.textBoxUrl.Name = "textBoxUrl";
      this.textBoxUrl.TextChanged += new System.EventHandler(this.textBoxUrl_TextChanged);
      // 
      // labelUrl
      // 
      this.labelUrl.AccessibleDescription = null;
      this.labelUrl.AccessibleName = null;
      resources.ApplyResources(this.labelUrl, "labelUrl");
      this.labelUrl.BackColor = System.Drawing.Color.Transparent;
      this.labelUrl.Font = null;
      this.labelUrl.Name = "labelUrl";
      // 
      // labelImg
      // 
      this.labelImg.AccessibleDescription = null;
      this.labelImg.AccessibleName = null;
      resources.ApplyResources(this.labelImg, "labelImg");
      this.labelImg.BackColor = System.Drawing.Color.Transparent;
      this.labelImg.Font = null;
      this.labelImg.Name = "labelImg";
      // 
      // textBoxImg
      // 
      this.textBoxImg.AccessibleDescription = null;
      this.textBoxImg.AccessibleName = null;
      resources.ApplyResources(this.textBoxImg, "textBoxImg");
      this.textBoxImg.BackgroundImage = null;
      this.textBoxImg.Font = null;
      this.textBoxImg.Name = "textBoxImg";
      this.textBoxImg.TextChanged += new System.EventHandler(this.textBoxImg_TextChanged);
      // 
      // buttonImg
      // 
      this.buttonImg.AccessibleDescription = null;
      this.buttonImg.AccessibleName = null;
      resources.ApplyResources(this.buttonImg, "buttonImg");
      this.buttonImg.BackgroundImage = null;
      this.buttonImg.Font = null;
      this.buttonImg.Name = "buttonImg";
      this.buttonImg.UseVisualStyleBackColor = true;
      this.buttonImg.Click += new System.EventHandler(this.buttonImg_Click);
      // 
      // pictureBoxImg
      // 
      this.pictureBoxImg.AccessibleDescription = null;
      this.pictureBoxImg.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxImg, "pictureBoxImg");
      this.pictureBoxImg.BackgroundImage = null;
      this.pictureBoxImg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.pictureBoxImg.Font = null;
      this.pictureBoxImg.ImageLocation = null;
      this.pictureBoxImg.Name = "pictureBoxImg";
      this.pictureBoxImg.TabStop = false;
      // 
      // labelPosX
      // 
      this.labelPosX.AccessibleDescription = null;
      this.labelPosX.AccessibleName = null;
      resources.ApplyResources(this.labelPosX, "labelPosX");
      this.labelPosX.BackColor = System.Drawing.Color.Transparent;
      this.labelPosX.Font = null;
      this.labelPosX.Name = "labelPosX";
      // 
      // numericUpDownPosX
      // 
      this.numericUpDownPosX.AccessibleDescription = null;
      this.numericUpDownPosX.AccessibleName = null;
      resources.ApplyResources(this.numericUpDownPosX, "numericUpDownPosX");
      this.numericUpDownPosX.Font = null;
      this.numericUpDownPosX.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
      this.numericUpDownPosX.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.numericUpDownPosX.Name = "numericUpDownPosX";
      this.numericUpDownPosX.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.numericUpDownPosX.ValueChanged += new System.EventHandler(this.numericUpDownPosX_ValueChanged);
      // 
      // numericUpDownPosY
      // 
      this.numericUpDownPosY.AccessibleDescription = null;
      this.numericUpDownPosY.AccessibleName = null;
      resources.ApplyResources(this.numericUpDownPosY, "numericUpDownPosY");
      this.numericUpDownPosY.Font = null;
      this.numericUpDownPosY.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
      this.numericUpDownPosY.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.numericUpDownPosY.Name = "numericUpDownPosY";
      this.numericUpDownPosY.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.numericUpDownPosY.ValueChanged += new System.EventHandler(this.numericUpDownPosY_ValueChanged);
      // 
      // labelPosY
      // 
      this.labelPosY.AccessibleDescription = null;
      this.labelPosY.AccessibleName = null;
      resources.ApplyResources(this.labelPosY, "labelPosY");
      this.labelPosY.BackColor = System.Drawing.Color.Transparent;
      this.labelPosY.Font = null;
      this.labelPosY.Name = "labelPosY";
      // 
      // labelSep2
      // 
      this.labelSep2.AccessibleDescription = null;
      this.labelSep2.AccessibleName = null;
      resources.ApplyResources(this.labelSep2, "labelSep2");
      this.labelSep2.BackColor = System.Drawing.SystemColors.Window;
      this.labelSep2.Font = null;
      this.labelSep2.Name = "labelSep2";
      // 
      // label1
      // 
      this.label1.AccessibleDescription = null;
      this.label1.AccessibleName = null;
      resources.ApplyResources(this.label1, "label1");
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Font = null;
      this.label1.Name = "label1";
      // 
      // numericUpDownRes
      // 
      this.numericUpDownRes.AccessibleDescription = null;
      this.numericUpDownRes.AccessibleName = null;
      resources.ApplyResources(this.numericUpDownRes, "numericUpDownRes");
      this.numericUpDownRes.Font = null;
      this.numericUpDownRes.Maximum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
      this.numericUpDownRes.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            0});
      this.numericUpDownRes.Name = "numericUpDownRes";
      this.numericUpDownRes.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
      this.numericUpDownRes.ValueChanged += new System.EventHandler(this.numericUpDownRes_ValueChanged);
      // 
      // labelSep3
      // 
      this.labelSep3.AccessibleDescription = null;
      this.labelSep3.AccessibleName = null;
      resources.ApplyResources(this.labelSep3, "labelSep3");
      this.labelSep3.BackColor = System.Drawing.SystemColors.Window;
      this.labelSep3.Font = null;
      this.labelSep3.Name = "labelSep3";
      // 
      // PluginSettings
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.Controls.Add(this.labelSep3);
      this.Controls.Add(this.numericUpDownRes);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.labelSep2);
      this.Controls.Add(this.numericUpDownPosY);
      this.Controls.Add(this.labelPosY);
      this.Controls.Add(this.numericUpDownPosX);
      this.Controls.Add(this.labelPosX);
      this.Controls.Add(this.pictureBoxImg);
      this.Controls.Add(this.buttonImg);
      this.Controls.Add(this.textBoxImg);
      this.Controls.Add(this.labelImg);
      this.Controls.Add(this.textBoxUrl);
      this.Controls.Add(this.labelUrl);
      this.Controls.Add(this.buttonApply);
      this.Controls.Add(this.buttonClose);
      this.Controls.Add(this.textBoxInfo);
      this.Controls.Add(this.labelInfo);
      this.Controls.Add(this.labelSep1);
      this.Controls.Add(this.radioButtonAbout);
      this.Controls.Add(this.radioButtonDisable);
      this.Font = null;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PluginSettings";
      this.Load += new System.EventHandler(this.PluginSettings_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImg)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPosX)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPosY)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRes)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.RadioButton radioButtonDisable;
    private System.Windows.Forms.RadioButton radioButtonAbout;
    private System.Windows.Forms.Label labelSep1;
    private System.Windows.Forms.Button buttonApply;
    private System.Windows.Forms.TextBox textBoxInfo;
    private System.Windows.Forms.Label labelInfo;
    private System.Windows.Forms.Button buttonClose;
    private System.Windows.Forms.TextBox textBoxUrl;
    private System.Windows.Forms.Label labelUrl;
    private System.Windows.Forms.Label labelImg;
    private System.Windows.Forms.TextBox textBoxImg;
    private System.Windows.Forms.Button buttonImg;
    private System.Windows.Forms.PictureBox pictureBoxImg;
    private System.Windows.Forms.Label labelPosX;
    private System.Windows.Forms.NumericUpDown numericUpDownPosX;
    private System.Windows.Forms.NumericUpDown numericUpDownPosY;
    private System.Windows.Forms.Label labelPosY;
    private System.Windows.Forms.Label labelSep2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown numericUpDownRes;
    private System.Windows.Forms.Label labelSep3;

  }
}
