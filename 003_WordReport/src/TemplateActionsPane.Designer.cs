namespace WordReport
{
partial class TemplateActionsPane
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
        this.groupTemplates = new System.Windows.Forms.GroupBox();
        this.comboTemplates = new ch.Lorririx.Talsatia.Forms.ReadOnlyComboBox();
        this.groupTemplates.SuspendLayout();
        this.SuspendLayout();
        //
        // groupTemplates
        //
        this.groupTemplates.Anchor = 
            ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
        this.groupTemplates.Controls.Add(this.comboTemplates);
        this.groupTemplates.Location = new System.Drawing.Point(3, 3);
        this.groupTemplates.Name = "groupTemplates";
        this.groupTemplates.Size = new System.Drawing.Size(278, 50);
        this.groupTemplates.TabIndex = 2;
        this.groupTemplates.TabStop = false;
        this.groupTemplates.Text = "Select Template";
        //
        // comboTemplates
        //
        this.comboTemplates.Anchor = 
            ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
        this.comboTemplates.BackColor = System.Drawing.SystemColors.Control;
        this.comboTemplates.ForeColor = System.Drawing.SystemColors.WindowText;
        this.comboTemplates.FormattingEnabled = true;
        this.comboTemplates.Location = new System.Drawing.Point(6, 19);
        this.comboTemplates.Name = "comboTemplates";
        this.comboTemplates.ReadOnly = true;
        this.comboTemplates.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
        this.comboTemplates.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
        this.comboTemplates.Size = new System.Drawing.Size(266, 21);
        this.comboTemplates.TabIndex = 0;
        this.comboTemplates.SelectedIndexChanged += new System.EventHandler(this.comboTemplates_SelectedIndexChanged);
        //
        // TemplateActionsPane
        //
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.BackColor = System.Drawing.Color.Transparent;
        this.Controls.Add(this.groupTemplates);
        this.Name = "TemplateActionsPane";
        this.Size = new System.Drawing.Size(284, 56);
        this.groupTemplates.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.GroupBox groupTemplates;
    private ch.Lorririx.Talsatia.Forms.ReadOnlyComboBox comboTemplates;

}
}
