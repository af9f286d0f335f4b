namespace Nirvana.Windows.Forms
{
    partial class MasterFormBase
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MasterFormBase
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "MasterFormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "";

        }
    }
}
