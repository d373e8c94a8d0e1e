/*
 * Shows a row of clickable labels inside a one-pixel dark border, each carrying a caller-supplied
 * tag and click handler. Callers build the trail from its last item backwards through
 * AddBreadcrumbToStart, optionally bracketed by BeginUpdate and EndUpdate, and reset it with
 * ClearBreadcrumbs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dravidor.Windows {
  /// <summary>
  /// Breadcrumb control /generic. Allows to assing tag for each piece.
  /// </summary>
  public class CtlBreadcrumb : Dravidor.Windows.Base.UserControlBase {
    private Panel pnlFlowBorder;
    public PnlFlow pnlFlow;
    private System.ComponentModel.IContainer components = null;

    

    public CtlBreadcrumb() {
      InitializeComponent();
    }

    #region Methods: Public

    /// <summary>
    /// Pair with EndUpdate; both do nothing once pnlFlow is disposed.
    /// </summary>
    public void BeginUpdate() {
      if (pnlFlow.IsDisposed) return;
      pnlFlow.SuspendDrawing();
    }

    public void EndUpdate() {
      if (pnlFlow.IsDisposed) return;
      pnlFlow.ResumeDrawing();
    }

    /// <summary>
    /// Clears breadcrumbs.
    /// </summary>
    public void ClearBreadcrumbs() {
      if (pnlFlow.IsDisposed) return;
      pnlFlow.Controls.Clear();
    }

    /// <summary>
    /// Adds next breadcrumb bar to left (beginning).
    /// </summary>
    /// <param name="text">Bar label.</param>
    /// <param name="tag">Tag for this breadcrumb bar.</param>
    public void AddBreadcrumbToStart(string text, object tag, EventHandler click) {
      var c = new LblButton();
      // Fits the button to the panel's inner height; with height 21 and no padding it is 21 high,
      // and MinimumSize keeps AutoSize from shrinking it.
      c.Height = pnlFlow.Height - pnlFlow.Padding.Top - pnlFlow.Padding.Bottom;
      c.Width = 0;
      c.MinimumSize = new System.Drawing.Size(0, c.Height);
      c.AutoSize = true;
      c.Margin = new Padding(0);
      c.Padding = new Padding(1, 2, 1, 0);
      c.Text = text;
      c.Tag = tag;
      c.Click += click;

      // The first crumb gets no separator; each later one adds a ">" between itself and the older
      // items.
      if (pnlFlow.Controls.Count > 0) {
        var c2 = new LblLabel();
        c2.AutoSize = true;
        c2.ForeColor = System.Drawing.SystemColors.GrayText;
        c2.Margin = new Padding(0);
        c2.Padding = new Padding(1);
        c2.Text = ">";
        pnlFlow.Controls.Add(c2);
        c2.BringToFront();
      }

      pnlFlow.Controls.Add(c);
      // BringToFront puts each control at index 0, so the new button lands ahead of its separator.
      c.BringToFront();
    }

    public void AddBreadcrumbToStart(TreeNode node, EventHandler click) {
      AddBreadcrumbToStart(node.Text, node, click);
    }

    #endregion Methods: Public

    #region Dispose / InitializeComponent

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.pnlFlowBorder = new System.Windows.Forms.Panel();
      this.pnlFlow = new System.Windows.Forms.PnlFlow();
      this.pnlFlowBorder.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlFlowBorder
      // 
      this.pnlFlowBorder.BackColor = System.Drawing.SystemColors.ControlDark;
      this.pnlFlowBorder.Controls.Add(this.pnlFlow);
      this.pnlFlowBorder.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlFlowBorder.Location = new System.Drawing.Point(0, 0);
      this.pnlFlowBorder.Name = "pnlFlowBorder";
      this.pnlFlowBorder.Padding = new System.Windows.Forms.Padding(1);
      this.pnlFlowBorder.Size = new System.Drawing.Size(150, 23);
      this.pnlFlowBorder.TabIndex = 0;
      // 
      // pnlFlow
      // 
      this.pnlFlow.BackColor = System.Drawing.SystemColors.Window;
      this.pnlFlow.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlFlow.Location = new System.Drawing.Point(1, 1);
      this.pnlFlow.Name = "pnlFlow";
      this.pnlFlow.Size = new System.Drawing.Size(148, 21);
      this.pnlFlow.TabIndex = 0;
      this.pnlFlow.WrapContents = false;
      // 
      // CtlBreadcrumb
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlFlowBorder);
      this.Name = "CtlBreadcrumb";
      this.Size = new System.Drawing.Size(150, 23);
      this.pnlFlowBorder.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion Dispose / InitializeComponent
  }
}
