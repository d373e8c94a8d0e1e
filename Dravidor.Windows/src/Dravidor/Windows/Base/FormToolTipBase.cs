/*
 * Borderless tool-tip style form that draws its own one-pixel outline. The constructor fixes the
 * font and turns off scaling, the border, the caption boxes and the taskbar entry. The `new`
 * properties re-declare those settings only to give them matching designer defaults. OnPaint draws
 * a rounded path when CreateRoundedRectangleOnPaint is overridden to true, and a plain rectangle
 * otherwise. A subclass that wants rounded corners also calls CreateRoundedRectangleRegion, which
 * clips the window itself.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Dravidor.Windows.Base;

public class FormToolTipBase : Form {
    [DllImport("Gdi32.dll")]
    private static extern IntPtr CreateRoundRectRgn(
        int nLeftRect, int nTopRect, int nRightRect, int nBottomRect,
        int nWidthEllipse, int nHeightEllipse
    );

    [DllImport("Gdi32.dll")]
    private static extern bool DeleteObject(IntPtr hObject);

    private Pen m_pen = new Pen(SystemColors.ControlDarkDark);

    private System.ComponentModel.IContainer components = null;

    public FormToolTipBase() {
        // The font is set before InitializeComponent and scaling is turned off, so the form keeps
        // its size instead of scaling to the font.
        this.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 9);
        InitializeComponent();
        AutoScaleMode = AutoScaleMode.None;
        FormBorderStyle = FormBorderStyle.None;
        ControlBox = false;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
    }

    protected void CreateRoundedRectangleRegion() {
        // CreateRoundRectRgn excludes its right and bottom coordinates, hence the +1 to cover the
        // full width and height.
        IntPtr hrgn = CreateRoundRectRgn(0, 0, Width + 1, Height + 1, 4, 4);
        try {
            var oldRegion = Region;
            // Region.FromHrgn builds a managed region from the handle. The GDI handle stays the
            // caller's, so the finally block deletes it. The old region is disposed only after the
            // new one is set.
            Region = Region.FromHrgn(hrgn);
            oldRegion?.Dispose();
        }
        finally {
            DeleteObject(hrgn);
        }
    }

    protected virtual bool CreateRoundedRectangleOnPaint => false;

    protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);

        if (CreateRoundedRectangleOnPaint) {
            // Width - 1 and Height - 1 keep the one-pixel outline inside the client area.
            var path = RoundedRectangle.Create(0, 0, Width - 1, Height - 1, 3);
            e.Graphics.DrawPath(m_pen, path);
        }
        else {
            var size = this.Size;
            var rectangle = new Rectangle(0, 0, size.Width - 1, size.Height - 1);
            var pen = new Pen(SystemColors.ControlDark, 1);
            e.Graphics.DrawRectangle(pen, rectangle);
        }
    }

    /// <summary>
    /// Each `new` property only forwards to the base property. It exists so the DefaultValue
    /// attribute matches the constructor's settings and the designer does not write them out.
    /// </summary>
    [DefaultValue(FormBorderStyle.None)]
    public new FormBorderStyle FormBorderStyle {
        get => base.FormBorderStyle;
        set => base.FormBorderStyle = value;
    }

    [DefaultValue(false)]
    public new bool ControlBox {
        get => base.ControlBox;
        set => base.ControlBox = value;
    }

    [DefaultValue(false)]
    public new bool MaximizeBox {
        get => base.MaximizeBox;
        set => base.MaximizeBox = value;
    }

    [DefaultValue(false)]
    public new bool MinimizeBox {
        get => base.MinimizeBox;
        set => base.MinimizeBox = value;
    }

    [DefaultValue(false)]
    public new bool ShowIcon {
        get => base.ShowIcon;
        set => base.ShowIcon = value;
    }

    [DefaultValue(false)]
    public new bool ShowInTaskbar {
        get => base.ShowInTaskbar;
        set => base.ShowInTaskbar = value;
    }

    #region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.SuspendLayout();
        // 
        // FormToolTipBase
        // 
        ClientSize = new System.Drawing.Size(250, 200);
        ControlBox = false;
        FormBorderStyle = FormBorderStyle.None;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormToolTipBase";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        Text = "FormToolTipBase";
        this.ResumeLayout(false);
    }

    #endregion
}
