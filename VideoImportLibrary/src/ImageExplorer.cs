/*
 * Loads a GIF's frames or a single JPEG, shows the picture stretched in a panel, and lets the user
 * drag four handles to set crop lines over it. Pressing Import sets a flag that the timer reads:
 * each tick maps the crop lines from panel pixels to source pixels, crops the next frame,
 * optionally resizes it, and appends it to bmpSet. Each crop line shares an edge with its handle,
 * and the drag handlers keep the two aligned. SetCropBounds must run after InitializeComponent
 * because it moves controls created there.
 */
namespace VideoImportLibrary
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    enum PlayState
    {
        Init = 0, Stopped, Paused, Running
    }

    public class FormImageImport : System.Windows.Forms.Form
    {
        #region Member variables

		/// <summary>
		/// Target output size. A crop is resized only when both values are above zero; the default
		/// constructor sets -1 so crops keep source resolution.
		/// </summary>
		private int m_intW, m_intH;

		private const int WM_GRAPHNOTIFY = 0x8001;

		private const int WS_CHILD = 0x40000000;
		private const int WS_CLIPCHILDREN = 0x02000000;
		private const int WS_CLIPSIBLINGS = 0x04000000;
		private System.Windows.Forms.Panel stillPanel;
        private PictureBox imagePanel;
        private System.Windows.Forms.ImageList imgListToolBar;
		private TextBox textBoxFilePath;
		private Timer timer1;
		private PictureBox picCropRight;
		private PictureBox picCropLeft;
		private PictureBox picCropBottom;
		private PictureBox picCropTop;
		private PictureBox picCropRightBar;
		private PictureBox picCropLeftBar;
		private PictureBox picCropBottomBar;
		private PictureBox picCropTopBar;
		private Button btnPreview;
        private Button btnApply;
		private PictureBox pictureBoxPreview;
		/// <summary>
		/// Source frames: every frame of a GIF, or the one JPEG bitmap; stays empty for any other
		/// extension.
		/// </summary>
		private List<Bitmap> ImageList;
        /// <summary>
        /// The GIF opened a second time so ImageAnimator can play it in the panel, separate from
        /// the extracted frames.
        /// </summary>
        private Bitmap animationImage;
        /// <summary>
        /// Index of the next frame to crop during an import; it counts from 0 up to
        /// ImageList.Count.
        /// </summary>
        private int animationFramesCount;
        private GroupBox groupBox1;
        private Label label1;

        /// <summary>
        /// Raised by ImageAnimator when a GIF frame change is due; invalidating makes
        /// imagePanel_Paint run, which advances and draws the frame.
        /// </summary>
        private void OnFrameChanged(Object o, EventArgs e)
        {
            imagePanel.Invalidate();
        }

		/// <summary>
		/// Output frames; each timer tick during an import appends one crop, and a new import
		/// clears the list.
		/// </summary>
		public List<Bitmap> bmpSet = new List<Bitmap>();

        public FormImageImport()
		{
			InitializeComponent();

			// Places the crop lines on the panel edges, so the initial crop is the whole image.
			SetCropBounds(imagePanel.Bounds);
			m_intH = -1;
			m_intW = -1;
			ImageList = new List<Bitmap>();
			m_blImport = false;
			animationFramesCount = 0;
		}

        public FormImageImport( string filename, int width, int height )
        {
            InitializeComponent();

            SetCropBounds(imagePanel.Bounds);
            m_intW = width;
            m_intH = height;

            ImageList = new List<Bitmap>();
            textBoxFilePath.Text = filename;

            string extension = System.IO.Path.GetExtension(filename);

            // The comparison is exact and case-sensitive, so ".GIF" or ".jpeg" falls to default;
            // with an empty ImageList nothing is painted and an import ends on its first tick.
            switch (extension)
            {
                case ".gif":
                    ImageList = readGifImage(filename);
                    animationImage = new Bitmap( filename );
                    // OnFrameChanged only invalidates the panel; the frame itself advances in
                    // imagePanel_Paint through UpdateFrames.
                    ImageAnimator.Animate(animationImage, new EventHandler(this.OnFrameChanged));
                    break;
                case ".jpg":
                    ImageList.Add(new Bitmap(filename));
                    break;
                default:
                   
                    break;
            }

			m_blImport = false;
			animationFramesCount = 0;
        }

        /// <summary>
        /// Read the frames of a gif image.
        /// </summary>
        /// <param name="FileName">Path/to/file.gif</param>
        /// <returns>Collection with frames</returns>
        public static List<Bitmap> readGifImage(string FileName)
        {
            int FrameCount = 0;
            System.Drawing.Image oGifImage = System.Drawing.Image.FromFile(FileName);
            // Uses the image's first frame dimension to count and select frames.
            System.Drawing.Imaging.FrameDimension oDimension = new System.Drawing.Imaging.FrameDimension(oGifImage.FrameDimensionsList[0]);
            FrameCount = oGifImage.GetFrameCount(oDimension);
            List<Bitmap> lFrames = new List<Bitmap>();
            // A frame count of zero returns an empty list.
            if (oGifImage != null && oDimension != null && FrameCount>0)
            {
                for (int i = 0; i < FrameCount; i++)
                {
                    // SelectActiveFrame changes which frame the single image shows, so each frame
                    // is drawn into its own new bitmap to keep it after the next selection.
                    oGifImage.SelectActiveFrame(oDimension, i);
                    Bitmap frame = new Bitmap(oGifImage.Width, oGifImage.Height);
                    using (System.Drawing.Graphics g = Graphics.FromImage(frame))
                    {
                        g.Clear(Color.Transparent);
                        g.DrawImageUnscaled(oGifImage, 0, 0);
                    }
                    lFrames.Add(frame);
                }
            }
            return lFrames;
        }

		/// <summary>
		/// Keeps each handle's inner edge on its line: the 20x10 top handle sits 20 left and 10
		/// above, so its Bottom equals the top line. With the designer bounds (37,54,318,209): top
		/// line y 54, bottom line y 263, left line x 37, right line x 355. The drag handlers rely
		/// on this coupling.
		/// </summary>
		private void SetCropBounds( Rectangle bounds)
		{
			picCropTop.Width = bounds.Width;
			picCropTop.Left = bounds.Left;
			picCropTop.Top = bounds.Top;
			picCropTopBar.Left = bounds.Left-20;
			picCropTopBar.Top = bounds.Top-10;

			picCropBottom.Width = bounds.Width;
			picCropBottom.Left = bounds.Left;
			picCropBottom.Top = bounds.Bottom;
			picCropBottomBar.Left = bounds.Left-20;
			picCropBottomBar.Top = bounds.Bottom;

			picCropLeft.Height = bounds.Height;
			picCropLeft.Left = bounds.Left;
			picCropLeft.Top = bounds.Top;
			picCropLeftBar.Left = bounds.Left-10;
			picCropLeftBar.Top = bounds.Top-20;

			picCropRight.Height = bounds.Height;
			picCropRight.Left = bounds.Right;
			picCropRight.Top = bounds.Top;
			picCropRightBar.Left = bounds.Right;
			picCropRightBar.Top = bounds.Top-20;

		}

		#endregion

        #region System generated stuff

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImageImport));
            this.imgListToolBar = new System.Windows.Forms.ImageList(this.components);
            this.picCropTop = new System.Windows.Forms.PictureBox();
            this.stillPanel = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.picCropRightBar = new System.Windows.Forms.PictureBox();
            this.picCropLeftBar = new System.Windows.Forms.PictureBox();
            this.picCropBottomBar = new System.Windows.Forms.PictureBox();
            this.picCropTopBar = new System.Windows.Forms.PictureBox();
            this.picCropRight = new System.Windows.Forms.PictureBox();
            this.picCropLeft = new System.Windows.Forms.PictureBox();
            this.picCropBottom = new System.Windows.Forms.PictureBox();
            this.textBoxFilePath = new System.Windows.Forms.TextBox();
            this.imagePanel = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picCropTop)).BeginInit();
            this.stillPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropRightBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropLeftBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropBottomBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropTopBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePanel)).BeginInit();
            this.SuspendLayout();
            // 
            // imgListToolBar
            // 
            this.imgListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListToolBar.ImageStream")));
            this.imgListToolBar.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListToolBar.Images.SetKeyName(0, "");
            this.imgListToolBar.Images.SetKeyName(1, "");
            this.imgListToolBar.Images.SetKeyName(2, "");
            // 
            // picCropTop
            // 
            this.picCropTop.BackColor = System.Drawing.Color.CadetBlue;
            this.picCropTop.Location = new System.Drawing.Point(35, 47);
            this.picCropTop.Name = "picCropTop";
            this.picCropTop.Size = new System.Drawing.Size(320, 1);
            this.picCropTop.TabIndex = 12;
            this.picCropTop.TabStop = false;
            // 
            // stillPanel
            // 
            this.stillPanel.AutoScroll = true;
            this.stillPanel.AutoScrollMargin = new System.Drawing.Size(8, 8);
            this.stillPanel.AutoScrollMinSize = new System.Drawing.Size(32, 32);
            this.stillPanel.BackColor = System.Drawing.SystemColors.Control;
            this.stillPanel.Controls.Add(this.groupBox1);
            this.stillPanel.Controls.Add(this.label1);
            this.stillPanel.Controls.Add(this.btnApply);
            this.stillPanel.Controls.Add(this.btnPreview);
            this.stillPanel.Controls.Add(this.picCropTop);
            this.stillPanel.Controls.Add(this.picCropRightBar);
            this.stillPanel.Controls.Add(this.picCropLeftBar);
            this.stillPanel.Controls.Add(this.picCropBottomBar);
            this.stillPanel.Controls.Add(this.picCropTopBar);
            this.stillPanel.Controls.Add(this.picCropRight);
            this.stillPanel.Controls.Add(this.picCropLeft);
            this.stillPanel.Controls.Add(this.picCropBottom);
            this.stillPanel.Controls.Add(this.textBoxFilePath);
            this.stillPanel.Controls.Add(this.imagePanel);
            this.stillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stillPanel.Location = new System.Drawing.Point(0, 0);
            this.stillPanel.Name = "stillPanel";
            this.stillPanel.Size = new System.Drawing.Size(640, 286);
            this.stillPanel.TabIndex = 3;
            this.stillPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.stillPanel_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBoxPreview);
            this.groupBox1.Location = new System.Drawing.Point(366, 47);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(234, 159);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Improt Preview:";
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.BackColor = System.Drawing.Color.Black;
            this.pictureBoxPreview.Location = new System.Drawing.Point(19, 19);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(197, 121);
            this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPreview.TabIndex = 24;
            this.pictureBoxPreview.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "File Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(486, 229);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(63, 34);
            this.btnApply.TabIndex = 23;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(417, 229);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(63, 34);
            this.btnPreview.TabIndex = 22;
            this.btnPreview.Text = "Import";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // picCropRightBar
            // 
            this.picCropRightBar.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.picCropRightBar.Location = new System.Drawing.Point(191, 196);
            this.picCropRightBar.Name = "picCropRightBar";
            this.picCropRightBar.Size = new System.Drawing.Size(10, 20);
            this.picCropRightBar.TabIndex = 19;
            this.picCropRightBar.TabStop = false;
            this.picCropRightBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picCropRightBar_MouseMove);
            this.picCropRightBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCropRightBar_MouseDown);
            // 
            // picCropLeftBar
            // 
            this.picCropLeftBar.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.picCropLeftBar.Location = new System.Drawing.Point(164, 196);
            this.picCropLeftBar.Name = "picCropLeftBar";
            this.picCropLeftBar.Size = new System.Drawing.Size(10, 20);
            this.picCropLeftBar.TabIndex = 18;
            this.picCropLeftBar.TabStop = false;
            this.picCropLeftBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picCropLeftBar_MouseMove);
            this.picCropLeftBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCropLeftBar_MouseDown);
            // 
            // picCropBottomBar
            // 
            this.picCropBottomBar.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.picCropBottomBar.Location = new System.Drawing.Point(137, 196);
            this.picCropBottomBar.Name = "picCropBottomBar";
            this.picCropBottomBar.Size = new System.Drawing.Size(20, 10);
            this.picCropBottomBar.TabIndex = 17;
            this.picCropBottomBar.TabStop = false;
            this.picCropBottomBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picCropBottomBar_MouseMove);
            this.picCropBottomBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCropBottomBar_MouseDown);
            // 
            // picCropTopBar
            // 
            this.picCropTopBar.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.picCropTopBar.Location = new System.Drawing.Point(113, 196);
            this.picCropTopBar.Name = "picCropTopBar";
            this.picCropTopBar.Size = new System.Drawing.Size(20, 10);
            this.picCropTopBar.TabIndex = 16;
            this.picCropTopBar.TabStop = false;
            this.picCropTopBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picCropTopBar_MouseMove);
            this.picCropTopBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCropTopBar_MouseDown);
            // 
            // picCropRight
            // 
            this.picCropRight.BackColor = System.Drawing.Color.CadetBlue;
            this.picCropRight.Location = new System.Drawing.Point(366, 33);
            this.picCropRight.Name = "picCropRight";
            this.picCropRight.Size = new System.Drawing.Size(1, 240);
            this.picCropRight.TabIndex = 13;
            this.picCropRight.TabStop = false;
            // 
            // picCropLeft
            // 
            this.picCropLeft.BackColor = System.Drawing.Color.CadetBlue;
            this.picCropLeft.Location = new System.Drawing.Point(30, 23);
            this.picCropLeft.Name = "picCropLeft";
            this.picCropLeft.Size = new System.Drawing.Size(1, 240);
            this.picCropLeft.TabIndex = 15;
            this.picCropLeft.TabStop = false;
            // 
            // picCropBottom
            // 
            this.picCropBottom.BackColor = System.Drawing.Color.CadetBlue;
            this.picCropBottom.Location = new System.Drawing.Point(37, 272);
            this.picCropBottom.Name = "picCropBottom";
            this.picCropBottom.Size = new System.Drawing.Size(320, 1);
            this.picCropBottom.TabIndex = 14;
            this.picCropBottom.TabStop = false;
            // 
            // textBoxFilePath
            // 
            this.textBoxFilePath.Location = new System.Drawing.Point(104, 10);
            this.textBoxFilePath.Name = "textBoxFilePath";
            this.textBoxFilePath.Size = new System.Drawing.Size(466, 20);
            this.textBoxFilePath.TabIndex = 8;
            // 
            // imagePanel
            // 
            this.imagePanel.BackColor = System.Drawing.Color.Black;
            this.imagePanel.Location = new System.Drawing.Point(37, 54);
            this.imagePanel.Name = "imagePanel";
            this.imagePanel.Size = new System.Drawing.Size(318, 209);
            this.imagePanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imagePanel.TabIndex = 25;
            this.imagePanel.TabStop = false;
            this.imagePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.imagePanel_Paint);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormImageImport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(640, 286);
            this.Controls.Add(this.stillPanel);
            this.Name = "FormImageImport";
            this.Text = "Image Grabber for .NET";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormImageImport_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picCropTop)).EndInit();
            this.stillPanel.ResumeLayout(false);
            this.stillPanel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropRightBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropLeftBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropBottomBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropTopBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCropBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePanel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container for designer components such as the timer and image list; Dispose releases it.
        /// </summary>
        private IContainer components;
        #endregion

		#region UI methods

		/// <summary>
		/// Hides the window; the close is not canceled.
		/// </summary>
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.Hide();
		}

        private void MainForm_Activated(object sender, System.EventArgs e)
        {
        }

		private void button1_Click(object sender, System.EventArgs e)
		{

		}

		private void btnRun_Click(object sender, System.EventArgs e)
		{

		}

        private void FormImageImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the timer so no import tick runs on the closing form.
            timer1.Stop();
        }

		private void btnPause_Click(object sender, System.EventArgs e)
		{

		}

		private void picBoxVideoTimeBar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// True while the timer is cropping frames; set by Import, cleared when the frames run out.
		/// </summary>
		private bool m_blImport;
		/// <summary>
		/// The designer enables this timer at 1000 ms, so an import crops one frame per second.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
            
			if (m_blImport)
			{
				if (ImageList.Count>animationFramesCount)
				{
					int startX, startY, endX, endY;
					// Crop in panel pixels; endX and endY become the crop's width and height, not
					// end coordinates.
					startX = picCropLeft.Left - imagePanel.Left;
					startY = picCropTop.Top - imagePanel.Top;
					endX = picCropRight.Left - startX - imagePanel.Left;
					endY = picCropBottom.Top - startY - imagePanel.Top;

					
					startX = startX * ImageList[animationFramesCount].Width / imagePanel.Width;
					startY = startY * ImageList[animationFramesCount].Height / imagePanel.Height;
					
					endX = endX * ImageList[animationFramesCount].Width / imagePanel.Width;
						
					
					endY = endY * ImageList[animationFramesCount].Height / imagePanel.Height;

					// A width or height of zero or less means no target size was given. In that
					// case the kept frame is the crop at source resolution.
					if (m_intH <= 0 || m_intW <= 0)
					{
						Bitmap bmp = new Bitmap(endX, endY);
						using (Graphics g = Graphics.FromImage(bmp))
						{
							g.DrawImage(ImageList[animationFramesCount], new Rectangle(0, 0, endX, endY), startX, startY, endX, endY, GraphicsUnit.Pixel);
						}
						bmpSet.Add(bmp);

						pictureBoxPreview.Image = bmpSet[bmpSet.Count - 1];
					}
					else
					{
						// The whole crop is stretched into m_intW x m_intH, so the aspect ratio
						// follows the target size, not the crop.
						Bitmap bmp = new Bitmap(m_intW, m_intH);
						using (Graphics g = Graphics.FromImage(bmp))
						{
							g.DrawImage(ImageList[animationFramesCount], new Rectangle(0, 0, m_intW, m_intH), startX, startY, endX, endY, GraphicsUnit.Pixel);
						}
						bmpSet.Add(bmp);

						pictureBoxPreview.Image = bmpSet[bmpSet.Count - 1];
					}
					animationFramesCount++;
				}
				else
				{
					// The preview clears, but bmpSet keeps every crop.
					m_blImport = false;
					pictureBoxPreview.Image = null;
				}
			}
		}

		private void trackBarVideoTime_Scroll(object sender, System.EventArgs e)
		{

		}

		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{

		}

		/// <summary>
		/// Last cursor position in screen coordinates, shared by all four handles; screen
		/// coordinates keep the delta independent of the handle moving under the cursor.
		/// </summary>
		private Point mouseLocationOld;
        delegate void CaptureDone();

		private void picCropTopBar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// The new top line must stay strictly above the bottom line and not above the
				// panel top.
				if (picCropBottomBar.Top > picCropTopBar.Bottom + Cursor.Position.Y - mouseLocationOld.Y)
				{
					if (picCropTopBar.Bottom + Cursor.Position.Y - mouseLocationOld.Y >= imagePanel.Top)
					{
						picCropTopBar.Top += Cursor.Position.Y - mouseLocationOld.Y;
						picCropTop.Top = picCropTopBar.Bottom;
						picCropTop.Refresh();
					}
				}
				// Saved even when the move is rejected, so a rejected delta is dropped rather than
				// carried into the next move.
				mouseLocationOld = Cursor.Position;
			}
		}

		/// <summary>
		/// Sets the drag baseline to where the button went down.
		/// </summary>
		private void picCropTopBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mouseLocationOld = Cursor.Position;
		}

		private void picCropBottomBar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// The new bottom line must stay strictly below the top line and not below the
				// panel bottom.
				if (picCropBottomBar.Top + Cursor.Position.Y - mouseLocationOld.Y > picCropTopBar.Bottom)
				{
					if (picCropBottomBar.Top + Cursor.Position.Y - mouseLocationOld.Y <= imagePanel.Bottom)
					{
						picCropBottomBar.Top += Cursor.Position.Y - mouseLocationOld.Y;
						picCropBottom.Top = picCropBottomBar.Top;
						picCropBottom.Refresh();
					}
				}
				mouseLocationOld = Cursor.Position;
			}
		}

		private void picCropBottomBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mouseLocationOld = Cursor.Position;
		}

		private void picCropLeftBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mouseLocationOld = Cursor.Position;
		}

		private void picCropLeftBar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// The new left line must stay strictly left of the right line and not left of the
				// panel.
				if (picCropRightBar.Left > picCropLeftBar.Right + Cursor.Position.X - mouseLocationOld.X)
				{
					if (picCropLeftBar.Right + Cursor.Position.X - mouseLocationOld.X >= imagePanel.Left)
					{
						picCropLeftBar.Left += Cursor.Position.X - mouseLocationOld.X;
						picCropLeft.Left = picCropLeftBar.Right;
						picCropLeft.Refresh();
					}
				}
				mouseLocationOld = Cursor.Position;
			}
		}

		private void picCropRightBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mouseLocationOld = Cursor.Position;
		}

		private void picCropRightBar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// The new right line must stay strictly right of the left line and not past the
				// panel's right edge.
				if (picCropRightBar.Left + Cursor.Position.X - mouseLocationOld.X > picCropLeftBar.Right)
				{
					if (picCropRightBar.Left + Cursor.Position.X - mouseLocationOld.X <= imagePanel.Right)
					{
						picCropRightBar.Left += Cursor.Position.X - mouseLocationOld.X;
						picCropRight.Left = picCropRightBar.Left;
						picCropRight.Refresh();
					}
				}
				mouseLocationOld = Cursor.Position;
			}
		}

		/// <summary>
		/// Sets the result a modal caller receives, then closes, which runs the Closing and
		/// FormClosing handlers.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void stillPanel_Paint(object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// More than one frame means a GIF, drawn from the animated copy; a single frame is drawn
		/// from ImageList. The handler does the drawing because the panel's Image is never set.
		/// </summary>
		private void imagePanel_Paint(object sender, PaintEventArgs e)
		{
            if (ImageList.Count >1)
            {
                ImageAnimator.UpdateFrames();
                e.Graphics.DrawImage(animationImage, 0, 0, imagePanel.Width, imagePanel.Height);
            }
            else
            {
                if (ImageList.Count > 0)
                {
                    e.Graphics.DrawImage(ImageList[0], 0, 0, imagePanel.Width, imagePanel.Height);
                }
            }
		}

		/// <summary>
		/// A click during a running import does not restart it; after an import ends, the next
		/// click clears bmpSet and starts from frame 0.
		/// </summary>
		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			if (!m_blImport)
			{
				bmpSet.Clear();
				animationFramesCount = 0;
			}
			m_blImport = true;
		}
		#endregion
	}
}
