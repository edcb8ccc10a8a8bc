namespace WordReport
{
partial class DataPackActionsPane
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
        this.groupDataPacks = new System.Windows.Forms.GroupBox();
        this.comboDataPacks = new ch.Lorririx.Talsatia.Forms.ReadOnlyComboBox();
        this.groupDataPacks.SuspendLayout();
        this.SuspendLayout();
        //
        // groupDataPacks
        //
        this.groupDataPacks.Anchor = 
            ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
        this.groupDataPacks.BackColor = System.Drawing.Color.Transparent;
        this.groupDataPacks.Controls.Add(this.comboDataPacks);
        this.groupDataPacks.Location = new System.Drawing.Point(3, 3);
        this.groupDataPacks.Name = "groupDataPacks";
        this.groupDataPacks.Size = new System.Drawing.Size(278, 50);
        this.groupDataPacks.TabIndex = 4;
        this.groupDataPacks.TabStop = false;
        this.groupDataPacks.Text = "Select Datagroup";
        //
        // comboDataPacks
        //
        this.comboDataPacks.Anchor = 
            ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
        this.comboDataPacks.BackColor = System.Drawing.SystemColors.Control;
        this.comboDataPacks.Enabled = false;
        this.comboDataPacks.ForeColor = System.Drawing.SystemColors.WindowText;
        this.comboDataPacks.FormattingEnabled = true;
        this.comboDataPacks.Location = new System.Drawing.Point(6, 19);
        this.comboDataPacks.Name = "comboDataPacks";
        this.comboDataPacks.ReadOnly = true;
        this.comboDataPacks.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
        this.comboDataPacks.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
        this.comboDataPacks.Size = new System.Drawing.Size(266, 21);
        this.comboDataPacks.TabIndex = 0;
        this.comboDataPacks.SelectedIndexChanged += new System.EventHandler(this.comboDataPacks_SelectedIndexChanged);
        //
        // DataPackActionsPane
        //
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.BackColor = System.Drawing.Color.Transparent;
        this.Controls.Add(this.groupDataPacks);
        this.Name = "DataPackActionsPane";
        this.Size = new System.Drawing.Size(284, 56);
        this.groupDataPacks.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.GroupBox groupDataPacks;
    private ch.Lorririx.Talsatia.Forms.ReadOnlyComboBox comboDataPacks;

}
}
