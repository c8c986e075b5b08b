/*
 * Plays a video file in a Windows Forms dialog through a DirectShow filter graph that includes a
 * sample grabber. The user drags crop lines over the picture and begin and end handles on a time
 * bar, and on Import the cropped frames are collected as bitmaps in bmpSet. Opening a file runs
 * GetFileVideoInterfaces, SetupVideoFileGraph and SetupVideoWindow, then starts playback with
 * preview set. Import installs this form as the grabber's buffer callback, allocates savedArray,
 * seeks to the chosen range and clears preview. From then on BufferCB copies each frame on a
 * DirectShow thread and posts OnCaptureDone, which crops the frame on the UI thread; all COM
 * interfaces are shared fields that CloseInterfaces releases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DShowNET;
using DShowNET.Device;

namespace VideoImportLibrary
{
  public class FormVideoImport : Form, ISampleGrabberCB
  {
    private bool Importing = false;
    private bool videoSeeking = false;
    /// <summary>
    /// While true, BufferCB drops every frame and OnCaptureDone adds nothing to bmpSet;
    /// btnImport_Click clears it only after the callback, the buffer and the seek range are in
    /// place.
    /// </summary>
    private bool preview = true;
    /// <summary>
    /// Output size for imported frames; when either value is zero or negative, OnCaptureDone keeps
    /// the crop rectangle's own size in video pixels instead of scaling to a fixed size.
    /// </summary>
    private int m_intW;
    private int m_intH;
    /// <summary>
    /// Private message the graph posts to this form after SetNotifyWindow; WndProc routes it to
    /// OnGraphNotify.
    /// </summary>
    private const int WM_GRAPHNOTIFY = 32769;
    private const int WS_CHILD = 1073741824;
    private const int WS_CLIPCHILDREN = 33554432;
    private const int WS_CLIPSIBLINGS = 67108864;
    /// <summary>
    /// Handle from DsROT.AddGraphToRot; a non-zero value tells CloseInterfaces to remove the graph
    /// from the Running Object Table.
    /// </summary>
    private int rotCookie;
    private Panel videoPanel;
    private Panel stillPanel;
    private ImageList imgListToolBar;
    private Button btnStop;
    private Button btnRun;
    private PictureBox picBoxVideoTimeBar;
    private Button btnFileSelect;
    private TextBox textBoxFilePath;
    private TrackBar trackBarVideoTime;
    private Timer timer1;
    private Button btnPause;
    private PictureBox picCropRight;
    private PictureBox picCropLeft;
    private PictureBox picCropBottom;
    private PictureBox picCropTop;
    private PictureBox picCropRightBar;
    private PictureBox picCropLeftBar;
    private PictureBox picCropBottomBar;
    private PictureBox picCropTopBar;
    private PictureBox picVideoCropEndBar;
    private PictureBox picVideoTimeCropBeginBar;
    private Button btnImport;
    private Button btnApply;
    private PictureBox pictureBox1;
    private GroupBox groupBox1;
    private Label label1;
    private Point mouseLocationOld;
    private bool firstActive;
    private IBaseFilter capFilter;
    /// <summary>
    /// Import range in DirectShow reference time (100-nanosecond units), computed by
    /// updateVideoTimeCrop from the time-bar handles.
    /// </summary>
    private long VideoBegin;
    private long VideoEnd;
    private IContainer components;
    private IGraphBuilder graphBuilder;
    private ICaptureGraphBuilder2 capGraph;
    private ISampleGrabber sampGrabber;
    private IMediaControl mediaCtrl;
    private IMediaSeeking mediaSeek;
    private IMediaEventEx mediaEvt;
    private IVideoWindow videoWin;
    private IBaseFilter baseGrabFlt;
    /// <summary>
    /// Format of the grabber's connected pin, copied once the graph connects; OnCaptureDone reads
    /// frame width and height from it, and btnImport_Click sizes savedArray from its ImageSize.
    /// </summary>
    private VideoInfoHeader videoInfoHeader;
    private int bufferedSize;
    /// <summary>
    /// Single reusable frame buffer: BufferCB copies each grabbed frame into it and OnCaptureDone
    /// pins and reads it; it is allocated by the first Import.
    /// </summary>
    private byte[] savedArray;
    private ArrayList capDevices;
    /// <summary>
    /// Cropped frames collected during Import, in arrival order; each Import click replaces the
    /// list, and callers read it after Apply closes the dialog with DialogResult.OK.
    /// </summary>
    public List<Bitmap> bmpSet;

    public FormVideoImport()
    {
      this.InitializeComponent();
      // Snaps the crop lines and handles to the edges of videoPanel so the crop starts as the full
      // frame.
      this.SetCropBounds(this.videoPanel.Bounds);
      // The -1 sizes make OnCaptureDone output frames at the cropped video size until a caller
      // sets them through OpenFileVideo.
      this.m_intH = -1;
      this.m_intW = -1;
    }

    public FormVideoImport(string filename, int width, int height)
    {
      this.InitializeComponent();
      this.SetCropBounds(this.videoPanel.Bounds);
      // Builds and starts the graph at once; if that fails, the form is already closed when the
      // constructor returns.
      this.OpenFileVideo(filename, width, height);
    }

    /// <summary>
    /// Plays the file in the dialog and sets the size of the imported frames. When the file cannot
    /// be played the form closes, which releases the graph, and false is returned.
    /// </summary>
    protected bool OpenFileVideo(string filename, int width, int height)
    {
      this.textBoxFilePath.Text = filename;
      if (!this.StartupFileVideo())
      {
        this.Close();
        return false;
      }
      this.btnFileSelect.Enabled = false;
      long pTime;
      // Duration is in 100 ns units; dividing by 10,000 gives milliseconds, so a 60 s file gives
      // the slider a maximum of 60,000.
      if (this.mediaSeek.GetDuration(out pTime) == 0)
        this.trackBarVideoTime.Maximum = (int) (pTime / 10000L);
      else
        this.trackBarVideoTime.Enabled = false;
      this.m_intW = width;
      this.m_intH = height;
      return true;
    }

    /// <summary>
    /// Puts the four 1-pixel crop lines on the edges of bounds and the drag handles just outside
    /// them. The top and bottom handles sit 20 px left of the frame and the left and right handles
    /// 20 px above it. The top handle's Bottom equals bounds.Top and the left handle's Right equals
    /// bounds.Left, matching how the drag handlers later place the lines.
    /// </summary>
    private void SetCropBounds(Rectangle bounds)
    {
      this.picCropTop.Width = bounds.Width;
      this.picCropTop.Left = bounds.Left;
      this.picCropTop.Top = bounds.Top;
      this.picCropTopBar.Left = bounds.Left - 20;
      this.picCropTopBar.Top = bounds.Top - 10;
      this.picCropBottom.Width = bounds.Width;
      this.picCropBottom.Left = bounds.Left;
      this.picCropBottom.Top = bounds.Bottom;
      this.picCropBottomBar.Left = bounds.Left - 20;
      this.picCropBottomBar.Top = bounds.Bottom;
      this.picCropLeft.Height = bounds.Height;
      this.picCropLeft.Left = bounds.Left;
      this.picCropLeft.Top = bounds.Top;
      this.picCropLeftBar.Left = bounds.Left - 10;
      this.picCropLeftBar.Top = bounds.Top - 20;
      this.picCropRight.Height = bounds.Height;
      this.picCropRight.Left = bounds.Right;
      this.picCropRight.Top = bounds.Top;
      this.picCropRightBar.Left = bounds.Right;
      this.picCropRightBar.Top = bounds.Top - 20;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // CloseInterfaces also runs from MainForm_Closing; it nulls each interface field it
        // handles, so the second call finds those fields already null.
        this.CloseInterfaces();
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: every control sits inside stillPanel, and videoPanel is 320x240 at (33,54).
    /// The crop lines, handles and time bar share stillPanel's coordinates, which OnCaptureDone and
    /// the drag handlers rely on. timer1 starts enabled here, before any graph exists.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (FormVideoImport));
      this.imgListToolBar = new ImageList(this.components);
      this.videoPanel = new Panel();
      this.picCropTop = new PictureBox();
      this.stillPanel = new Panel();
      this.groupBox1 = new GroupBox();
      this.pictureBox1 = new PictureBox();
      this.label1 = new Label();
      this.btnApply = new Button();
      this.btnImport = new Button();
      this.picVideoCropEndBar = new PictureBox();
      this.picVideoTimeCropBeginBar = new PictureBox();
      this.picCropRightBar = new PictureBox();
      this.picCropLeftBar = new PictureBox();
      this.picCropBottomBar = new PictureBox();
      this.picCropTopBar = new PictureBox();
      this.picCropRight = new PictureBox();
      this.picCropLeft = new PictureBox();
      this.picCropBottom = new PictureBox();
      this.btnPause = new Button();
      this.trackBarVideoTime = new TrackBar();
      this.btnFileSelect = new Button();
      this.textBoxFilePath = new TextBox();
      this.picBoxVideoTimeBar = new PictureBox();
      this.btnStop = new Button();
      this.btnRun = new Button();
      this.timer1 = new Timer(this.components);
      ((ISupportInitialize) this.picCropTop).BeginInit();
      this.stillPanel.SuspendLayout();
      this.groupBox1.SuspendLayout();
      ((ISupportInitialize) this.pictureBox1).BeginInit();
      ((ISupportInitialize) this.picVideoCropEndBar).BeginInit();
      ((ISupportInitialize) this.picVideoTimeCropBeginBar).BeginInit();
      ((ISupportInitialize) this.picCropRightBar).BeginInit();
      ((ISupportInitialize) this.picCropLeftBar).BeginInit();
      ((ISupportInitialize) this.picCropBottomBar).BeginInit();
      ((ISupportInitialize) this.picCropTopBar).BeginInit();
      ((ISupportInitialize) this.picCropRight).BeginInit();
      ((ISupportInitialize) this.picCropLeft).BeginInit();
      ((ISupportInitialize) this.picCropBottom).BeginInit();
      this.trackBarVideoTime.BeginInit();
      ((ISupportInitialize) this.picBoxVideoTimeBar).BeginInit();
      this.SuspendLayout();
      this.imgListToolBar.ImageStream = (ImageListStreamer) componentResourceManager.GetObject("imgListToolBar.ImageStream");
      this.imgListToolBar.TransparentColor = Color.Transparent;
      this.imgListToolBar.Images.SetKeyName(0, "");
      this.imgListToolBar.Images.SetKeyName(1, "");
      this.imgListToolBar.Images.SetKeyName(2, "");
      this.videoPanel.BackColor = Color.Black;
      this.videoPanel.Location = new Point(33, 54);
      this.videoPanel.Name = "videoPanel";
      this.videoPanel.Size = new Size(320, 240);
      this.videoPanel.TabIndex = 1;
      this.videoPanel.Resize += new EventHandler(this.videoPanel_Resize);
      this.picCropTop.BackColor = Color.CadetBlue;
      this.picCropTop.Location = new Point(35, 47);
      this.picCropTop.Name = "picCropTop";
      this.picCropTop.Size = new Size(320, 1);
      this.picCropTop.TabIndex = 12;
      this.picCropTop.TabStop = false;
      this.stillPanel.AutoScroll = true;
      this.stillPanel.AutoScrollMargin = new Size(8, 8);
      this.stillPanel.AutoScrollMinSize = new Size(32, 32);
      this.stillPanel.BackColor = SystemColors.Control;
      this.stillPanel.Controls.Add((Control) this.groupBox1);
      this.stillPanel.Controls.Add((Control) this.label1);
      this.stillPanel.Controls.Add((Control) this.btnApply);
      this.stillPanel.Controls.Add((Control) this.btnImport);
      this.stillPanel.Controls.Add((Control) this.picVideoCropEndBar);
      this.stillPanel.Controls.Add((Control) this.picVideoTimeCropBeginBar);
      this.stillPanel.Controls.Add((Control) this.picCropTop);
      this.stillPanel.Controls.Add((Control) this.picCropRightBar);
      this.stillPanel.Controls.Add((Control) this.picCropLeftBar);
      this.stillPanel.Controls.Add((Control) this.picCropBottomBar);
      this.stillPanel.Controls.Add((Control) this.picCropTopBar);
      this.stillPanel.Controls.Add((Control) this.picCropRight);
      this.stillPanel.Controls.Add((Control) this.picCropLeft);
      this.stillPanel.Controls.Add((Control) this.picCropBottom);
      this.stillPanel.Controls.Add((Control) this.btnPause);
      this.stillPanel.Controls.Add((Control) this.trackBarVideoTime);
      this.stillPanel.Controls.Add((Control) this.btnFileSelect);
      this.stillPanel.Controls.Add((Control) this.textBoxFilePath);
      this.stillPanel.Controls.Add((Control) this.picBoxVideoTimeBar);
      this.stillPanel.Controls.Add((Control) this.videoPanel);
      this.stillPanel.Controls.Add((Control) this.btnStop);
      this.stillPanel.Controls.Add((Control) this.btnRun);
      this.stillPanel.Dock = DockStyle.Fill;
      this.stillPanel.Location = new Point(0, 0);
      this.stillPanel.Name = "stillPanel";
      this.stillPanel.Size = new Size(686, 345);
      this.stillPanel.TabIndex = 3;
      this.groupBox1.Controls.Add((Control) this.pictureBox1);
      this.groupBox1.Location = new Point(386, 47);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new Size(234, 159);
      this.groupBox1.TabIndex = 26;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Improt Preview:";
      this.pictureBox1.Location = new Point(19, 19);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new Size(197, 121);
      this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
      this.pictureBox1.TabIndex = 24;
      this.pictureBox1.TabStop = false;
      this.label1.AutoSize = true;
      this.label1.Location = new Point(32, 13);
      this.label1.Name = "label1";
      this.label1.Size = new Size(57, 13);
      this.label1.TabIndex = 25;
      this.label1.Text = "File Name:";
      this.label1.TextAlign = ContentAlignment.TopCenter;
      this.btnApply.Location = new Point(595, 286);
      this.btnApply.Name = "btnApply";
      this.btnApply.Size = new Size(47, 34);
      this.btnApply.TabIndex = 23;
      this.btnApply.Text = "Apply";
      this.btnApply.UseVisualStyleBackColor = true;
      this.btnApply.Click += new EventHandler(this.btnApply_Click);
      this.btnImport.Location = new Point(542, 286);
      this.btnImport.Name = "btnImport";
      this.btnImport.Size = new Size(47, 34);
      this.btnImport.TabIndex = 22;
      this.btnImport.Text = "Import";
      this.btnImport.UseVisualStyleBackColor = true;
      this.btnImport.Click += new EventHandler(this.btnImport_Click);
      this.picVideoCropEndBar.BackColor = SystemColors.ActiveCaption;
      this.picVideoCropEndBar.Location = new Point(639, 212);
      this.picVideoCropEndBar.Name = "picVideoCropEndBar";
      this.picVideoCropEndBar.Size = new Size(10, 20);
      this.picVideoCropEndBar.TabIndex = 21;
      this.picVideoCropEndBar.TabStop = false;
      this.picVideoCropEndBar.MouseMove += new MouseEventHandler(this.picVideoCropEndBar_MouseMove);
      this.picVideoCropEndBar.MouseDown += new MouseEventHandler(this.picVideoCropEndBar_MouseDown);
      this.picVideoTimeCropBeginBar.BackColor = SystemColors.ActiveCaption;
      this.picVideoTimeCropBeginBar.Location = new Point(366, 212);
      this.picVideoTimeCropBeginBar.Name = "picVideoTimeCropBeginBar";
      this.picVideoTimeCropBeginBar.Size = new Size(10, 20);
      this.picVideoTimeCropBeginBar.TabIndex = 20;
      this.picVideoTimeCropBeginBar.TabStop = false;
      this.picVideoTimeCropBeginBar.MouseMove += new MouseEventHandler(this.picVideoTimeCropBeginBar_MouseMove);
      this.picVideoTimeCropBeginBar.MouseDown += new MouseEventHandler(this.picVideoTimeCropBeginBar_MouseDown);
      this.picCropRightBar.BackColor = SystemColors.ActiveCaption;
      this.picCropRightBar.Location = new Point(180, 316);
      this.picCropRightBar.Name = "picCropRightBar";
      this.picCropRightBar.Size = new Size(10, 20);
      this.picCropRightBar.TabIndex = 19;
      this.picCropRightBar.TabStop = false;
      this.picCropRightBar.MouseMove += new MouseEventHandler(this.picCropRightBar_MouseMove);
      this.picCropRightBar.MouseDown += new MouseEventHandler(this.picCropRightBar_MouseDown);
      this.picCropLeftBar.BackColor = SystemColors.ActiveCaption;
      this.picCropLeftBar.Location = new Point(153, 316);
      this.picCropLeftBar.Name = "picCropLeftBar";
      this.picCropLeftBar.Size = new Size(10, 20);
      this.picCropLeftBar.TabIndex = 18;
      this.picCropLeftBar.TabStop = false;
      this.picCropLeftBar.MouseMove += new MouseEventHandler(this.picCropLeftBar_MouseMove);
      this.picCropLeftBar.MouseDown += new MouseEventHandler(this.picCropLeftBar_MouseDown);
      this.picCropBottomBar.BackColor = SystemColors.ActiveCaption;
      this.picCropBottomBar.Location = new Point(126, 316);
      this.picCropBottomBar.Name = "picCropBottomBar";
      this.picCropBottomBar.Size = new Size(20, 10);
      this.picCropBottomBar.TabIndex = 17;
      this.picCropBottomBar.TabStop = false;
      this.picCropBottomBar.MouseMove += new MouseEventHandler(this.picCropBottomBar_MouseMove);
      this.picCropBottomBar.MouseDown += new MouseEventHandler(this.picCropBottomBar_MouseDown);
      this.picCropTopBar.BackColor = SystemColors.ActiveCaption;
      this.picCropTopBar.Location = new Point(102, 316);
      this.picCropTopBar.Name = "picCropTopBar";
      this.picCropTopBar.Size = new Size(20, 10);
      this.picCropTopBar.TabIndex = 16;
      this.picCropTopBar.TabStop = false;
      this.picCropTopBar.MouseMove += new MouseEventHandler(this.picCropTopBar_MouseMove);
      this.picCropTopBar.MouseDown += new MouseEventHandler(this.picCropTopBar_MouseDown);
      this.picCropRight.BackColor = Color.CadetBlue;
      this.picCropRight.Location = new Point(359, 47);
      this.picCropRight.Name = "picCropRight";
      this.picCropRight.Size = new Size(1, 240);
      this.picCropRight.TabIndex = 13;
      this.picCropRight.TabStop = false;
      this.picCropLeft.BackColor = Color.CadetBlue;
      this.picCropLeft.Location = new Point(26, 54);
      this.picCropLeft.Name = "picCropLeft";
      this.picCropLeft.Size = new Size(1, 240);
      this.picCropLeft.TabIndex = 15;
      this.picCropLeft.TabStop = false;
      this.picCropBottom.BackColor = Color.CadetBlue;
      this.picCropBottom.Location = new Point(40, 300);
      this.picCropBottom.Name = "picCropBottom";
      this.picCropBottom.Size = new Size(320, 1);
      this.picCropBottom.TabIndex = 14;
      this.picCropBottom.TabStop = false;
      this.btnPause.Location = new Point(436, 286);
      this.btnPause.Name = "btnPause";
      this.btnPause.Size = new Size(47, 34);
      this.btnPause.TabIndex = 11;
      this.btnPause.Text = "Pause";
      this.btnPause.UseVisualStyleBackColor = true;
      this.btnPause.Click += new EventHandler(this.btnPause_Click);
      this.trackBarVideoTime.Location = new Point(359, 242);
      this.trackBarVideoTime.Name = "trackBarVideoTime";
      this.trackBarVideoTime.Size = new Size(289, 45);
      this.trackBarVideoTime.TabIndex = 10;
      this.trackBarVideoTime.TickStyle = TickStyle.TopLeft;
      this.trackBarVideoTime.Scroll += new EventHandler(this.trackBarVideoTime_Scroll);
      this.btnFileSelect.Location = new Point(579, 9);
      this.btnFileSelect.Name = "btnFileSelect";
      this.btnFileSelect.Size = new Size(41, 20);
      this.btnFileSelect.TabIndex = 9;
      this.btnFileSelect.Text = "...";
      this.btnFileSelect.UseVisualStyleBackColor = true;
      this.btnFileSelect.Click += new EventHandler(this.btnFileSelect_Click);
      this.textBoxFilePath.Location = new Point(104, 10);
      this.textBoxFilePath.Name = "textBoxFilePath";
      this.textBoxFilePath.Size = new Size(452, 20);
      this.textBoxFilePath.TabIndex = 8;
      this.picBoxVideoTimeBar.BackColor = Color.White;
      this.picBoxVideoTimeBar.Location = new Point(366, 212);
      this.picBoxVideoTimeBar.Name = "picBoxVideoTimeBar";
      this.picBoxVideoTimeBar.Size = new Size(283, 20);
      this.picBoxVideoTimeBar.TabIndex = 6;
      this.picBoxVideoTimeBar.TabStop = false;
      this.picBoxVideoTimeBar.Paint += new PaintEventHandler(this.picBoxVideoTimeBar_Paint);
      this.btnStop.Location = new Point(489, 286);
      this.btnStop.Name = "btnStop";
      this.btnStop.Size = new Size(47, 34);
      this.btnStop.TabIndex = 0;
      this.btnStop.Text = "Stop";
      this.btnStop.UseVisualStyleBackColor = true;
      this.btnStop.Click += new EventHandler(this.button1_Click);
      this.btnRun.Location = new Point(383, 286);
      this.btnRun.Name = "btnRun";
      this.btnRun.Size = new Size(47, 34);
      this.btnRun.TabIndex = 4;
      this.btnRun.Text = "Run";
      this.btnRun.UseVisualStyleBackColor = true;
      this.btnRun.Click += new EventHandler(this.btnRun_Click);
      this.timer1.Enabled = true;
      this.timer1.Tick += new EventHandler(this.timer1_Tick);
      this.AutoScaleBaseSize = new Size(5, 13);
      this.ClientSize = new Size(686, 345);
      this.Controls.Add((Control) this.stillPanel);
      this.Name = "FormVideoImport";
      this.Text = "Video Grabber for .NET";
      this.Activated += new EventHandler(this.MainForm_Activated);
      this.Closing += new CancelEventHandler(this.MainForm_Closing);
      this.FormClosing += new FormClosingEventHandler(this.FormVideoImport_FormClosing);
      ((ISupportInitialize) this.picCropTop).EndInit();
      this.stillPanel.ResumeLayout(false);
      this.stillPanel.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      ((ISupportInitialize) this.pictureBox1).EndInit();
      ((ISupportInitialize) this.picVideoCropEndBar).EndInit();
      ((ISupportInitialize) this.picVideoTimeCropBeginBar).EndInit();
      ((ISupportInitialize) this.picCropRightBar).EndInit();
      ((ISupportInitialize) this.picCropLeftBar).EndInit();
      ((ISupportInitialize) this.picCropBottomBar).EndInit();
      ((ISupportInitialize) this.picCropTopBar).EndInit();
      ((ISupportInitialize) this.picCropRight).EndInit();
      ((ISupportInitialize) this.picCropLeft).EndInit();
      ((ISupportInitialize) this.picCropBottom).EndInit();
      this.trackBarVideoTime.EndInit();
      ((ISupportInitialize) this.picBoxVideoTimeBar).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Stops and releases the graph while the form and videoPanel handles still exist, since
    /// CloseInterfaces detaches the video window and notify window from them.
    /// </summary>
    private void MainForm_Closing(object sender, CancelEventArgs e)
    {
      this.Hide();
      this.CloseInterfaces();
    }

    private void MainForm_Activated(object sender, EventArgs e)
    {
      if (this.firstActive)
        return;
      // firstActive makes the DirectX check run only on the first activation; later activations
      // return at once.
      this.firstActive = true;
      if (DsUtils.IsCorrectDirectXVersion())
        return;
      MessageBox.Show(this, "DirectX 8.1 NOT installed!", "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      this.Close();
    }

    private void videoPanel_Resize(object sender, EventArgs e)
    {
      // Keeps the DirectShow video window filling videoPanel whenever the panel changes size.
      this.ResizeVideoWindow();
    }

    private void button1_Click(object sender, EventArgs e)
    {
      // Stop button handler; does nothing before a graph exists.
      if (this.mediaCtrl != null)
        this.mediaCtrl.Stop();
    }

    private void btnRun_Click(object sender, EventArgs e)
    {
      // Stop, Pause, Run and Import do nothing until a file is open.
      if (this.mediaCtrl == null)
        return;
      // Reapplies the time-bar range before running, so playback starts at the begin handle and
      // stops at the end handle.
      this.updateVideoTimeCrop();
      this.mediaCtrl.Run();
    }

    private void FormVideoImport_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Stops polling the playback position once the form starts closing.
      this.timer1.Stop();
    }

    private void btnPause_Click(object sender, EventArgs e)
    {
      if (this.mediaCtrl != null)
        this.mediaCtrl.Pause();
    }

    private void picBoxVideoTimeBar_Paint(object sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// Does the same steps as OpenFileVideo, but takes the path from a dialog and leaves m_intW and
    /// m_intH at their current values. File selection is disabled after success, so a second graph
    /// is not built over the first.
    /// </summary>
    private void btnFileSelect_Click(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = "All |*.opv;*.avi;*.gif;*.swf;*.mpg|Jalrobex Videos (*.opv)|*.opv|Videos (*.avi)|*.avi;*.mpg|Flash files|*.swf|GIF files|*.gif";
      if (openFileDialog.ShowDialog((IWin32Window) this) != DialogResult.OK)
        return;
      this.textBoxFilePath.Text = openFileDialog.FileName;
      if (!this.StartupFileVideo())
      {
        this.Close();
        return;
      }
      this.btnFileSelect.Enabled = false;
      long pTime;
      if (this.mediaSeek.GetDuration(out pTime) == 0)
        this.trackBarVideoTime.Maximum = (int) (pTime / 10000L);
      else
        this.trackBarVideoTime.Enabled = false;
    }

    /// <summary>
    /// Moves the slider to the playback position in milliseconds. Positions of zero or at or past
    /// Maximum are skipped, and nothing happens while a slider seek is in progress or before
    /// mediaSeek exists.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      if (this.videoSeeking)
        return;
      long pStop;
      long pCurrent;
      if (this.mediaSeek != null && this.mediaSeek.GetPositions(out pCurrent, out pStop) == 0 && (this.trackBarVideoTime.Maximum > (int) (pCurrent / 10000L) && pCurrent > 0L))
        this.trackBarVideoTime.Value = (int) (pCurrent / 10000L);
    }

    /// <summary>
    /// Seeks to the slider value, converting milliseconds back to 100 ns units (1,500 ms becomes
    /// 15,000,000), and sets the stop position to the slider's maximum, which replaces any end set
    /// by updateVideoTimeCrop.
    /// </summary>
    private void trackBarVideoTime_Scroll(object sender, EventArgs e)
    {
      this.videoSeeking = true;
      if (this.mediaSeek != null)
        this.mediaSeek.SetPositions(new DsOptInt64((long) this.trackBarVideoTime.Value * 10000L), SeekingFlags.AbsolutePositioning, new DsOptInt64((long) this.trackBarVideoTime.Maximum * 10000L), SeekingFlags.AbsolutePositioning);
      this.videoSeeking = false;
    }

    private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
    {
      Trace.WriteLine("!!BTN: toolBar_ButtonClick");
    }

    /// <summary>
    /// Runs on the UI thread after BufferCB posts it. Wraps savedArray as a 24-bit bitmap, copies
    /// the area inside the crop lines out of it, and shows the result in the preview box; while
    /// importing, it also appends the result to bmpSet.
    /// </summary>
    private void OnCaptureDone()
    {
      Trace.WriteLine("!!DLG: OnCaptureDone");
      try
      {
        // Returns when the graph has already been released.
        if (this.sampGrabber == null)
          return;
        int width = this.videoInfoHeader.BmiHeader.Width;
        int height = this.videoInfoHeader.BmiHeader.Height;
        // Width must be a multiple of 4 so that each RGB24 row (width*3 bytes) needs no padding to
        // the 4-byte DIB row boundary; only then is the stride exactly width*3. Sizes outside
        // 32..4096 are rejected.
        if ((width & 3) != 0 || width < 32 || (width > 4096 || height < 32) || height > 4096)
          return;
        // For a 320x240 frame the stride is 960 bytes.
        int stride = width * 3;
        // frame reads straight from savedArray, so the array stays pinned until drawing is done
        // and the handle is freed below. frame must not be used after that.
        GCHandle gcHandle = GCHandle.Alloc(this.savedArray, GCHandleType.Pinned);
        // The buffer is treated as bottom-up, so the bitmap starts at the last row and walks
        // upward with a negative stride; for 320x240 that row begins at offset 239*960 = 229,440.
        IntPtr lastRow = gcHandle.AddrOfPinnedObject() + (height - 1) * stride;
        Bitmap frame = new Bitmap(width, height, -stride, PixelFormat.Format24bppRgb, lastRow);
        Bitmap cropped;
        // With no output size set, the crop is copied 1:1 into a bitmap the size of the crop in
        // video pixels.
        if (this.m_intH <= 0 || this.m_intW <= 0)
        {
          // Crop lines are in stillPanel pixels over the 320-pixel-wide videoPanel and are scaled
          // to video pixels: with a 640-pixel-wide video, a crop 160 panel pixels wide becomes
          // 160*640/320 = 320 video pixels.
          cropped = new Bitmap((this.picCropRight.Left - this.picCropLeft.Right) * width / this.videoPanel.Width, (this.picCropBottom.Top - this.picCropTop.Bottom) * height / this.videoPanel.Height, PixelFormat.Format32bppArgb);
          Graphics graphics = Graphics.FromImage((Image) cropped);
          try
          {
            // The source origin is the crop's top-left corner relative to videoPanel, scaled the
            // same way; source and destination sizes are equal, so nothing is resized.
            graphics.DrawImage((Image) frame, new Rectangle(0, 0, cropped.Width, cropped.Height), new Rectangle((this.picCropLeft.Right - this.videoPanel.Left) * width / this.videoPanel.Width, (this.picCropTop.Bottom - this.videoPanel.Top) * height / this.videoPanel.Height, cropped.Width, cropped.Height), GraphicsUnit.Pixel);
          }
          finally
          {
            if (graphics != null)
              graphics.Dispose();
          }
        }
        else
        {
          // With an output size set, the whole crop rectangle is stretched into m_intW by m_intH.
          cropped = new Bitmap(this.m_intW, this.m_intH);
          Graphics graphics = Graphics.FromImage((Image) cropped);
          try
          {
            graphics.DrawImage((Image) frame, new Rectangle(0, 0, cropped.Width, cropped.Height), new Rectangle((this.picCropLeft.Right - this.videoPanel.Left) * width / this.videoPanel.Width, (this.picCropTop.Bottom - this.videoPanel.Top) * height / this.videoPanel.Height, (this.picCropRight.Left - this.picCropLeft.Right) * width / this.videoPanel.Width, (this.picCropBottom.Top - this.picCropTop.Bottom) * height / this.videoPanel.Height), GraphicsUnit.Pixel);
          }
          finally
          {
            if (graphics != null)
              graphics.Dispose();
          }
        }
        gcHandle.Free();
        // Frames arriving while preview is set are shown but not collected.
        if (this.bmpSet != null && !this.preview)
          this.bmpSet.Add(cropped);
        Image image = this.pictureBox1.Image;
        this.pictureBox1.Image = (Image) cropped;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, "Could not grab picture\r\n" + ex.Message, "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Builds and runs a live capture graph from capFilter, which CreateCaptureDevice must have set
    /// first. The graph is registered in the Running Object Table so external graph tools can
    /// inspect it. Any failure shows a message box and returns false.
    /// </summary>
    private bool StartupCaptureVideo(UCOMIMoniker mon)
    {
      try
      {
        if (!this.GetCapInterfaces() || !this.SetupCapGraph() || !this.SetupVideoWindow())
          return false;
        DsROT.AddGraphToRot(this.graphBuilder, out this.rotCookie);
        int hr = this.mediaCtrl.Run();
        if (hr < 0)
          Marshal.ThrowExceptionForHR(hr);
        DsUtils.ShowTunerPinDialog(this.capGraph, this.capFilter, this.Handle);
        return true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, "Could not start video stream\r\n" + ex.Message, "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
    }

    /// <summary>
    /// File counterpart of StartupCaptureVideo: builds the graph for textBoxFilePath.Text, attaches
    /// the video window and runs it, without adding the graph to the ROT. The steps short-circuit,
    /// so a failing step, which has already shown its own message, stops the rest.
    /// </summary>
    private bool StartupFileVideo()
    {
      try
      {
        if (!this.GetFileVideoInterfaces() || !this.SetupVideoFileGraph(this.textBoxFilePath.Text) || !this.SetupVideoWindow())
          return false;
        int hr = this.mediaCtrl.Run();
        if (hr < 0)
          Marshal.ThrowExceptionForHR(hr);
        DsUtils.ShowTunerPinDialog(this.capGraph, this.capFilter, this.Handle);
        return true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, "Could not start video stream\r\n" + ex.Message, "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
    }

    /// <summary>
    /// Reparents the graph's video window into videoPanel and asks the graph to post WM_GRAPHNOTIFY
    /// to this form. The style value equals WS_CHILD plus WS_CLIPCHILDREN from the constants above,
    /// and -1 is the COM automation value for true.
    /// </summary>
    private bool SetupVideoWindow()
    {
      try
      {
        int videoWindow1 = this.videoWin.put_Owner(this.videoPanel.Handle);
        if (videoWindow1 < 0)
          Marshal.ThrowExceptionForHR(videoWindow1);
        int videoWindow2 = this.videoWin.put_WindowStyle(1107296256);
        if (videoWindow2 < 0)
          Marshal.ThrowExceptionForHR(videoWindow2);
        // Sizing happens before the window is made visible, so it first appears at videoPanel's
        // size.
        this.ResizeVideoWindow();
        int videoWindow3 = this.videoWin.put_Visible(-1);
        if (videoWindow3 < 0)
          Marshal.ThrowExceptionForHR(videoWindow3);
        int notifyWindow = this.mediaEvt.SetNotifyWindow(this.Handle, 32769, IntPtr.Zero);
        if (notifyWindow < 0)
          Marshal.ThrowExceptionForHR(notifyWindow);
        return true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, "Could not setup video window\r\n" + ex.Message, "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
    }

    /// <summary>
    /// Connects capFilter's preview pin to a default renderer and its capture pin through the
    /// sample grabber, then reads the negotiated frame format; it needs GetCapInterfaces and a
    /// bound capFilter first.
    /// </summary>
    private bool SetupCapGraph()
    {
      try
      {
        int graph = this.capGraph.SetFiltergraph(this.graphBuilder);
        if (graph < 0)
          Marshal.ThrowExceptionForHR(graph);
        int hr = this.graphBuilder.AddFilter(this.capFilter, "Ds.NET Video Capture Device");
        if (hr < 0)
          Marshal.ThrowExceptionForHR(hr);
        DsUtils.ShowCapPinDialog(this.capGraph, this.capFilter, this.Handle);
        // Restricting the grabber to RGB24 before connecting makes the graph insert any converter
        // needed, and OnCaptureDone's Format24bppRgb layout depends on it.
        AMMediaType amMediaType1 = new AMMediaType();
        amMediaType1.majorType = MediaType.Video;
        amMediaType1.subType = MediaSubType.RGB24;
        amMediaType1.formatType = FormatType.VideoInfo;
        int mediaType = this.sampGrabber.SetMediaType(amMediaType1);
        if (mediaType < 0)
          Marshal.ThrowExceptionForHR(mediaType);
        hr = this.graphBuilder.AddFilter(this.baseGrabFlt, "Ds.NET Grabber");
        if (hr < 0)
          Marshal.ThrowExceptionForHR(hr);
        Guid pinCategory = PinCategory.Preview;
        Guid mediaType1 = MediaType.Video;
        hr = this.capGraph.RenderStream(ref pinCategory, ref mediaType1, this.capFilter, null, null);
        if (hr < 0)
          Marshal.ThrowExceptionForHR(hr);
        pinCategory = PinCategory.Capture;
        mediaType1 = MediaType.Video;
        hr = this.capGraph.RenderStream(ref pinCategory, ref mediaType1, this.capFilter, null, this.baseGrabFlt);
        if (hr < 0)
          Marshal.ThrowExceptionForHR(hr);
        AMMediaType amMediaType2 = new AMMediaType();
        int connectedMediaType = this.sampGrabber.GetConnectedMediaType(amMediaType2);
        if (connectedMediaType < 0)
          Marshal.ThrowExceptionForHR(connectedMediaType);
        // Only VIDEOINFOHEADER formats are handled, since the format block is copied as a
        // VideoInfoHeader below.
        if (amMediaType2.formatType != FormatType.VideoInfo || amMediaType2.formatPtr == IntPtr.Zero)
          throw new NotSupportedException("Unknown Grabber Media Format");
        this.videoInfoHeader = (VideoInfoHeader) Marshal.PtrToStructure(amMediaType2.formatPtr, typeof (VideoInfoHeader));
        // The format block is the caller's to free after GetConnectedMediaType, so it is freed
        // right after copying; clearing formatPtr leaves no pointer to freed memory in the media
        // type.
        Marshal.FreeCoTaskMem(amMediaType2.formatPtr);
        amMediaType2.formatPtr = IntPtr.Zero;
        // Frames are not buffered inside the grabber, the stream keeps running after each sample,
        // and no callback is set until btnImport_Click installs one. Each call runs only if the
        // previous one returned S_OK (0).
        hr = this.sampGrabber.SetBufferSamples(false);
        if (hr == 0)
          hr = this.sampGrabber.SetOneShot(false);
        if (hr == 0)
          hr = this.sampGrabber.SetCallback(null, 0);
        if (hr < 0)
          Marshal.ThrowExceptionForHR(hr);
        return true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, "Could not initialize video capture component, possibly a system issue.\r\n" + ex.Message, "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
    }

    /// <summary>
    /// Same grabber setup as SetupCapGraph, but the graph is built from a file instead of a device.
    /// </summary>
    private bool SetupVideoFileGraph(string file)
    {
      try
      {
        if (!File.Exists(file))
        {
          MessageBox.Show(this, "No Such File : " + file, "File Path Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        AMMediaType amMediaType1 = new AMMediaType();
        amMediaType1.majorType = MediaType.Video;
        amMediaType1.subType = MediaSubType.RGB24;
        amMediaType1.formatType = FormatType.VideoInfo;
        int mediaType = this.sampGrabber.SetMediaType(amMediaType1);
        if (mediaType < 0)
          Marshal.ThrowExceptionForHR(mediaType);
        // The grabber is added before RenderFile so that rendering the file can route its video
        // stream through it; GetConnectedMediaType below fails if the grabber was left
        // unconnected.
        int hr = this.graphBuilder.AddFilter(this.baseGrabFlt, "Ds.NET Grabber");
        if (hr < 0)
          Marshal.ThrowExceptionForHR(hr);
        hr = this.graphBuilder.RenderFile(file, null);
        if (hr < 0)
          Marshal.ThrowExceptionForHR(hr);
        AMMediaType amMediaType2 = new AMMediaType();
        int connectedMediaType = this.sampGrabber.GetConnectedMediaType(amMediaType2);
        if (connectedMediaType < 0)
          Marshal.ThrowExceptionForHR(connectedMediaType);
        if (amMediaType2.formatType != FormatType.VideoInfo || amMediaType2.formatPtr == IntPtr.Zero)
          throw new NotSupportedException("Unknown Grabber Media Format");
        this.videoInfoHeader = (VideoInfoHeader) Marshal.PtrToStructure(amMediaType2.formatPtr, typeof (VideoInfoHeader));
        Marshal.FreeCoTaskMem(amMediaType2.formatPtr);
        amMediaType2.formatPtr = IntPtr.Zero;
        hr = this.sampGrabber.SetBufferSamples(false);
        if (hr == 0)
          hr = this.sampGrabber.SetOneShot(false);
        if (hr == 0)
          hr = this.sampGrabber.SetCallback(null, 0);
        if (hr < 0)
          Marshal.ThrowExceptionForHR(hr);
        return true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, "Could not initialize video capture component, possibly a system issue.\r\n" + ex.Message, "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
    }

    /// <summary>
    /// Creates the filter graph, capture graph builder and sample grabber COM objects, and takes
    /// the control, window and event interfaces from the graph by casting; mediaSeek is not set on
    /// this path.
    /// </summary>
    private bool GetCapInterfaces()
    {
      Type type = (Type) null;
      object comObject = null;
      try
      {
        type = Type.GetTypeFromCLSID(Clsid.FilterGraph);
        if (type == null)
          throw new NotImplementedException("DirectShow FilterGraph not installed/registered!");
        comObject = Activator.CreateInstance(type);
        this.graphBuilder = (IGraphBuilder) comObject;
        // comObject is cleared once its value is stored in a field, so the finally block releases
        // only an object that was created but not stored, for example when the cast throws.
        comObject = null;
        Guid graphBuilder2 = Clsid.CaptureGraphBuilder2;
        Guid guid = typeof (ICaptureGraphBuilder2).GUID;
        comObject = DsBugWO.CreateDsInstance(ref graphBuilder2, ref guid);
        this.capGraph = (ICaptureGraphBuilder2) comObject;
        comObject = null;
        type = Type.GetTypeFromCLSID(Clsid.SampleGrabber);
        if (type == null)
          throw new NotImplementedException("DirectShow SampleGrabber not installed/registered!");
        comObject = Activator.CreateInstance(type);
        this.sampGrabber = (ISampleGrabber) comObject;
        comObject = null;
        // These casts query the same graph object, so CloseInterfaces releases only graphBuilder
        // and just clears the rest.
        this.mediaCtrl = (IMediaControl) this.graphBuilder;
        this.videoWin = (IVideoWindow) this.graphBuilder;
        this.mediaEvt = (IMediaEventEx) this.graphBuilder;
        this.baseGrabFlt = (IBaseFilter) this.sampGrabber;
        return true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, "Could not get interfaces\r\n" + ex.Message, "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      finally
      {
        if (comObject != null)
          Marshal.ReleaseComObject(comObject);
        comObject = null;
      }
    }

    /// <summary>
    /// Same as GetCapInterfaces without the capture graph builder, and with mediaSeek, which the
    /// slider, timer1 and updateVideoTimeCrop need.
    /// </summary>
    private bool GetFileVideoInterfaces()
    {
      Type type = (Type) null;
      object comObject = null;
      try
      {
        type = Type.GetTypeFromCLSID(Clsid.FilterGraph);
        if (type == null)
          throw new NotImplementedException("DirectShow FilterGraph not installed/registered!");
        comObject = Activator.CreateInstance(type);
        this.graphBuilder = (IGraphBuilder) comObject;
        comObject = null;
        type = Type.GetTypeFromCLSID(Clsid.SampleGrabber);
        if (type == null)
          throw new NotImplementedException("DirectShow SampleGrabber not installed/registered!");
        comObject = Activator.CreateInstance(type);
        this.sampGrabber = (ISampleGrabber) comObject;
        comObject = null;
        this.mediaCtrl = (IMediaControl) this.graphBuilder;
        this.videoWin = (IVideoWindow) this.graphBuilder;
        this.mediaSeek = (IMediaSeeking) this.graphBuilder;
        this.mediaEvt = (IMediaEventEx) this.graphBuilder;
        this.baseGrabFlt = (IBaseFilter) this.sampGrabber;
        return true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, "Could not get interfaces\r\n" + ex.Message, "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      finally
      {
        if (comObject != null)
          Marshal.ReleaseComObject(comObject);
        comObject = null;
      }
    }

    /// <summary>
    /// Binds a device moniker to its filter and stores it in capFilter for SetupCapGraph; the
    /// finally block releases the bound object only if it was not stored.
    /// </summary>
    private bool CreateCaptureDevice(UCOMIMoniker mon)
    {
      object ppvResult = null;
      try
      {
        Guid gHandle = typeof (IBaseFilter).GUID;
        mon.BindToObject((UCOMIBindCtx) null, (UCOMIMoniker) null, ref gHandle, out ppvResult);
        this.capFilter = (IBaseFilter) ppvResult;
        ppvResult = null;
        return true;
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, "Could not create capture device\r\n" + ex.Message, "DirectShow.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }
      finally
      {
        if (ppvResult != null)
          Marshal.ReleaseComObject(ppvResult);
        ppvResult = null;
      }
    }

    /// <summary>
    /// Tears down in dependency order: leave the ROT, stop the graph, detach the notify window and
    /// video window from this form's handles, then release the COM objects. Any exception is
    /// swallowed, and the fields not yet reached keep their values.
    /// </summary>
    private void CloseInterfaces()
    {
      try
      {
        if (this.rotCookie != 0)
          DsROT.RemoveGraphFromRot(ref this.rotCookie);
        int hr;
        if (this.mediaCtrl != null)
        {
          hr = this.mediaCtrl.Stop();
          this.mediaCtrl = (IMediaControl) null;
        }
        if (this.mediaEvt != null)
        {
          hr = this.mediaEvt.SetNotifyWindow(IntPtr.Zero, 32769, IntPtr.Zero);
          this.mediaEvt = (IMediaEventEx) null;
        }
        if (this.videoWin != null)
        {
          hr = this.videoWin.put_Visible(0);
          hr = this.videoWin.put_Owner(IntPtr.Zero);
          this.videoWin = (IVideoWindow) null;
        }
        if (this.mediaSeek != null)
          this.mediaSeek = (IMediaSeeking) null;
        // baseGrabFlt is the same COM object as sampGrabber, so it is only cleared, not released.
        this.baseGrabFlt = null;
        if (this.sampGrabber != null)
          Marshal.ReleaseComObject(this.sampGrabber);
        this.sampGrabber = (ISampleGrabber) null;
        if (this.capGraph != null)
          Marshal.ReleaseComObject(this.capGraph);
        this.capGraph = (ICaptureGraphBuilder2) null;
        if (this.graphBuilder != null)
          Marshal.ReleaseComObject(this.graphBuilder);
        this.graphBuilder = (IGraphBuilder) null;
        if (this.capFilter != null)
          Marshal.ReleaseComObject(this.capFilter);
        this.capFilter = null;
        if (this.capDevices == null)
          return;
        IEnumerator enumerator = this.capDevices.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
            ((DsDevice) enumerator.Current).Dispose();
        }
        finally
        {
          if (enumerator is IDisposable)
            (enumerator as IDisposable).Dispose();
        }
        this.capDevices = (ArrayList) null;
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Sizes the video window to videoPanel's client area; the position is relative to the panel
    /// because the panel owns the window.
    /// </summary>
    private void ResizeVideoWindow()
    {
      if (this.videoWin == null)
        return;
      Rectangle clientRectangle = this.videoPanel.ClientRectangle;
      this.videoWin.SetWindowPosition(0, 0, clientRectangle.Right, clientRectangle.Bottom);
    }

    /// <summary>
    /// Graph notifications are consumed here and never reach base.WndProc, including those arriving
    /// after mediaEvt has been released.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      if (m.Msg == 32769)
      {
        if (this.mediaEvt == null)
          return;
        this.OnGraphNotify();
      }
      else
        base.WndProc(ref m);
    }

    /// <summary>
    /// Drains every queued graph event without waiting (timeout 0) and frees each event's
    /// parameters, as IMediaEventEx requires. The loop ends when GetEvent fails because no event is
    /// queued, or when freeing fails; the events are otherwise ignored.
    /// </summary>
    private void OnGraphNotify()
    {
      DsEvCode evCode;
      int param1;
      int param2;
      int hr;
      do
      {
        hr = this.mediaEvt.GetEvent(out evCode, out param1, out param2, 0);
        if (hr < 0)
          return;
        hr = this.mediaEvt.FreeEventParams(evCode, param1, param2);
      }
      while (hr == 0);
    }

    /// <summary>
    /// btnImport_Click passes callback mode 1, which selects BufferCB, so the grabber calls that
    /// method instead of this one.
    /// </summary>
    int ISampleGrabberCB.SampleCB(double SampleTime, IMediaSample pSample)
    {
      Trace.WriteLine("!!CB: ISampleGrabberCB.SampleCB");
      return 0;
    }

    /// <summary>
    /// Runs on a DirectShow streaming thread, not the UI thread. Copies the frame into savedArray
    /// when the pointer is set and the length is over 1,000 bytes and fits. It then posts
    /// OnCaptureDone with BeginInvoke, so all control and bitmap work happens on the UI thread, and
    /// returns 0 in every case.
    /// </summary>
    int ISampleGrabberCB.BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen)
    {
      // While preview is set, or before savedArray exists, frames are dropped without posting
      // anything.
      if (this.preview || this.savedArray == null)
      {
        Trace.WriteLine("!!CB: ISampleGrabberCB.BufferCB");
        return 0;
      }
      this.bufferedSize = BufferLen;
      Trace.WriteLine("!!CB: ISampleGrabberCB.BufferCB  !GRAB! size = " + BufferLen.ToString());
      if (pBuffer != IntPtr.Zero && BufferLen > 1000 && BufferLen <= this.savedArray.Length)
        Marshal.Copy(pBuffer, this.savedArray, 0, BufferLen);
      else
        Trace.WriteLine("    !!!GRAB! failed ");
      // Posted even when the copy was skipped; OnCaptureDone then draws whatever savedArray
      // already holds.
      this.BeginInvoke(new CaptureDone(this.OnCaptureDone));
      return 0;
    }

    /// <summary>
    /// Drags the top handle by the cursor's screen delta since the last event. Screen coordinates
    /// are used because e.Location is relative to the handle, which moves during the drag. A move
    /// is accepted only while the handle's bottom stays at or below videoPanel.Top and above the
    /// bottom handle.
    /// </summary>
    private void picCropTopBar_MouseMove(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        if (this.picCropBottomBar.Top > this.picCropTopBar.Bottom + Cursor.Position.Y - this.mouseLocationOld.Y && this.picCropTopBar.Bottom + Cursor.Position.Y - this.mouseLocationOld.Y >= this.videoPanel.Top)
        {
          this.picCropTopBar.Top += Cursor.Position.Y - this.mouseLocationOld.Y;
          this.picCropTop.Top = this.picCropTopBar.Bottom;
          this.picCropTop.Refresh();
        }
        // The reference point is updated even when a move is rejected, so the handle does not jump
        // to catch up when the cursor comes back.
        this.mouseLocationOld = Cursor.Position;
      }
    }

    private void picCropTopBar_MouseDown(object sender, MouseEventArgs e)
    {
      // Records the drag start point for the matching MouseMove handler; each handle has such a
      // pair.
      this.mouseLocationOld = Cursor.Position;
    }

    /// <summary>
    /// Mirrors the top handle: the new top must stay below the top handle's bottom and no lower
    /// than videoPanel.Bottom, and the bottom crop line follows the handle's top.
    /// </summary>
    private void picCropBottomBar_MouseMove(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        if (this.picCropBottomBar.Top + Cursor.Position.Y - this.mouseLocationOld.Y > this.picCropTopBar.Bottom && this.picCropBottomBar.Top + Cursor.Position.Y - this.mouseLocationOld.Y <= this.videoPanel.Bottom)
        {
          this.picCropBottomBar.Top += Cursor.Position.Y - this.mouseLocationOld.Y;
          this.picCropBottom.Top = this.picCropBottomBar.Top;
          this.picCropBottom.Refresh();
        }
        this.mouseLocationOld = Cursor.Position;
      }
    }

    private void picCropBottomBar_MouseDown(object sender, MouseEventArgs e)
    {
      this.mouseLocationOld = Cursor.Position;
    }

    private void picCropLeftBar_MouseDown(object sender, MouseEventArgs e)
    {
      this.mouseLocationOld = Cursor.Position;
    }

    /// <summary>
    /// Horizontal counterpart of the top handle: the left crop line sits at the handle's right
    /// edge, which stays at or right of videoPanel.Left and left of the right handle.
    /// </summary>
    private void picCropLeftBar_MouseMove(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        if (this.picCropRightBar.Left > this.picCropLeftBar.Right + Cursor.Position.X - this.mouseLocationOld.X && this.picCropLeftBar.Right + Cursor.Position.X - this.mouseLocationOld.X >= this.videoPanel.Left)
        {
          this.picCropLeftBar.Left += Cursor.Position.X - this.mouseLocationOld.X;
          this.picCropLeft.Left = this.picCropLeftBar.Right;
          this.picCropLeft.Refresh();
        }
        this.mouseLocationOld = Cursor.Position;
      }
    }

    private void picCropRightBar_MouseDown(object sender, MouseEventArgs e)
    {
      this.mouseLocationOld = Cursor.Position;
    }

    /// <summary>
    /// The right crop line follows the handle's left edge, which stays right of the left handle and
    /// no further right than videoPanel.Right.
    /// </summary>
    private void picCropRightBar_MouseMove(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        if (this.picCropRightBar.Left + Cursor.Position.X - this.mouseLocationOld.X > this.picCropLeftBar.Right && this.picCropRightBar.Left + Cursor.Position.X - this.mouseLocationOld.X <= this.videoPanel.Right)
        {
          this.picCropRightBar.Left += Cursor.Position.X - this.mouseLocationOld.X;
          this.picCropRight.Left = this.picCropRightBar.Left;
          this.picCropRight.Refresh();
        }
        this.mouseLocationOld = Cursor.Position;
      }
    }

    private void picVideoTimeCropBeginBar_MouseDown(object sender, MouseEventArgs e)
    {
      this.mouseLocationOld = Cursor.Position;
    }

    /// <summary>
    /// The begin handle's right edge marks the start of the import range on picBoxVideoTimeBar; it
    /// stays on the bar and left of the end handle. Only the handle moves here, and
    /// updateVideoTimeCrop turns its position into a time later.
    /// </summary>
    private void picVideoTimeCropBeginBar_MouseMove(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;
      int num = Cursor.Position.X - this.mouseLocationOld.X;
      if (this.picVideoTimeCropBeginBar.Right + num >= this.picBoxVideoTimeBar.Left && this.picVideoTimeCropBeginBar.Right + num < this.picVideoCropEndBar.Left)
        this.picVideoTimeCropBeginBar.Left += num;
      this.mouseLocationOld = Cursor.Position;
    }

    private void picVideoCropEndBar_MouseDown(object sender, MouseEventArgs e)
    {
      this.mouseLocationOld = Cursor.Position;
    }

    /// <summary>
    /// The end handle's left edge marks the end of the range; it stays on the bar and right of the
    /// begin handle.
    /// </summary>
    private void picVideoCropEndBar_MouseMove(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;
      int num = Cursor.Position.X - this.mouseLocationOld.X;
      if (this.picVideoCropEndBar.Left + num <= this.picBoxVideoTimeBar.Right && this.picVideoTimeCropBeginBar.Right < this.picVideoCropEndBar.Left + num)
        this.picVideoCropEndBar.Left += num;
      this.mouseLocationOld = Cursor.Position;
    }

    /// <summary>
    /// Maps handle positions on the 283-pixel time bar linearly onto the file duration and applies
    /// them as start and stop positions; it does nothing if the duration is unavailable. With the
    /// designer's handle positions and a 10 s file (100,000,000 units), begin is 100,000,000*10/283
    /// = 3,533,568 and end is 100,000,000*273/283 = 96,466,431.
    /// </summary>
    private void updateVideoTimeCrop()
    {
      long pTime;
      if (this.mediaSeek.GetDuration(out pTime) != 0)
        return;
      this.VideoBegin = pTime * (long) (this.picVideoTimeCropBeginBar.Right - this.picBoxVideoTimeBar.Left) / (long) this.picBoxVideoTimeBar.Width;
      this.VideoEnd = pTime * (long) (this.picVideoCropEndBar.Left - this.picBoxVideoTimeBar.Left) / (long) this.picBoxVideoTimeBar.Width;
      this.mediaSeek.SetPositions(new DsOptInt64(this.VideoBegin), SeekingFlags.AbsolutePositioning, new DsOptInt64(this.VideoEnd), SeekingFlags.AbsolutePositioning);
    }

    private void btnApply_Click(object sender, EventArgs e)
    {
      // Closes with DialogResult.OK; bmpSet keeps whatever frames were collected.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Starts an import. With preview still set, the graph runs, the list is reset and this form is
    /// installed as the buffer callback (mode 1 selects BufferCB). savedArray is allocated once,
    /// from the connected image size plus 64,000 spare bytes. Sizes under 1,000 or over 16,000,000
    /// leave it unallocated and return with preview still set, so no frames are collected.
    /// Otherwise the range is applied and preview is cleared, so frames from the begin position
    /// onward are kept.
    /// </summary>
    private void btnImport_Click(object sender, EventArgs e)
    {
      if (this.mediaCtrl == null)
        return;
      this.preview = true;
      this.Importing = true;
      this.mediaCtrl.Run();
      this.bmpSet = new List<Bitmap>();
      if (this.sampGrabber.SetCallback((ISampleGrabberCB) this, 1) < 0)
        this.Close();
      if (this.savedArray == null)
      {
        int imageSize = this.videoInfoHeader.BmiHeader.ImageSize;
        if (imageSize < 1000 || imageSize > 16000000)
          return;
        this.savedArray = new byte[imageSize + 64000];
      }
      this.updateVideoTimeCrop();
      this.preview = false;
    }

    /// <summary>
    /// Signature used to post OnCaptureDone from BufferCB to the UI thread.
    /// </summary>
    private delegate void CaptureDone();
  }
}
