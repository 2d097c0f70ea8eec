namespace iTube
{
    partial class FormConfig
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelItunes = new System.Windows.Forms.Label();
            this.textBoxItunes = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.groupBoxNico = new System.Windows.Forms.GroupBox();
            this.labelNicoId = new System.Windows.Forms.Label();
            this.textBoxNicoId = new System.Windows.Forms.TextBox();
            this.labelNicoPw = new System.Windows.Forms.Label();
            this.textBoxNicoPw = new System.Windows.Forms.TextBox();
            this.groupBoxFc2 = new System.Windows.Forms.GroupBox();
            this.labelFc2Id = new System.Windows.Forms.Label();
            this.textBoxFc2Id = new System.Windows.Forms.TextBox();
            this.labelFc2Pw = new System.Windows.Forms.Label();
            this.textBoxFc2Pw = new System.Windows.Forms.TextBox();
            this.labelVolume = new System.Windows.Forms.Label();
            this.comboBoxVolume = new System.Windows.Forms.ComboBox();
            this.labelHomepage = new System.Windows.Forms.Label();
            this.comboBoxHomepage = new System.Windows.Forms.ComboBox();
            this.groupBoxCodec = new System.Windows.Forms.GroupBox();
            this.radioButtonH264 = new System.Windows.Forms.RadioButton();
            this.radioButtonMpeg4 = new System.Windows.Forms.RadioButton();
            this.checkBoxHanten = new System.Windows.Forms.CheckBox();
            this.checkBoxWebm = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBoxNico.SuspendLayout();
            this.groupBoxFc2.SuspendLayout();
            this.groupBoxCodec.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelItunes
            // 
            this.labelItunes.AutoSize = true;
            this.labelItunes.Location = new System.Drawing.Point(12, 17);
            this.labelItunes.Name = "labelItunes";
            this.labelItunes.Size = new System.Drawing.Size(77, 12);
            this.labelItunes.TabIndex = 0;
            this.labelItunes.Text = "iTunes 保存先";
            // 
            // textBoxItunes
            // 
            this.textBoxItunes.Location = new System.Drawing.Point(118, 14);
            this.textBoxItunes.Name = "textBoxItunes";
            this.textBoxItunes.Size = new System.Drawing.Size(220, 19);
            this.textBoxItunes.TabIndex = 1;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(344, 12);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(68, 23);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "参照…";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // groupBoxNico
            // 
            this.groupBoxNico.Controls.Add(this.labelNicoId);
            this.groupBoxNico.Controls.Add(this.textBoxNicoId);
            this.groupBoxNico.Controls.Add(this.labelNicoPw);
            this.groupBoxNico.Controls.Add(this.textBoxNicoPw);
            this.groupBoxNico.Location = new System.Drawing.Point(12, 45);
            this.groupBoxNico.Name = "groupBoxNico";
            this.groupBoxNico.Size = new System.Drawing.Size(400, 75);
            this.groupBoxNico.TabIndex = 3;
            this.groupBoxNico.TabStop = false;
            this.groupBoxNico.Text = "ニコニコ動画";
            // 
            // labelNicoId
            // 
            this.labelNicoId.AutoSize = true;
            this.labelNicoId.Location = new System.Drawing.Point(10, 22);
            this.labelNicoId.Name = "labelNicoId";
            this.labelNicoId.Size = new System.Drawing.Size(79, 12);
            this.labelNicoId.TabIndex = 0;
            this.labelNicoId.Text = "メールアドレス";
            // 
            // textBoxNicoId
            // 
            this.textBoxNicoId.Location = new System.Drawing.Point(106, 19);
            this.textBoxNicoId.Name = "textBoxNicoId";
            this.textBoxNicoId.Size = new System.Drawing.Size(280, 19);
            this.textBoxNicoId.TabIndex = 1;
            // 
            // labelNicoPw
            // 
            this.labelNicoPw.AutoSize = true;
            this.labelNicoPw.Location = new System.Drawing.Point(10, 47);
            this.labelNicoPw.Name = "labelNicoPw";
            this.labelNicoPw.Size = new System.Drawing.Size(52, 12);
            this.labelNicoPw.TabIndex = 2;
            this.labelNicoPw.Text = "パスワード";
            // 
            // textBoxNicoPw
            // 
            this.textBoxNicoPw.Location = new System.Drawing.Point(106, 44);
            this.textBoxNicoPw.Name = "textBoxNicoPw";
            this.textBoxNicoPw.PasswordChar = '*';
            this.textBoxNicoPw.Size = new System.Drawing.Size(280, 19);
            this.textBoxNicoPw.TabIndex = 3;
            // 
            // groupBoxFc2
            // 
            this.groupBoxFc2.Controls.Add(this.labelFc2Id);
            this.groupBoxFc2.Controls.Add(this.textBoxFc2Id);
            this.groupBoxFc2.Controls.Add(this.labelFc2Pw);
            this.groupBoxFc2.Controls.Add(this.textBoxFc2Pw);
            this.groupBoxFc2.Location = new System.Drawing.Point(12, 126);
            this.groupBoxFc2.Name = "groupBoxFc2";
            this.groupBoxFc2.Size = new System.Drawing.Size(400, 75);
            this.groupBoxFc2.TabIndex = 4;
            this.groupBoxFc2.TabStop = false;
            this.groupBoxFc2.Text = "FC2動画";
            // 
            // labelFc2Id
            // 
            this.labelFc2Id.AutoSize = true;
            this.labelFc2Id.Location = new System.Drawing.Point(10, 22);
            this.labelFc2Id.Name = "labelFc2Id";
            this.labelFc2Id.Size = new System.Drawing.Size(79, 12);
            this.labelFc2Id.TabIndex = 0;
            this.labelFc2Id.Text = "メールアドレス";
            // 
            // textBoxFc2Id
            // 
            this.textBoxFc2Id.Location = new System.Drawing.Point(106, 19);
            this.textBoxFc2Id.Name = "textBoxFc2Id";
            this.textBoxFc2Id.Size = new System.Drawing.Size(280, 19);
            this.textBoxFc2Id.TabIndex = 1;
            // 
            // labelFc2Pw
            // 
            this.labelFc2Pw.AutoSize = true;
            this.labelFc2Pw.Location = new System.Drawing.Point(10, 47);
            this.labelFc2Pw.Name = "labelFc2Pw";
            this.labelFc2Pw.Size = new System.Drawing.Size(52, 12);
            this.labelFc2Pw.TabIndex = 2;
            this.labelFc2Pw.Text = "パスワード";
            // 
            // textBoxFc2Pw
            // 
            this.textBoxFc2Pw.Location = new System.Drawing.Point(106, 44);
            this.textBoxFc2Pw.Name = "textBoxFc2Pw";
            this.textBoxFc2Pw.PasswordChar = '*';
            this.textBoxFc2Pw.Size = new System.Drawing.Size(280, 19);
            this.textBoxFc2Pw.TabIndex = 3;
            // 
            // labelVolume
            // 
            this.labelVolume.AutoSize = true;
            this.labelVolume.Location = new System.Drawing.Point(12, 213);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(29, 12);
            this.labelVolume.TabIndex = 5;
            this.labelVolume.Text = "音量";
            // 
            // comboBoxVolume
            // 
            this.comboBoxVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVolume.FormattingEnabled = true;
            this.comboBoxVolume.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxVolume.Location = new System.Drawing.Point(118, 210);
            this.comboBoxVolume.Name = "comboBoxVolume";
            this.comboBoxVolume.Size = new System.Drawing.Size(60, 20);
            this.comboBoxVolume.TabIndex = 6;
            // 
            // labelHomepage
            // 
            this.labelHomepage.AutoSize = true;
            this.labelHomepage.Location = new System.Drawing.Point(12, 240);
            this.labelHomepage.Name = "labelHomepage";
            this.labelHomepage.Size = new System.Drawing.Size(64, 12);
            this.labelHomepage.TabIndex = 7;
            this.labelHomepage.Text = "ホームページ";
            // 
            // comboBoxHomepage
            // 
            this.comboBoxHomepage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHomepage.FormattingEnabled = true;
            this.comboBoxHomepage.Items.AddRange(new object[] {
            "YouTube",
            "Google Video",
            "ニコニコ動画",
            "Dailymotion",
            "USTREAM",
            "FC2動画"});
            this.comboBoxHomepage.Location = new System.Drawing.Point(118, 237);
            this.comboBoxHomepage.Name = "comboBoxHomepage";
            this.comboBoxHomepage.Size = new System.Drawing.Size(160, 20);
            this.comboBoxHomepage.TabIndex = 8;
            // 
            // groupBoxCodec
            // 
            this.groupBoxCodec.Controls.Add(this.radioButtonH264);
            this.groupBoxCodec.Controls.Add(this.radioButtonMpeg4);
            this.groupBoxCodec.Location = new System.Drawing.Point(12, 266);
            this.groupBoxCodec.Name = "groupBoxCodec";
            this.groupBoxCodec.Size = new System.Drawing.Size(400, 48);
            this.groupBoxCodec.TabIndex = 9;
            this.groupBoxCodec.TabStop = false;
            this.groupBoxCodec.Text = "ビデオコーデック";
            // 
            // radioButtonH264
            // 
            this.radioButtonH264.AutoSize = true;
            this.radioButtonH264.Location = new System.Drawing.Point(12, 20);
            this.radioButtonH264.Name = "radioButtonH264";
            this.radioButtonH264.Size = new System.Drawing.Size(53, 16);
            this.radioButtonH264.TabIndex = 0;
            this.radioButtonH264.TabStop = true;
            this.radioButtonH264.Text = "H.264";
            this.radioButtonH264.UseVisualStyleBackColor = true;
            // 
            // radioButtonMpeg4
            // 
            this.radioButtonMpeg4.AutoSize = true;
            this.radioButtonMpeg4.Location = new System.Drawing.Point(120, 20);
            this.radioButtonMpeg4.Name = "radioButtonMpeg4";
            this.radioButtonMpeg4.Size = new System.Drawing.Size(63, 16);
            this.radioButtonMpeg4.TabIndex = 1;
            this.radioButtonMpeg4.TabStop = true;
            this.radioButtonMpeg4.Text = "MPEG-4";
            this.radioButtonMpeg4.UseVisualStyleBackColor = true;
            // 
            // checkBoxHanten
            // 
            this.checkBoxHanten.AutoSize = true;
            this.checkBoxHanten.Location = new System.Drawing.Point(12, 324);
            this.checkBoxHanten.Name = "checkBoxHanten";
            this.checkBoxHanten.Size = new System.Drawing.Size(72, 16);
            this.checkBoxHanten.TabIndex = 10;
            this.checkBoxHanten.Text = "左右反転";
            this.checkBoxHanten.UseVisualStyleBackColor = true;
            // 
            // checkBoxWebm
            // 
            this.checkBoxWebm.AutoSize = true;
            this.checkBoxWebm.Location = new System.Drawing.Point(12, 348);
            this.checkBoxWebm.Name = "checkBoxWebm";
            this.checkBoxWebm.Size = new System.Drawing.Size(163, 16);
            this.checkBoxWebm.TabIndex = 11;
            this.checkBoxWebm.Text = "YouTube の WebM を含める";
            this.checkBoxWebm.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(256, 380);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(337, 380);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "iTunes 保存先のフォルダーを選んでください。";
            // 
            // FormConfig
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(424, 415);
            this.Controls.Add(this.labelItunes);
            this.Controls.Add(this.textBoxItunes);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.groupBoxNico);
            this.Controls.Add(this.groupBoxFc2);
            this.Controls.Add(this.labelVolume);
            this.Controls.Add(this.comboBoxVolume);
            this.Controls.Add(this.labelHomepage);
            this.Controls.Add(this.comboBoxHomepage);
            this.Controls.Add(this.groupBoxCodec);
            this.Controls.Add(this.checkBoxHanten);
            this.Controls.Add(this.checkBoxWebm);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.FormConfig_Load);
            this.groupBoxNico.ResumeLayout(false);
            this.groupBoxNico.PerformLayout();
            this.groupBoxFc2.ResumeLayout(false);
            this.groupBoxFc2.PerformLayout();
            this.groupBoxCodec.ResumeLayout(false);
            this.groupBoxCodec.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelItunes;
        private System.Windows.Forms.TextBox textBoxItunes;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.GroupBox groupBoxNico;
        private System.Windows.Forms.Label labelNicoId;
        private System.Windows.Forms.TextBox textBoxNicoId;
        private System.Windows.Forms.Label labelNicoPw;
        private System.Windows.Forms.TextBox textBoxNicoPw;
        private System.Windows.Forms.GroupBox groupBoxFc2;
        private System.Windows.Forms.Label labelFc2Id;
        private System.Windows.Forms.TextBox textBoxFc2Id;
        private System.Windows.Forms.Label labelFc2Pw;
        private System.Windows.Forms.TextBox textBoxFc2Pw;
        private System.Windows.Forms.Label labelVolume;
        private System.Windows.Forms.ComboBox comboBoxVolume;
        private System.Windows.Forms.Label labelHomepage;
        private System.Windows.Forms.ComboBox comboBoxHomepage;
        private System.Windows.Forms.GroupBox groupBoxCodec;
        private System.Windows.Forms.RadioButton radioButtonH264;
        private System.Windows.Forms.RadioButton radioButtonMpeg4;
        private System.Windows.Forms.CheckBox checkBoxHanten;
        private System.Windows.Forms.CheckBox checkBoxWebm;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
