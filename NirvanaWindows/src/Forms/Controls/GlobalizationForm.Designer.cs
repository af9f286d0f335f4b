namespace Nirvana.Windows.Forms.Controls
{
    partial class GlobalizationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.TranslationTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // TranslationTableLayoutPanel
            // 
            this.TranslationTableLayoutPanel.ColumnCount = 2;
            this.TranslationTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TranslationTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TranslationTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TranslationTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.TranslationTableLayoutPanel.Name = "TranslationTableLayoutPanel";
            this.TranslationTableLayoutPanel.RowCount = 2;
            this.TranslationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TranslationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TranslationTableLayoutPanel.Size = new System.Drawing.Size(670, 100);
            this.TranslationTableLayoutPanel.TabIndex = 0;
            // 
            // GlobalizationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(670, 100);
            this.Controls.Add(this.TranslationTableLayoutPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GlobalizationForm";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel TranslationTableLayoutPanel;
    }
}
