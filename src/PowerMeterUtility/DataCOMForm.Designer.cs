// Modbus read log window: one row per RTU read, opened from the "Read: N ms" status label.
namespace PowerMeterUtility
{
    partial class DataCOMForm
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
            this.checkBox_log = new System.Windows.Forms.CheckBox();
            this.listView_data = new System.Windows.Forms.ListView();
            this.col_Time = new System.Windows.Forms.ColumnHeader();
            this.col_SlaveId = new System.Windows.Forms.ColumnHeader();
            this.col_Function = new System.Windows.Forms.ColumnHeader();
            this.col_Address = new System.Windows.Forms.ColumnHeader();
            this.col_Length = new System.Windows.Forms.ColumnHeader();
            this.col_Data = new System.Windows.Forms.ColumnHeader();
            this.col_Ms = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // checkBox_log
            // 
            this.checkBox_log.AutoSize = true;
            this.checkBox_log.Checked = true;
            this.checkBox_log.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_log.Location = new System.Drawing.Point(12, 9);
            this.checkBox_log.Name = "checkBox_log";
            this.checkBox_log.Size = new System.Drawing.Size(48, 20);
            this.checkBox_log.TabIndex = 0;
            this.checkBox_log.Text = "Log";
            this.checkBox_log.UseVisualStyleBackColor = true;
            this.checkBox_log.CheckedChanged += new System.EventHandler(this.checkBox_log_CheckedChanged);
            // 
            // listView_data
            // 
            this.listView_data.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_data.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_Time,
            this.col_SlaveId,
            this.col_Function,
            this.col_Address,
            this.col_Length,
            this.col_Data,
            this.col_Ms});
            this.listView_data.FullRowSelect = true;
            this.listView_data.GridLines = true;
            this.listView_data.HideSelection = false;
            this.listView_data.Location = new System.Drawing.Point(12, 35);
            this.listView_data.Name = "listView_data";
            this.listView_data.Size = new System.Drawing.Size(760, 314);
            this.listView_data.TabIndex = 1;
            this.listView_data.UseCompatibleStateImageBehavior = false;
            this.listView_data.View = System.Windows.Forms.View.Details;
            // 
            // col_Time
            // 
            this.col_Time.Text = "Time";
            this.col_Time.Width = 100;
            // 
            // col_SlaveId
            // 
            this.col_SlaveId.Text = "Slave ID";
            this.col_SlaveId.Width = 70;
            // 
            // col_Function
            // 
            this.col_Function.Text = "Function";
            this.col_Function.Width = 70;
            // 
            // col_Address
            // 
            this.col_Address.Text = "Address";
            this.col_Address.Width = 70;
            // 
            // col_Length
            // 
            this.col_Length.Text = "Length";
            this.col_Length.Width = 60;
            // 
            // col_Data
            // 
            this.col_Data.Text = "Data";
            this.col_Data.Width = 320;
            // 
            // col_Ms
            // 
            this.col_Ms.Text = "ms";
            this.col_Ms.Width = 50;
            // 
            // DataCOMForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(784, 361);
            this.Controls.Add(this.listView_data);
            this.Controls.Add(this.checkBox_log);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "DataCOMForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Modbus Read Log";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBox_log;
        private System.Windows.Forms.ListView listView_data;
        private System.Windows.Forms.ColumnHeader col_Time;
        private System.Windows.Forms.ColumnHeader col_SlaveId;
        private System.Windows.Forms.ColumnHeader col_Function;
        private System.Windows.Forms.ColumnHeader col_Address;
        private System.Windows.Forms.ColumnHeader col_Length;
        private System.Windows.Forms.ColumnHeader col_Data;
        private System.Windows.Forms.ColumnHeader col_Ms;
    }
}
