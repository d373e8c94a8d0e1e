namespace RalnoVel.TelriRex.WindowsUI
{
    partial class FormDrawingList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ctlDrawingList = new CtlDrawingList();
            this.SuspendLayout();
            // 
            // ctlDrawingList
            // 
            this.ctlDrawingList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDrawingList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ctlDrawingList.Location = new System.Drawing.Point(6, 6);
            this.ctlDrawingList.Name = "ctlDrawingList";
            this.ctlDrawingList.Size = new System.Drawing.Size(612, 429);
            this.ctlDrawingList.TabIndex = 0;
            // 
            // FormDrawingList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.ctlDrawingList);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormDrawingList";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Text = "Drawing list";
            this.ResumeLayout(false);
        }

        private CtlDrawingList ctlDrawingList;
    }
}
