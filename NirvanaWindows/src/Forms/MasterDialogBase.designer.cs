namespace Nirvana.Windows.Forms
{
    partial class MasterDialogBase
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._panelContent = new System.Windows.Forms.Panel();
            this._buttonOk = new System.Windows.Forms.Button();
            this._checkBoxRestart = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this._panelContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panelContent.Location = new System.Drawing.Point(12, 12);
            this._panelContent.Name = "panelContent";
            this._panelContent.Size = new System.Drawing.Size(268, 210);
            this._panelContent.TabIndex = 0;
            // 
            // buttonOk
            // 
            this._buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOk.Location = new System.Drawing.Point(204, 238);
            this._buttonOk.Name = "buttonOk";
            this._buttonOk.Size = new System.Drawing.Size(75, 23);
            this._buttonOk.TabIndex = 1;
            this._buttonOk.Text = "Ok";
            this._buttonOk.UseVisualStyleBackColor = true;
            this._buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // checkBoxRestart
            // 
            this._checkBoxRestart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._checkBoxRestart.AutoSize = true;
            this._checkBoxRestart.Location = new System.Drawing.Point(12, 238);
            this._checkBoxRestart.Name = "checkBoxRestart";
            this._checkBoxRestart.Size = new System.Drawing.Size(60, 17);
            this._checkBoxRestart.TabIndex = 2;
            this._checkBoxRestart.Text = "Restart";
            this._checkBoxRestart.UseVisualStyleBackColor = true;
            // 
            // MasterDialogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this._checkBoxRestart);
            this.Controls.Add(this._buttonOk);
            this.Controls.Add(this._panelContent);
            this.Name = "MasterDialogBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _buttonOk;
        private System.Windows.Forms.CheckBox _checkBoxRestart;
        private System.Windows.Forms.Panel _panelContent;
    }
}
