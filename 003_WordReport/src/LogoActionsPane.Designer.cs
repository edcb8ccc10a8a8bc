namespace WordReport
{
partial class LogoActionsPane
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogoActionsPane));
        this.pboxLogo = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.pboxLogo)).BeginInit();
        this.SuspendLayout();
        //
        // pboxLogo
        //
        this.pboxLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.pboxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pboxLogo.Image")));
        this.pboxLogo.Location = new System.Drawing.Point(0, 0);
        this.pboxLogo.Name = "pboxLogo";
        this.pboxLogo.Size = new System.Drawing.Size(268, 92);
        this.pboxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.pboxLogo.TabIndex = 9;
        this.pboxLogo.TabStop = false;
        this.pboxLogo.Click += new System.EventHandler(this.pboxLogo_Click);
        //
        // LogoActionsPane
        //
        this.BackColor = System.Drawing.Color.Transparent;
        this.Controls.Add(this.pboxLogo);
        this.Name = "LogoActionsPane";
        this.Size = new System.Drawing.Size(267, 92);
        ((System.ComponentModel.ISupportInitialize)(this.pboxLogo)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.PictureBox pboxLogo;
}
}
