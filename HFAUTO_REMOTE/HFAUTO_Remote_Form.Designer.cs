namespace HFAUTO_REMOTE
{
    partial class HFAUTO_Remote_Form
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HFAUTO_Remote_Form));
            this.B_ANT1 = new System.Windows.Forms.Button();
            this.B_ANT2 = new System.Windows.Forms.Button();
            this.B_ANT3 = new System.Windows.Forms.Button();
            this.B_OPERATE = new System.Windows.Forms.Button();
            this.B_STANDBY = new System.Windows.Forms.Button();
            this.B_BYPASS = new System.Windows.Forms.Button();
            this.B_MANUAL = new System.Windows.Forms.Button();
            this.B_AUTO = new System.Windows.Forms.Button();
            this.L_ATU_STATUS = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.TW_SIZE)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip_STD_APP_1
            // 
            this.toolTip_STD_APP_1.SetToolTip(this.TW_SIZE, "Select Size of Form\r\nRight Click Select Number of Sizes");
            // 
            // toolTip_STD_APP_2
            // 
            this.toolTip_STD_APP_2.SetToolTip(this.TW_SIZE, "Number of Sizes Configurable in Configuration File");
            this.toolTip_STD_APP_2.SetToolTip(this.B_SIZE, "Different Sizes Can Be Saved");
            // 
            // toolTip_STD_APP_1
            // 
            this.toolTip_STD_APP_1.SetToolTip(this.B_SIZE, "Save Size and Location of Form\r\nRight Click Toggle Scroll Bars ON/OFF");
            // 
            // B_ANT1
            // 
            this.B_ANT1.Location = new System.Drawing.Point(13, 28);
            this.B_ANT1.Name = "B_ANT1";
            this.B_ANT1.Size = new System.Drawing.Size(75, 23);
            this.B_ANT1.TabIndex = 30;
            this.B_ANT1.Tag = " ";
            this.B_ANT1.Text = "ANT1";
            this.toolTip_STD_APP_1.SetToolTip(this.B_ANT1, "Select ANT1");
            this.B_ANT1.UseVisualStyleBackColor = true;
            this.B_ANT1.Click += new System.EventHandler(this.B_ANT1_Click);
            // 
            // B_ANT2
            // 
            this.B_ANT2.Location = new System.Drawing.Point(88, 28);
            this.B_ANT2.Name = "B_ANT2";
            this.B_ANT2.Size = new System.Drawing.Size(75, 23);
            this.B_ANT2.TabIndex = 31;
            this.B_ANT2.Text = "ANT2";
            this.toolTip_STD_APP_1.SetToolTip(this.B_ANT2, "Select ANT2");
            this.B_ANT2.UseVisualStyleBackColor = true;
            this.B_ANT2.Click += new System.EventHandler(this.B_ANT2_Click);
            // 
            // B_ANT3
            // 
            this.B_ANT3.Location = new System.Drawing.Point(163, 28);
            this.B_ANT3.Name = "B_ANT3";
            this.B_ANT3.Size = new System.Drawing.Size(75, 23);
            this.B_ANT3.TabIndex = 32;
            this.B_ANT3.Text = "ANT3";
            this.toolTip_STD_APP_1.SetToolTip(this.B_ANT3, "Select ANT3");
            this.B_ANT3.UseVisualStyleBackColor = true;
            this.B_ANT3.Click += new System.EventHandler(this.B_ANT3_Click);
            // 
            // B_OPERATE
            // 
            this.B_OPERATE.Location = new System.Drawing.Point(238, 28);
            this.B_OPERATE.Name = "B_OPERATE";
            this.B_OPERATE.Size = new System.Drawing.Size(75, 23);
            this.B_OPERATE.TabIndex = 33;
            this.B_OPERATE.Text = "OPERATE";
            this.toolTip_STD_APP_1.SetToolTip(this.B_OPERATE, "Enter OPERATE Mode - Enable AMP  PTT");
            this.B_OPERATE.UseVisualStyleBackColor = true;
            this.B_OPERATE.Click += new System.EventHandler(this.B_OPERATE_Click);
            // 
            // B_STANDBY
            // 
            this.B_STANDBY.Location = new System.Drawing.Point(238, 51);
            this.B_STANDBY.Name = "B_STANDBY";
            this.B_STANDBY.Size = new System.Drawing.Size(75, 23);
            this.B_STANDBY.TabIndex = 34;
            this.B_STANDBY.Text = "STANDBY";
            this.toolTip_STD_APP_1.SetToolTip(this.B_STANDBY, "Enter STANDBY Mode - Disable AMP PTT");
            this.B_STANDBY.UseVisualStyleBackColor = true;
            this.B_STANDBY.Click += new System.EventHandler(this.B_STANDBY_Click);
            // 
            // B_BYPASS
            // 
            this.B_BYPASS.Location = new System.Drawing.Point(13, 51);
            this.B_BYPASS.Name = "B_BYPASS";
            this.B_BYPASS.Size = new System.Drawing.Size(75, 23);
            this.B_BYPASS.TabIndex = 35;
            this.B_BYPASS.Text = "BYPASS";
            this.toolTip_STD_APP_1.SetToolTip(this.B_BYPASS, "Enter BYPASS Mode");
            this.B_BYPASS.UseVisualStyleBackColor = true;
            this.B_BYPASS.Click += new System.EventHandler(this.B_BYPASS_Click);
            // 
            // B_MANUAL
            // 
            this.B_MANUAL.Location = new System.Drawing.Point(88, 51);
            this.B_MANUAL.Name = "B_MANUAL";
            this.B_MANUAL.Size = new System.Drawing.Size(75, 23);
            this.B_MANUAL.TabIndex = 36;
            this.B_MANUAL.Text = "MANUAL";
            this.toolTip_STD_APP_1.SetToolTip(this.B_MANUAL, "Enter MANUAL Mode");
            this.B_MANUAL.UseVisualStyleBackColor = true;
            this.B_MANUAL.Click += new System.EventHandler(this.B_MANUAL_Click);
            // 
            // B_AUTO
            // 
            this.B_AUTO.Location = new System.Drawing.Point(163, 51);
            this.B_AUTO.Name = "B_AUTO";
            this.B_AUTO.Size = new System.Drawing.Size(75, 23);
            this.B_AUTO.TabIndex = 37;
            this.B_AUTO.Text = "AUTO";
            this.toolTip_STD_APP_1.SetToolTip(this.B_AUTO, "Enter AUTO Mode");
            this.B_AUTO.UseVisualStyleBackColor = true;
            this.B_AUTO.Click += new System.EventHandler(this.B_AUTO_Click);
            // 
            // L_ATU_STATUS
            // 
            this.L_ATU_STATUS.AutoSize = true;
            this.L_ATU_STATUS.Location = new System.Drawing.Point(13, 97);
            this.L_ATU_STATUS.Name = "L_ATU_STATUS";
            this.L_ATU_STATUS.Size = new System.Drawing.Size(75, 13);
            this.L_ATU_STATUS.TabIndex = 38;
            this.L_ATU_STATUS.Text = "ATU STATUS";
            this.toolTip_STD_APP_1.SetToolTip(this.L_ATU_STATUS, "HF-AUTO ATU Status");
            // 
            // HFAUTO_Remote_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.L_ATU_STATUS);
            this.Controls.Add(this.B_AUTO);
            this.Controls.Add(this.B_MANUAL);
            this.Controls.Add(this.B_BYPASS);
            this.Controls.Add(this.B_STANDBY);
            this.Controls.Add(this.B_OPERATE);
            this.Controls.Add(this.B_ANT3);
            this.Controls.Add(this.B_ANT2);
            this.Controls.Add(this.B_ANT1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HFAUTO_Remote_Form";
            this.Tag = "";
            this.Text = "HFAUTO Remote";
            this.toolTipBasicApp1.SetToolTip(this, "Basic App");
            this.toolTipBasicForm1.SetToolTip(this, "Basic Form");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HFAUTO_Remote_Form_FormClosing);
            this.Load += new System.EventHandler(this.HFAUTO_Remote_Form_Load);
            this.Controls.SetChildIndex(this.TW_SIZE, 0);
            this.Controls.SetChildIndex(this.B_SIZE, 0);
            this.Controls.SetChildIndex(this.B_ANT1, 0);
            this.Controls.SetChildIndex(this.B_ANT2, 0);
            this.Controls.SetChildIndex(this.B_ANT3, 0);
            this.Controls.SetChildIndex(this.B_OPERATE, 0);
            this.Controls.SetChildIndex(this.B_STANDBY, 0);
            this.Controls.SetChildIndex(this.B_BYPASS, 0);
            this.Controls.SetChildIndex(this.B_MANUAL, 0);
            this.Controls.SetChildIndex(this.B_AUTO, 0);
            this.Controls.SetChildIndex(this.L_ATU_STATUS, 0);
            ((System.ComponentModel.ISupportInitialize)(this.TW_SIZE)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button B_ANT1;
        private System.Windows.Forms.Button B_ANT2;
        private System.Windows.Forms.Button B_ANT3;
        private System.Windows.Forms.Button B_OPERATE;
        private System.Windows.Forms.Button B_STANDBY;
        private System.Windows.Forms.Button B_BYPASS;
        private System.Windows.Forms.Button B_MANUAL;
        private System.Windows.Forms.Button B_AUTO;
        private System.Windows.Forms.Label L_ATU_STATUS;
    }
}
