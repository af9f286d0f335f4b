namespace Norvotor.Epm.Addins.Peregrine
{
    partial class FormInputBox
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputBox));
            this.LBL_inputtext = new System.Windows.Forms.Label();
            this.TB_inputtext = new System.Windows.Forms.TextBox();
            this.BTN_save = new System.Windows.Forms.Button();
            this.BTN_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LBL_inputtext
            // 
            this.LBL_inputtext.AutoSize = true;
            this.LBL_inputtext.Location = new System.Drawing.Point(12, 9);
            this.LBL_inputtext.Name = "LBL_inputtext";
            this.LBL_inputtext.Size = new System.Drawing.Size(47, 13);
            this.LBL_inputtext.TabIndex = 0;
            this.LBL_inputtext.Text = "Save As";
            // 
            // TB_inputtext
            // 
            this.TB_inputtext.Location = new System.Drawing.Point(12, 25);
            this.TB_inputtext.Name = "TB_inputtext";
            this.TB_inputtext.Size = new System.Drawing.Size(268, 20);
            this.TB_inputtext.TabIndex = 1;
            // 
            // BTN_save
            // 
            this.BTN_save.Location = new System.Drawing.Point(205, 49);
            this.BTN_save.Name = "BTN_save";
            this.BTN_save.Size = new System.Drawing.Size(75, 23);
            this.BTN_save.TabIndex = 2;
            this.BTN_save.Text = "Save";
            this.BTN_save.UseVisualStyleBackColor = true;
            this.BTN_save.Click += new System.EventHandler(this.BTN_save_Click);
            // 
            // BTN_cancel
            // 
            this.BTN_cancel.Location = new System.Drawing.Point(124, 48);
            this.BTN_cancel.Name = "BTN_cancel";
            this.BTN_cancel.Size = new System.Drawing.Size(75, 23);
            this.BTN_cancel.TabIndex = 3;
            this.BTN_cancel.Text = "Cancel";
            this.BTN_cancel.UseVisualStyleBackColor = true;
            this.BTN_cancel.Click += new System.EventHandler(this.BTN_cancel_Click);
            // 
            // FormInputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 84);
            this.Controls.Add(this.BTN_cancel);
            this.Controls.Add(this.BTN_save);
            this.Controls.Add(this.TB_inputtext);
            this.Controls.Add(this.LBL_inputtext);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormInputBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_InputBox";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LBL_inputtext;
        private System.Windows.Forms.TextBox TB_inputtext;
        private System.Windows.Forms.Button BTN_save;
        private System.Windows.Forms.Button BTN_cancel;




    }
}
