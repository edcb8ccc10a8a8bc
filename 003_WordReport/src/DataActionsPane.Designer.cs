namespace WordReport
{
   partial class DataActionsPane
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if(disposing)
         {
            if (components != null) 
            {
               components.Dispose();
            }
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
         this.columnControl = new System.Windows.Forms.ColumnHeader();
         this.groupRecords = new System.Windows.Forms.GroupBox();
         this.lblReportId = new System.Windows.Forms.Label();
         this.lblCompany = new System.Windows.Forms.Label();
         this.tbReportId = new System.Windows.Forms.TextBox();
         this.tbCompany = new System.Windows.Forms.TextBox();
         this.btnLoadData = new System.Windows.Forms.Button();
         this.tbApplicationId = new System.Windows.Forms.TextBox();
         this.lblApplicationId = new System.Windows.Forms.Label();
         this.listData = new System.Windows.Forms.ListView();
         this.colControl = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
         this.colValue = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
         this.listRecords = new System.Windows.Forms.ListView();
         this.groupCRM = new System.Windows.Forms.GroupBox();
         this.groupContactFilter = new System.Windows.Forms.GroupBox();
         this.cbCompanyDataOnly = new System.Windows.Forms.CheckBox();
         this.cbMailBlock = new System.Windows.Forms.CheckBox();
         this.cbMainContactOnly = new System.Windows.Forms.CheckBox();
         this.comboMailingListType = new ch.Lorririx.Talsatia.Forms.ReadOnlyComboBox();
         this.listCRMRecords = new System.Windows.Forms.ListView();
         this.btnGenerate = new System.Windows.Forms.Button();
         this.btnCRMData = new System.Windows.Forms.Button();
         this.groupRecords.SuspendLayout();
         this.groupCRM.SuspendLayout();
         this.groupContactFilter.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupRecords
         // 
         this.groupRecords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.groupRecords.Controls.Add(this.lblReportId);
         this.groupRecords.Controls.Add(this.lblCompany);
         this.groupRecords.Controls.Add(this.tbReportId);
         this.groupRecords.Controls.Add(this.tbCompany);
         this.groupRecords.Controls.Add(this.btnLoadData);
         this.groupRecords.Controls.Add(this.tbApplicationId);
         this.groupRecords.Controls.Add(this.lblApplicationId);
         this.groupRecords.Controls.Add(this.listData);
         this.groupRecords.Controls.Add(this.listRecords);
         this.groupRecords.Location = new System.Drawing.Point(3, 2);
         this.groupRecords.Name = "groupRecords";
         this.groupRecords.Size = new System.Drawing.Size(278, 535);
         this.groupRecords.TabIndex = 6;
         this.groupRecords.TabStop = false;
         this.groupRecords.Text = "Table Data";
         // 
         // lblReportId
         // 
         this.lblReportId.AutoSize = true;
         this.lblReportId.Location = new System.Drawing.Point(6, 508);
         this.lblReportId.Name = "lblReportId";
         this.lblReportId.Size = new System.Drawing.Size(48, 13);
         this.lblReportId.TabIndex = 16;
         this.lblReportId.Text = "ReportId";
         // 
         // lblCompany
         // 
         this.lblCompany.AutoSize = true;
         this.lblCompany.Location = new System.Drawing.Point(5, 456);
         this.lblCompany.Name = "lblCompany";
         this.lblCompany.Size = new System.Drawing.Size(51, 13);
         this.lblCompany.TabIndex = 15;
         this.lblCompany.Text = "Company";
         // 
         // tbReportId
         // 
         this.tbReportId.Location = new System.Drawing.Point(77, 505);
         this.tbReportId.Name = "tbReportId";
         this.tbReportId.ReadOnly = true;
         this.tbReportId.Size = new System.Drawing.Size(100, 20);
         this.tbReportId.TabIndex = 14;
         // 
         // tbCompany
         // 
         this.tbCompany.Location = new System.Drawing.Point(77, 453);
         this.tbCompany.Name = "tbCompany";
         this.tbCompany.ReadOnly = true;
         this.tbCompany.Size = new System.Drawing.Size(100, 20);
         this.tbCompany.TabIndex = 13;
         // 
         // btnLoadData
         // 
         this.btnLoadData.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.btnLoadData.Location = new System.Drawing.Point(93, 19);
         this.btnLoadData.Name = "btnLoadData";
         this.btnLoadData.Size = new System.Drawing.Size(75, 23);
         this.btnLoadData.TabIndex = 9;
         this.btnLoadData.Text = "Load Data";
         this.btnLoadData.Click += new System.EventHandler(this.btnLoadData_Click);
         // 
         // tbApplicationId
         // 
         this.tbApplicationId.Location = new System.Drawing.Point(77, 479);
         this.tbApplicationId.Name = "tbApplicationId";
         this.tbApplicationId.ReadOnly = true;
         this.tbApplicationId.Size = new System.Drawing.Size(100, 20);
         this.tbApplicationId.TabIndex = 12;
         // 
         // lblApplicationId
         // 
         this.lblApplicationId.AutoSize = true;
         this.lblApplicationId.Location = new System.Drawing.Point(6, 482);
         this.lblApplicationId.Name = "lblApplicationId";
         this.lblApplicationId.Size = new System.Drawing.Size(68, 13);
         this.lblApplicationId.TabIndex = 11;
         this.lblApplicationId.Text = "ApplicationId";
         // 
         // listData
         // 
         this.listData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.listData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colControl,
            this.colValue});
         this.listData.FullRowSelect = true;
         this.listData.Location = new System.Drawing.Point(6, 259);
         this.listData.Name = "listData";
         this.listData.Size = new System.Drawing.Size(266, 182);
         this.listData.TabIndex = 1;
         this.listData.UseCompatibleStateImageBehavior = false;
         this.listData.View = System.Windows.Forms.View.Details;
         this.listData.SelectedIndexChanged += new System.EventHandler(this.listData_SelectedIndexChanged);
         // 
         // colControl
         // 
         this.colControl.Text = "Control";
         this.colControl.Width = 86;
         // 
         // colValue
         // 
         this.colValue.Text = "Value";
         this.colValue.Width = 165;
         // 
         // listRecords
         // 
         this.listRecords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.listRecords.FullRowSelect = true;
         this.listRecords.Location = new System.Drawing.Point(6, 52);
         this.listRecords.Name = "listRecords";
         this.listRecords.Size = new System.Drawing.Size(266, 201);
         this.listRecords.TabIndex = 0;
         this.listRecords.UseCompatibleStateImageBehavior = false;
         this.listRecords.View = System.Windows.Forms.View.Details;
         this.listRecords.SelectedIndexChanged += new System.EventHandler(this.listRecords_SelectedIndexChanged);
         // 
         // groupCRM
         // 
         this.groupCRM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.groupCRM.Controls.Add(this.groupContactFilter);
         this.groupCRM.Controls.Add(this.comboMailingListType);
         this.groupCRM.Controls.Add(this.listCRMRecords);
         this.groupCRM.Controls.Add(this.btnGenerate);
         this.groupCRM.Controls.Add(this.btnCRMData);
         this.groupCRM.Location = new System.Drawing.Point(3, 2);
         this.groupCRM.Name = "groupCRM";
         this.groupCRM.Size = new System.Drawing.Size(278, 535);
         this.groupCRM.TabIndex = 10;
         this.groupCRM.TabStop = false;
         this.groupCRM.Text = "CRM Data";
         this.groupCRM.Visible = false;
         // 
         // groupContactFilter
         // 
         this.groupContactFilter.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.groupContactFilter.Controls.Add(this.cbCompanyDataOnly);
         this.groupContactFilter.Controls.Add(this.cbMailBlock);
         this.groupContactFilter.Controls.Add(this.cbMainContactOnly);
         this.groupContactFilter.Location = new System.Drawing.Point(36, 52);
         this.groupContactFilter.Name = "groupContactFilter";
         this.groupContactFilter.Size = new System.Drawing.Size(200, 90);
         this.groupContactFilter.TabIndex = 5;
         this.groupContactFilter.TabStop = false;
         this.groupContactFilter.Text = "Contact Filter";
         // 
         // cbCompanyDataOnly
         // 
         this.cbCompanyDataOnly.AutoSize = true;
         this.cbCompanyDataOnly.Location = new System.Drawing.Point(15, 68);
         this.cbCompanyDataOnly.Name = "cbCompanyDataOnly";
         this.cbCompanyDataOnly.Size = new System.Drawing.Size(118, 17);
         this.cbCompanyDataOnly.TabIndex = 2;
         this.cbCompanyDataOnly.Text = "Company Data only";
         // 
         // cbMailBlock
         // 
         this.cbMailBlock.AutoSize = true;
         this.cbMailBlock.Location = new System.Drawing.Point(15, 41);
         this.cbMailBlock.Name = "cbMailBlock";
         this.cbMailBlock.Size = new System.Drawing.Size(74, 17);
         this.cbMailBlock.TabIndex = 1;
         this.cbMailBlock.Text = "Mail block";
         // 
         // cbMainContactOnly
         // 
         this.cbMainContactOnly.AutoSize = true;
         this.cbMainContactOnly.Location = new System.Drawing.Point(15, 24);
         this.cbMainContactOnly.Name = "cbMainContactOnly";
         this.cbMainContactOnly.Size = new System.Drawing.Size(111, 17);
         this.cbMainContactOnly.TabIndex = 0;
         this.cbMainContactOnly.Text = "Main Contact only";
         // 
         // comboMailingListType
         // 
         this.comboMailingListType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.comboMailingListType.BackColor = System.Drawing.SystemColors.Control;
         this.comboMailingListType.ForeColor = System.Drawing.SystemColors.WindowText;
         this.comboMailingListType.FormattingEnabled = true;
         this.comboMailingListType.Location = new System.Drawing.Point(6, 19);
         this.comboMailingListType.Name = "comboMailingListType";
         this.comboMailingListType.ReadOnly = true;
         this.comboMailingListType.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
         this.comboMailingListType.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
         this.comboMailingListType.Size = new System.Drawing.Size(265, 21);
         this.comboMailingListType.TabIndex = 4;
         // 
         // listCRMRecords
         // 
         this.listCRMRecords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.listCRMRecords.Location = new System.Drawing.Point(7, 178);
         this.listCRMRecords.Name = "listCRMRecords";
         this.listCRMRecords.Size = new System.Drawing.Size(265, 318);
         this.listCRMRecords.TabIndex = 3;
         this.listCRMRecords.UseCompatibleStateImageBehavior = false;
         this.listCRMRecords.View = System.Windows.Forms.View.Details;
         // 
         // btnGenerate
         // 
         this.btnGenerate.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.btnGenerate.Location = new System.Drawing.Point(67, 502);
         this.btnGenerate.Name = "btnGenerate";
         this.btnGenerate.Size = new System.Drawing.Size(140, 23);
         this.btnGenerate.TabIndex = 2;
         this.btnGenerate.Text = "Generate Circular Letter";
         this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
         // 
         // btnCRMData
         // 
         this.btnCRMData.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.btnCRMData.Location = new System.Drawing.Point(93, 148);
         this.btnCRMData.Name = "btnCRMData";
         this.btnCRMData.Size = new System.Drawing.Size(75, 23);
         this.btnCRMData.TabIndex = 0;
         this.btnCRMData.Text = "Load Data";
         this.btnCRMData.Click += new System.EventHandler(this.btnCRMData_Click);
         // 
         // DataActionsPane
         // 
         this.AccessibleDescription = "Talsatia Application Selector";
         this.AccessibleName = "ApplicationSelection";
         this.AccessibleRole = System.Windows.Forms.AccessibleRole.Pane;
         this.BackColor = System.Drawing.Color.Transparent;
         this.Controls.Add(this.groupCRM);
         this.Controls.Add(this.groupRecords);
         this.Name = "DataActionsPane";
         this.Size = new System.Drawing.Size(284, 545);
         this.groupRecords.ResumeLayout(false);
         this.groupRecords.PerformLayout();
         this.groupCRM.ResumeLayout(false);
         this.groupContactFilter.ResumeLayout(false);
         this.groupContactFilter.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.ColumnHeader columnControl;
      private System.Windows.Forms.GroupBox groupRecords;
      private System.Windows.Forms.ListView listRecords;
      private System.Windows.Forms.TextBox tbApplicationId;
      private System.Windows.Forms.Label lblApplicationId;
      private System.Windows.Forms.ListView listData;
      private System.Windows.Forms.ColumnHeader colControl;
      private System.Windows.Forms.ColumnHeader colValue;
      private System.Windows.Forms.Button btnLoadData;
      private System.Windows.Forms.TextBox tbCompany;
      private System.Windows.Forms.TextBox tbReportId;
      private System.Windows.Forms.Label lblCompany;
      private System.Windows.Forms.Label lblReportId;
      private System.Windows.Forms.GroupBox groupCRM;
      private System.Windows.Forms.Button btnCRMData;
      private System.Windows.Forms.Button btnGenerate;
      private System.Windows.Forms.ListView listCRMRecords;
      private System.Windows.Forms.GroupBox groupContactFilter;
      private System.Windows.Forms.CheckBox cbMainContactOnly;
      private System.Windows.Forms.CheckBox cbMailBlock;
      private System.Windows.Forms.CheckBox cbCompanyDataOnly;
      private ch.Lorririx.Talsatia.Forms.ReadOnlyComboBox comboMailingListType;
   }
}
