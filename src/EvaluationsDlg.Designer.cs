namespace CALVIFEN
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class EvaluationsDlg
    {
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
            var resources = new ComponentResourceManager(typeof(EvaluationsDlg));
            this.ChoiseProduct = new Label();
            this.panel1 = new Panel();
            this.EvaWebSite = new Label();
            this.EvaSale = new Label();
            this.EvaSupport = new Label();
            this.EvaClose = new Button();
            this.EvaBuyNow = new Button();
            this.EvaNext = new Button();
            this.EvaActivate = new Button();
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChoiseProduct
            // 
            this.ChoiseProduct.AutoSize = true;
            this.ChoiseProduct.BackColor = Color.Transparent;
            this.ChoiseProduct.Font = new Font("Franklin Gothic Medium Cond", 12.75F);
            this.ChoiseProduct.Location = new Point(21, 45);
            this.ChoiseProduct.Name = "ChoiseProduct";
            this.ChoiseProduct.Size = new Size(60, 21);
            this.ChoiseProduct.TabIndex = 0;
            this.ChoiseProduct.Text = "----------";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.panel1.Location = new Point(9, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(434, 1);
            this.panel1.TabIndex = 11;
            // 
            // EvaWebSite
            // 
            this.EvaWebSite.AutoSize = true;
            this.EvaWebSite.BackColor = Color.Transparent;
            this.EvaWebSite.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.EvaWebSite.ForeColor = Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.EvaWebSite.Location = new Point(20, 108);
            this.EvaWebSite.Name = "EvaWebSite";
            this.EvaWebSite.Size = new Size(223, 17);
            this.EvaWebSite.TabIndex = 12;
            this.EvaWebSite.Text = "Website : http://www.mailtools.example";
            // 
            // EvaSale
            // 
            this.EvaSale.AutoSize = true;
            this.EvaSale.BackColor = Color.Transparent;
            this.EvaSale.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.EvaSale.ForeColor = Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.EvaSale.Location = new Point(21, 137);
            this.EvaSale.Name = "EvaSale";
            this.EvaSale.Size = new Size(241, 17);
            this.EvaSale.TabIndex = 19;
            this.EvaSale.Text = "Sales Support : sales@mailtools.example";
            // 
            // EvaSupport
            // 
            this.EvaSupport.AutoSize = true;
            this.EvaSupport.BackColor = Color.Transparent;
            this.EvaSupport.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.EvaSupport.ForeColor = Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.EvaSupport.Location = new Point(20, 170);
            this.EvaSupport.Name = "EvaSupport";
            this.EvaSupport.Size = new Size(282, 17);
            this.EvaSupport.TabIndex = 20;
            this.EvaSupport.Text = "Technical Support : support@mailtools.example";
            // 
            // EvaClose
            // 
            this.EvaClose.BackColor = Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.EvaClose.FlatAppearance.BorderSize = 0;
            this.EvaClose.FlatStyle = FlatStyle.Flat;
            this.EvaClose.ForeColor = Color.White;
            this.EvaClose.ImageAlign = ContentAlignment.MiddleLeft;
            this.EvaClose.Location = new Point(499, 11);
            this.EvaClose.Name = "EvaClose";
            this.EvaClose.Size = new Size(95, 35);
            this.EvaClose.TabIndex = 6;
            this.EvaClose.Text = "Close";
            this.EvaClose.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.EvaClose.UseVisualStyleBackColor = false;
            this.EvaClose.Click += new EventHandler(this.EvaClose_Click);
            // 
            // EvaBuyNow
            // 
            this.EvaBuyNow.BackColor = Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.EvaBuyNow.FlatAppearance.BorderSize = 0;
            this.EvaBuyNow.FlatStyle = FlatStyle.Flat;
            this.EvaBuyNow.ForeColor = Color.White;
            this.EvaBuyNow.Location = new Point(140, 12);
            this.EvaBuyNow.Name = "EvaBuyNow";
            this.EvaBuyNow.Size = new Size(119, 36);
            this.EvaBuyNow.TabIndex = 5;
            this.EvaBuyNow.Text = "Buy Now";
            this.EvaBuyNow.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.EvaBuyNow.UseVisualStyleBackColor = false;
            this.EvaBuyNow.Click += new EventHandler(this.EvaBuyNow_Click);
            // 
            // EvaNext
            // 
            this.EvaNext.BackColor = Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.EvaNext.FlatAppearance.BorderSize = 0;
            this.EvaNext.FlatStyle = FlatStyle.Flat;
            this.EvaNext.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.EvaNext.ForeColor = Color.White;
            this.EvaNext.Location = new Point(9, 12);
            this.EvaNext.Name = "EvaNext";
            this.EvaNext.Size = new Size(121, 36);
            this.EvaNext.TabIndex = 4;
            this.EvaNext.Text = "Continue";
            this.EvaNext.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.EvaNext.UseVisualStyleBackColor = false;
            this.EvaNext.Click += new EventHandler(this.EvaNext_Click);
            // 
            // EvaActivate
            // 
            this.EvaActivate.BackColor = Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.EvaActivate.FlatAppearance.BorderSize = 0;
            this.EvaActivate.FlatStyle = FlatStyle.Flat;
            this.EvaActivate.ForeColor = Color.White;
            this.EvaActivate.Location = new Point(270, 12);
            this.EvaActivate.Name = "EvaActivate";
            this.EvaActivate.Size = new Size(129, 35);
            this.EvaActivate.TabIndex = 43;
            this.EvaActivate.Text = "Activate Now";
            this.EvaActivate.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.EvaActivate.UseVisualStyleBackColor = false;
            this.EvaActivate.Click += new EventHandler(this.EvaActivate_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(428, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(162, 74);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 44;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 12.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(254)));
            this.label1.Location = new Point(20, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(168, 20);
            this.label1.TabIndex = 45;
            this.label1.Text = "Thanks For Choosing";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.ChoiseProduct);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(597, 86);
            this.panel2.TabIndex = 46;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Silver;
            this.panel3.Controls.Add(this.EvaClose);
            this.panel3.Controls.Add(this.EvaNext);
            this.panel3.Controls.Add(this.EvaActivate);
            this.panel3.Controls.Add(this.EvaBuyNow);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 226);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(597, 58);
            this.panel3.TabIndex = 47;
            // 
            // EvaluationsDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(597, 284);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.EvaSupport);
            this.Controls.Add(this.EvaSale);
            this.Controls.Add(this.EvaWebSite);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EvaluationsDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Evaluations Version";
            this.Load += new EventHandler(this.EvaluationsDlg_Load);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
