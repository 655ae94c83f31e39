namespace evveVio.IzlezniFakturi
{
    partial class frmIzvozGeneralii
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIzvozGeneralii));
            this.txtBrutoKG = new Accounting.txtNumericControl();
            this.txtNetoKG = new Accounting.txtNumericControl();
            this.txtPaketi = new Accounting.txtNumericControl();
            this.txtPaleti = new Accounting.txtNumericControl();
            this.lblPaletiFix = new System.Windows.Forms.Label();
            this.lblPaketiFix = new System.Windows.Forms.Label();
            this.lblBrutoKGFix = new System.Windows.Forms.Label();
            this.lblNetoKGFix = new System.Windows.Forms.Label();
            this.grpBoxGeneral = new System.Windows.Forms.GroupBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnRecord = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpBoxGeneral.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBrutoKG
            // 
            this.txtBrutoKG.AllowNegative = true;
            this.txtBrutoKG.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtBrutoKG.Location = new System.Drawing.Point(131, 64);
            this.txtBrutoKG.MaxLength = 13;
            this.txtBrutoKG.Name = "txtBrutoKG";
            this.txtBrutoKG.NumericPrecision = 13;
            this.txtBrutoKG.NumericScaleOnFocus = 3;
            this.txtBrutoKG.NumericScaleOnLostFocus = 3;
            this.txtBrutoKG.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtBrutoKG.Size = new System.Drawing.Size(115, 23);
            this.txtBrutoKG.TabIndex = 5;
            this.txtBrutoKG.Text = "0.000";
            this.txtBrutoKG.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBrutoKG.ZeroIsValid = true;
            this.txtBrutoKG.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBrutoKG_KeyPress);
            // 
            // txtNetoKG
            // 
            this.txtNetoKG.AllowNegative = true;
            this.txtNetoKG.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtNetoKG.Location = new System.Drawing.Point(131, 89);
            this.txtNetoKG.MaxLength = 13;
            this.txtNetoKG.Name = "txtNetoKG";
            this.txtNetoKG.NumericPrecision = 13;
            this.txtNetoKG.NumericScaleOnFocus = 3;
            this.txtNetoKG.NumericScaleOnLostFocus = 3;
            this.txtNetoKG.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtNetoKG.Size = new System.Drawing.Size(115, 23);
            this.txtNetoKG.TabIndex = 6;
            this.txtNetoKG.Text = "0.000";
            this.txtNetoKG.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNetoKG.ZeroIsValid = true;
            this.txtNetoKG.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNetoKG_KeyPress);
            // 
            // txtPaketi
            // 
            this.txtPaketi.AllowNegative = true;
            this.txtPaketi.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtPaketi.Location = new System.Drawing.Point(131, 39);
            this.txtPaketi.MaxLength = 8;
            this.txtPaketi.Name = "txtPaketi";
            this.txtPaketi.NumericPrecision = 8;
            this.txtPaketi.NumericScaleOnFocus = 0;
            this.txtPaketi.NumericScaleOnLostFocus = 0;
            this.txtPaketi.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPaketi.Size = new System.Drawing.Size(115, 23);
            this.txtPaketi.TabIndex = 4;
            this.txtPaketi.Text = "0";
            this.txtPaketi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPaketi.ZeroIsValid = true;
            this.txtPaketi.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaketi_KeyPress);
            // 
            // txtPaleti
            // 
            this.txtPaleti.AllowNegative = true;
            this.txtPaleti.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtPaleti.Location = new System.Drawing.Point(131, 14);
            this.txtPaleti.MaxLength = 8;
            this.txtPaleti.Name = "txtPaleti";
            this.txtPaleti.NumericPrecision = 8;
            this.txtPaleti.NumericScaleOnFocus = 0;
            this.txtPaleti.NumericScaleOnLostFocus = 0;
            this.txtPaleti.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPaleti.Size = new System.Drawing.Size(115, 23);
            this.txtPaleti.TabIndex = 3;
            this.txtPaleti.Text = "0";
            this.txtPaleti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPaleti.ZeroIsValid = true;
            this.txtPaleti.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaleti_KeyPress);
            // 
            // lblPaletiFix
            // 
            this.lblPaletiFix.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPaletiFix.Location = new System.Drawing.Point(2, 14);
            this.lblPaletiFix.Name = "lblPaletiFix";
            this.lblPaletiFix.Size = new System.Drawing.Size(123, 21);
            this.lblPaletiFix.TabIndex = 7;
            this.lblPaletiFix.Text = "Палети";
            this.lblPaletiFix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPaketiFix
            // 
            this.lblPaketiFix.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPaketiFix.Location = new System.Drawing.Point(2, 40);
            this.lblPaketiFix.Name = "lblPaketiFix";
            this.lblPaketiFix.Size = new System.Drawing.Size(123, 21);
            this.lblPaketiFix.TabIndex = 8;
            this.lblPaketiFix.Text = "Пакети";
            this.lblPaketiFix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBrutoKGFix
            // 
            this.lblBrutoKGFix.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblBrutoKGFix.Location = new System.Drawing.Point(2, 66);
            this.lblBrutoKGFix.Name = "lblBrutoKGFix";
            this.lblBrutoKGFix.Size = new System.Drawing.Size(123, 21);
            this.lblBrutoKGFix.TabIndex = 9;
            this.lblBrutoKGFix.Text = "Бруто КГ";
            this.lblBrutoKGFix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNetoKGFix
            // 
            this.lblNetoKGFix.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNetoKGFix.Location = new System.Drawing.Point(2, 91);
            this.lblNetoKGFix.Name = "lblNetoKGFix";
            this.lblNetoKGFix.Size = new System.Drawing.Size(123, 21);
            this.lblNetoKGFix.TabIndex = 10;
            this.lblNetoKGFix.Text = "Нето КГ";
            this.lblNetoKGFix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpBoxGeneral
            // 
            this.grpBoxGeneral.Controls.Add(this.lblPaletiFix);
            this.grpBoxGeneral.Controls.Add(this.lblNetoKGFix);
            this.grpBoxGeneral.Controls.Add(this.txtBrutoKG);
            this.grpBoxGeneral.Controls.Add(this.lblBrutoKGFix);
            this.grpBoxGeneral.Controls.Add(this.txtNetoKG);
            this.grpBoxGeneral.Controls.Add(this.lblPaketiFix);
            this.grpBoxGeneral.Controls.Add(this.txtPaketi);
            this.grpBoxGeneral.Controls.Add(this.txtPaleti);
            this.grpBoxGeneral.Location = new System.Drawing.Point(4, -3);
            this.grpBoxGeneral.Name = "grpBoxGeneral";
            this.grpBoxGeneral.Size = new System.Drawing.Size(255, 120);
            this.grpBoxGeneral.TabIndex = 0;
            this.grpBoxGeneral.TabStop = false;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnRecord);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.panelButtons.Location = new System.Drawing.Point(101, 119);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(162, 28);
            this.panelButtons.TabIndex = 7;
            // 
            // btnRecord
            // 
            this.btnRecord.Location = new System.Drawing.Point(3, 2);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(75, 23);
            this.btnRecord.TabIndex = 2;
            this.btnRecord.Text = "Сними";
            this.btnRecord.UseVisualStyleBackColor = true;
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(84, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Откажи";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmIzvozGeneralii
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(202)))), ((int)(((byte)(181)))));
            this.ClientSize = new System.Drawing.Size(262, 146);
            this.ControlBox = false;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.grpBoxGeneral);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIzvozGeneralii";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Извозна фактура";
            this.grpBoxGeneral.ResumeLayout(false);
            this.grpBoxGeneral.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Accounting.txtNumericControl txtBrutoKG;
        private Accounting.txtNumericControl txtNetoKG;
        private Accounting.txtNumericControl txtPaketi;
        private Accounting.txtNumericControl txtPaleti;
        private System.Windows.Forms.Label lblPaletiFix;
        private System.Windows.Forms.Label lblPaketiFix;
        private System.Windows.Forms.Label lblBrutoKGFix;
        private System.Windows.Forms.Label lblNetoKGFix;
        private System.Windows.Forms.GroupBox grpBoxGeneral;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button btnRecord;
        private System.Windows.Forms.Button btnCancel;

    }
}
