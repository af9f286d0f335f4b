namespace Norvotor.Epm.Addins.Peregrine
{
    partial class FormMessageCenter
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMessageCenter));
            this.DG_message = new System.Windows.Forms.DataGridView();
            this.BTN_Detail = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DG_message)).BeginInit();
            this.SuspendLayout();
            // 
            // DG_message
            // 
            this.DG_message.AllowUserToAddRows = false;
            this.DG_message.AllowUserToDeleteRows = false;
            this.DG_message.AllowUserToOrderColumns = true;
            this.DG_message.AllowUserToResizeColumns = false;
            this.DG_message.AllowUserToResizeRows = false;
            this.DG_message.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DG_message.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_message.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DG_message.DefaultCellStyle = dataGridViewCellStyle1;
            this.DG_message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DG_message.Location = new System.Drawing.Point(0, 0);
            this.DG_message.Name = "DG_message";
            this.DG_message.ReadOnly = true;
            this.DG_message.ShowCellErrors = false;
            this.DG_message.ShowCellToolTips = false;
            this.DG_message.ShowEditingIcon = false;
            this.DG_message.ShowRowErrors = false;
            this.DG_message.Size = new System.Drawing.Size(460, 289);
            this.DG_message.TabIndex = 0;
            // 
            // BTN_Detail
            // 
            this.BTN_Detail.Location = new System.Drawing.Point(331, 249);
            this.BTN_Detail.Name = "BTN_Detail";
            this.BTN_Detail.Size = new System.Drawing.Size(106, 23);
            this.BTN_Detail.TabIndex = 1;
            this.BTN_Detail.Text = "Update Details";
            this.BTN_Detail.UseVisualStyleBackColor = true;
            this.BTN_Detail.Visible = false;
            this.BTN_Detail.Click += new System.EventHandler(this.BTN_Detail_Click);
            // 
            // FormMessageCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 289);
            this.Controls.Add(this.BTN_Detail);
            this.Controls.Add(this.DG_message);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(466, 321);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(466, 321);
            this.Name = "FormMessageCenter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Message Center";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.DG_message)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView DG_message;
        private System.Windows.Forms.Button BTN_Detail;

    }
}
