// Dialog that edits one UDP-found module's network settings (alias, IP, mask, gateway, DHCP).
namespace PowerMeterUtility.Dialogs
{
    partial class ConfigServerDialog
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
            this.label_name = new System.Windows.Forms.Label();
            this.textBox_name = new System.Windows.Forms.TextBox();
            this.label_mac = new System.Windows.Forms.Label();
            this.textBox_mac = new System.Windows.Forms.TextBox();
            this.label_alias = new System.Windows.Forms.Label();
            this.textBox_alias = new System.Windows.Forms.TextBox();
            this.label_ip = new System.Windows.Forms.Label();
            this.textBox_ip = new System.Windows.Forms.TextBox();
            this.label_mask = new System.Windows.Forms.Label();
            this.textBox_mask = new System.Windows.Forms.TextBox();
            this.label_gateway = new System.Windows.Forms.Label();
            this.textBox_gateway = new System.Windows.Forms.TextBox();
            this.checkBox_dhcp = new System.Windows.Forms.CheckBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_name
            // 
            this.label_name.AutoSize = true;
            this.label_name.Location = new System.Drawing.Point(12, 18);
            this.label_name.Name = "label_name";
            this.label_name.Size = new System.Drawing.Size(100, 16);
            this.label_name.TabIndex = 0;
            this.label_name.Text = "Name";
            // 
            // textBox_name
            // 
            this.textBox_name.Location = new System.Drawing.Point(120, 15);
            this.textBox_name.Name = "textBox_name";
            this.textBox_name.ReadOnly = true;
            this.textBox_name.Size = new System.Drawing.Size(200, 23);
            this.textBox_name.TabIndex = 1;
            this.textBox_name.TabStop = false;
            // 
            // label_mac
            // 
            this.label_mac.AutoSize = true;
            this.label_mac.Location = new System.Drawing.Point(12, 48);
            this.label_mac.Name = "label_mac";
            this.label_mac.Size = new System.Drawing.Size(100, 16);
            this.label_mac.TabIndex = 2;
            this.label_mac.Text = "MAC Address";
            // 
            // textBox_mac
            // 
            this.textBox_mac.Location = new System.Drawing.Point(120, 45);
            this.textBox_mac.Name = "textBox_mac";
            this.textBox_mac.ReadOnly = true;
            this.textBox_mac.Size = new System.Drawing.Size(200, 23);
            this.textBox_mac.TabIndex = 3;
            this.textBox_mac.TabStop = false;
            // 
            // label_alias
            // 
            this.label_alias.AutoSize = true;
            this.label_alias.Location = new System.Drawing.Point(12, 78);
            this.label_alias.Name = "label_alias";
            this.label_alias.Size = new System.Drawing.Size(100, 16);
            this.label_alias.TabIndex = 4;
            this.label_alias.Text = "Alias";
            // 
            // textBox_alias
            // 
            this.textBox_alias.Location = new System.Drawing.Point(120, 75);
            this.textBox_alias.Name = "textBox_alias";
            this.textBox_alias.Size = new System.Drawing.Size(200, 23);
            this.textBox_alias.TabIndex = 5;
            // 
            // label_ip
            // 
            this.label_ip.AutoSize = true;
            this.label_ip.Location = new System.Drawing.Point(12, 108);
            this.label_ip.Name = "label_ip";
            this.label_ip.Size = new System.Drawing.Size(100, 16);
            this.label_ip.TabIndex = 6;
            this.label_ip.Text = "IP Address";
            // 
            // textBox_ip
            // 
            this.textBox_ip.Location = new System.Drawing.Point(120, 105);
            this.textBox_ip.Name = "textBox_ip";
            this.textBox_ip.Size = new System.Drawing.Size(200, 23);
            this.textBox_ip.TabIndex = 7;
            // 
            // label_mask
            // 
            this.label_mask.AutoSize = true;
            this.label_mask.Location = new System.Drawing.Point(12, 138);
            this.label_mask.Name = "label_mask";
            this.label_mask.Size = new System.Drawing.Size(100, 16);
            this.label_mask.TabIndex = 8;
            this.label_mask.Text = "Subnet Mask";
            // 
            // textBox_mask
            // 
            this.textBox_mask.Location = new System.Drawing.Point(120, 135);
            this.textBox_mask.Name = "textBox_mask";
            this.textBox_mask.Size = new System.Drawing.Size(200, 23);
            this.textBox_mask.TabIndex = 9;
            // 
            // label_gateway
            // 
            this.label_gateway.AutoSize = true;
            this.label_gateway.Location = new System.Drawing.Point(12, 168);
            this.label_gateway.Name = "label_gateway";
            this.label_gateway.Size = new System.Drawing.Size(100, 16);
            this.label_gateway.TabIndex = 10;
            this.label_gateway.Text = "Gateway";
            // 
            // textBox_gateway
            // 
            this.textBox_gateway.Location = new System.Drawing.Point(120, 165);
            this.textBox_gateway.Name = "textBox_gateway";
            this.textBox_gateway.Size = new System.Drawing.Size(200, 23);
            this.textBox_gateway.TabIndex = 11;
            // 
            // checkBox_dhcp
            // 
            this.checkBox_dhcp.AutoSize = true;
            this.checkBox_dhcp.Location = new System.Drawing.Point(120, 195);
            this.checkBox_dhcp.Name = "checkBox_dhcp";
            this.checkBox_dhcp.Size = new System.Drawing.Size(60, 20);
            this.checkBox_dhcp.TabIndex = 12;
            this.checkBox_dhcp.Text = "DHCP";
            this.checkBox_dhcp.UseVisualStyleBackColor = true;
            // 
            // btn_OK
            // 
            this.btn_OK.Enabled = false;
            this.btn_OK.Location = new System.Drawing.Point(120, 230);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(95, 30);
            this.btn_OK.TabIndex = 13;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(225, 230);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(95, 30);
            this.btn_Cancel.TabIndex = 14;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // ConfigServerDialog
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(336, 274);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.checkBox_dhcp);
            this.Controls.Add(this.textBox_gateway);
            this.Controls.Add(this.label_gateway);
            this.Controls.Add(this.textBox_mask);
            this.Controls.Add(this.label_mask);
            this.Controls.Add(this.textBox_ip);
            this.Controls.Add(this.label_ip);
            this.Controls.Add(this.textBox_alias);
            this.Controls.Add(this.label_alias);
            this.Controls.Add(this.textBox_mac);
            this.Controls.Add(this.label_mac);
            this.Controls.Add(this.textBox_name);
            this.Controls.Add(this.label_name);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigServerDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Module Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_name;
        private System.Windows.Forms.TextBox textBox_name;
        private System.Windows.Forms.Label label_mac;
        private System.Windows.Forms.TextBox textBox_mac;
        private System.Windows.Forms.Label label_alias;
        private System.Windows.Forms.TextBox textBox_alias;
        private System.Windows.Forms.Label label_ip;
        private System.Windows.Forms.TextBox textBox_ip;
        private System.Windows.Forms.Label label_mask;
        private System.Windows.Forms.TextBox textBox_mask;
        private System.Windows.Forms.Label label_gateway;
        private System.Windows.Forms.TextBox textBox_gateway;
        private System.Windows.Forms.CheckBox checkBox_dhcp;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
    }
}
