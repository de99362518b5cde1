namespace Evnevo.ImageViewer
{
    partial class FormImageViewer
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonPrev = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonExpansion = new System.Windows.Forms.Button();
            this.buttonReduction = new System.Windows.Forms.Button();
            this.labelExif = new System.Windows.Forms.Label();
            this.panelImage = new System.Windows.Forms.Panel();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.panelImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonPrev
            // 
            this.buttonPrev.Location = new System.Drawing.Point(12, 12);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(60, 25);
            this.buttonPrev.Text = "前へ";
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(78, 12);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(60, 25);
            this.buttonNext.Text = "次へ";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonExpansion
            // 
            this.buttonExpansion.Location = new System.Drawing.Point(156, 12);
            this.buttonExpansion.Name = "buttonExpansion";
            this.buttonExpansion.Size = new System.Drawing.Size(60, 25);
            this.buttonExpansion.Text = "拡大";
            this.buttonExpansion.Click += new System.EventHandler(this.buttonExpansion_Click);
            // 
            // buttonReduction
            // 
            this.buttonReduction.Location = new System.Drawing.Point(222, 12);
            this.buttonReduction.Name = "buttonReduction";
            this.buttonReduction.Size = new System.Drawing.Size(60, 25);
            this.buttonReduction.Text = "縮小";
            this.buttonReduction.Click += new System.EventHandler(this.buttonReduction_Click);
            // 
            // labelExif
            // 
            this.labelExif.AutoSize = true;
            this.labelExif.Location = new System.Drawing.Point(300, 18);
            this.labelExif.Name = "labelExif";
            this.labelExif.Text = Constants.EXIF_NONE;
            // 
            // panelImage
            // 
            this.panelImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelImage.AutoScroll = true;
            this.panelImage.Controls.Add(this.pictureBoxImage);
            this.panelImage.Location = new System.Drawing.Point(12, 45);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(418, 404);
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // textBoxText
            // 
            this.textBoxText.Anchor = this.panelImage.Anchor;
            this.textBoxText.Location = this.panelImage.Location;
            this.textBoxText.Multiline = true;
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.ReadOnly = true;
            this.textBoxText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxText.Size = this.panelImage.Size;
            this.textBoxText.Visible = false;
            // 
            // FormImageViewer
            // 
            this.ClientSize = new System.Drawing.Size(442, 461);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonExpansion);
            this.Controls.Add(this.buttonReduction);
            this.Controls.Add(this.labelExif);
            this.Controls.Add(this.panelImage);
            this.Controls.Add(this.textBoxText);
            this.Name = "FormImageViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = Constants.WINDOW_TITLE;
            this.Load += new System.EventHandler(this.FormImageViewer_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormImageViewer_FormClosing);
            this.panelImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonExpansion;
        private System.Windows.Forms.Button buttonReduction;
        private System.Windows.Forms.Label labelExif;
        private System.Windows.Forms.Panel panelImage;
        private System.Windows.Forms.PictureBox pictureBoxImage;
        private System.Windows.Forms.TextBox textBoxText;
    }
}
