namespace JoinCSV
{
    partial class JoinCSV
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JoinCSV));
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnSearchFolder = new System.Windows.Forms.Button();
            this.btnJoin = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnJoinOldWay = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(12, 70);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(385, 20);
            this.txtFolder.TabIndex = 0;
            // 
            // btnSearchFolder
            // 
            this.btnSearchFolder.Location = new System.Drawing.Point(424, 65);
            this.btnSearchFolder.Name = "btnSearchFolder";
            this.btnSearchFolder.Size = new System.Drawing.Size(125, 64);
            this.btnSearchFolder.TabIndex = 1;
            this.btnSearchFolder.Text = "Ricerca directory\r\nDirectorio de búsqueda\r\nSeacrhing folder";
            this.btnSearchFolder.UseVisualStyleBackColor = true;
            this.btnSearchFolder.Click += new System.EventHandler(this.btnSearchFolder_Click);
            // 
            // btnJoin
            // 
            this.btnJoin.Location = new System.Drawing.Point(334, 135);
            this.btnJoin.Name = "btnJoin";
            this.btnJoin.Size = new System.Drawing.Size(215, 64);
            this.btnJoin.TabIndex = 2;
            this.btnJoin.Text = "Unire file nuova maniera\r\nCombinar los archivos de manera nueva\r\nMerge files new" +
    " way";
            this.btnJoin.UseVisualStyleBackColor = true;
            this.btnJoin.Click += new System.EventHandler(this.btnJoin_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(12, 7);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(537, 52);
            this.textBox1.TabIndex = 3;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // btnJoinOldWay
            // 
            this.btnJoinOldWay.Location = new System.Drawing.Point(100, 135);
            this.btnJoinOldWay.Name = "btnJoinOldWay";
            this.btnJoinOldWay.Size = new System.Drawing.Size(215, 64);
            this.btnJoinOldWay.TabIndex = 2;
            this.btnJoinOldWay.Text = "Unire file vecchia maniera\r\nCombinar los archivos de la antigua manera\r\nMerge fil" +
    "es old-fashioned way";
            this.btnJoinOldWay.UseVisualStyleBackColor = true;
            this.btnJoinOldWay.Click += new System.EventHandler(this.btnJoin_Click);
            // 
            // JoinCSV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 215);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btnJoinOldWay);
            this.Controls.Add(this.btnJoin);
            this.Controls.Add(this.btnSearchFolder);
            this.Controls.Add(this.txtFolder);
            this.Name = "JoinCSV";
            this.ShowIcon = false;
            this.Text = "Join CSV";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button btnSearchFolder;
        private System.Windows.Forms.Button btnJoin;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btnJoinOldWay;
    }
}
