namespace PowerMeterUtility.Dialogs
{
    partial class UdpSearchDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView_udp = new System.Windows.Forms.ListView();
            this.col_Name = new System.Windows.Forms.ColumnHeader();
            this.col_Alias = new System.Windows.Forms.ColumnHeader();
            this.col_IP = new System.Windows.Forms.ColumnHeader();
            this.col_Mask = new System.Windows.Forms.ColumnHeader();
            this.col_Gateway = new System.Windows.Forms.ColumnHeader();
            this.col_Mac = new System.Windows.Forms.ColumnHeader();
            this.col_Dhcp = new System.Windows.Forms.ColumnHeader();
            this.btn_Search = new System.Windows.Forms.Button();
            this.btn_configuration = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.label_selectServer = new System.Windows.Forms.Label();
            this.udpStatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_udp = new System.Windows.Forms.ToolStripStatusLabel();
            this.btn_OK = new System.Windows.Forms.Button();
            this.udpStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_udp
            // 
            this.listView_udp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_Name,
            this.col_Alias,
            this.col_IP,
            this.col_Mask,
            this.col_Gateway,
            this.col_Mac,
            this.col_Dhcp});
            this.listView_udp.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView_udp.FullRowSelect = true;
            this.listView_udp.GridLines = true;
            this.listView_udp.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_udp.HideSelection = false;
            this.listView_udp.Location = new System.Drawing.Point(12, 34);
            this.listView_udp.MultiSelect = false;
            this.listView_udp.Name = "listView_udp";
            this.listView_udp.OwnerDraw = true;
            this.listView_udp.Size = new System.Drawing.Size(772, 204);
            this.listView_udp.TabIndex = 1;
            this.listView_udp.UseCompatibleStateImageBehavior = false;
            this.listView_udp.View = System.Windows.Forms.View.Details;
            this.listView_udp.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_udp_DrawColumnHeader);
            this.listView_udp.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_udp_DrawItem);
            this.listView_udp.SelectedIndexChanged += new System.EventHandler(this.listView_udp_SelectedIndexChanged);
            // 
            // col_Name
            // 
            this.col_Name.Text = "Name";
            this.col_Name.Width = 100;
            // 
            // col_Alias
            // 
            this.col_Alias.Text = "Alias";
            this.col_Alias.Width = 100;
            // 
            // col_IP
            // 
            this.col_IP.Text = "IP Address";
            this.col_IP.Width = 122;
            // 
            // col_Mask
            // 
            this.col_Mask.Text = "Subnet Mask";
            this.col_Mask.Width = 122;
            // 
            // col_Gateway
            // 
            this.col_Gateway.Text = "Gateway";
            this.col_Gateway.Width = 122;
            // 
            // col_Mac
            // 
            this.col_Mac.Text = "MAC Address";
            this.col_Mac.Width = 135;
            // 
            // col_Dhcp
            // 
            this.col_Dhcp.Text = "DHCP";
            this.col_Dhcp.Width = 70;
            // 
            // btn_Search
            // 
            this.btn_Search.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Search.Location = new System.Drawing.Point(12, 244);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Size = new System.Drawing.Size(129, 36);
            this.btn_Search.TabIndex = 2;
            this.btn_Search.Text = "Search";
            this.btn_Search.UseVisualStyleBackColor = true;
            this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
            // 
            // btn_configuration
            // 
            this.btn_configuration.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_configuration.Location = new System.Drawing.Point(156, 244);
            this.btn_configuration.Name = "btn_configuration";
            this.btn_configuration.Size = new System.Drawing.Size(135, 36);
            this.btn_configuration.TabIndex = 2;
            this.btn_configuration.Text = "Configuration";
            this.btn_configuration.UseVisualStyleBackColor = true;
            this.btn_configuration.Click += new System.EventHandler(this.btn_configuration_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Cancel.Location = new System.Drawing.Point(655, 244);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(129, 36);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // label_selectServer
            // 
            this.label_selectServer.AutoSize = true;
            this.label_selectServer.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_selectServer.Location = new System.Drawing.Point(12, 9);
            this.label_selectServer.Name = "label_selectServer";
            this.label_selectServer.Size = new System.Drawing.Size(258, 18);
            this.label_selectServer.TabIndex = 3;
            this.label_selectServer.Text = "Please Select Modbus TCP Device";
            // 
            // udpStatusStrip
            // 
            this.udpStatusStrip.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udpStatusStrip.GripMargin = new System.Windows.Forms.Padding(12);
            this.udpStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_udp});
            this.udpStatusStrip.Location = new System.Drawing.Point(0, 286);
            this.udpStatusStrip.Name = "udpStatusStrip";
            this.udpStatusStrip.Size = new System.Drawing.Size(796, 22);
            this.udpStatusStrip.TabIndex = 4;
            // 
            // toolStripStatusLabel_udp
            // 
            this.toolStripStatusLabel_udp.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel_udp.Name = "toolStripStatusLabel_udp";
            this.toolStripStatusLabel_udp.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripStatusLabel_udp.Size = new System.Drawing.Size(10, 17);
            // 
            // btn_OK
            // 
            this.btn_OK.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_OK.Location = new System.Drawing.Point(511, 244);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(129, 36);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // UdpSearchDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(796, 308);
            this.Controls.Add(this.udpStatusStrip);
            this.Controls.Add(this.label_selectServer);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_configuration);
            this.Controls.Add(this.btn_Search);
            this.Controls.Add(this.listView_udp);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UdpSearchDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Communication Interface Setting";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UdpSearchDialog_FormClosed);
            this.udpStatusStrip.ResumeLayout(false);
            this.udpStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView listView_udp;
        private System.Windows.Forms.ColumnHeader col_Name;
        private System.Windows.Forms.ColumnHeader col_Alias;
        private System.Windows.Forms.ColumnHeader col_IP;
        private System.Windows.Forms.ColumnHeader col_Mask;
        private System.Windows.Forms.ColumnHeader col_Gateway;
        private System.Windows.Forms.ColumnHeader col_Mac;
        private System.Windows.Forms.ColumnHeader col_Dhcp;
        private System.Windows.Forms.Button btn_Search;
        private System.Windows.Forms.Button btn_configuration;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label label_selectServer;
        private System.Windows.Forms.StatusStrip udpStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_udp;
        private System.Windows.Forms.Button btn_OK;
    }
}
