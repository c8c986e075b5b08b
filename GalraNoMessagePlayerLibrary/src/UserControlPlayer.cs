using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace GalraNoMessagePlayerLibrary
{
    /// <summary>
    /// Windows Forms control that plays a loaded message file into its picture box on a background
    /// thread.
    /// </summary>
    public class UserControlPlayer : UserControl
    {

	/* 节目控制列表，一个TextRec一个*/
	private List<MessagePlayControl> m_objMessagePlayControlList;
	/* TextRec 集合*/
	private MessageCollection threadContent;
	/*状态标志信息*/
	private Thread playthread;
	private bool m_blPreviewFlag=false;
	private bool m_blStopped=false;

    public UserControlPlayer()
    {
		InitializeComponent();

		m_objMessagePlayControlList=new List<MessagePlayControl>();
    }

    /* 重置显示内容*/
    public bool LoadFile(string file)
    {
		// A running play thread is ended first, then the controls from an earlier load are
		// dropped, so the new file's frames are played.
		StopAndWait();
		m_objMessagePlayControlList.Clear();
		threadContent=new MessageCollection();
		try{
		    using (FileStream s = new FileStream(file, FileMode.Open, FileAccess.Read)){
			s.Seek(0, System.IO.SeekOrigin.Begin);
			threadContent.fromStream(s);
		
			for(int i=0;i<threadContent.MessageList.Count;i++)
			{
			    //构建每一个TextRec的控制类
			    m_objMessagePlayControlList.Add(new MessagePlayControl(threadContent.MessageList[i],threadContent.Width,threadContent.Height,30,null));
			}
		    }
		}catch (Exception e)
		{
			Console.WriteLine("Problem Loading File:");
			Console.WriteLine(e.Message);
			Console.WriteLine(e.StackTrace);
			m_blStopped=true;
			m_blPreviewFlag=false;
			return false;
		}
		// Playback is only allowed after a load that did not throw.
		m_blPreviewFlag=true;
		m_blStopped=false;
		return true;
    }

    /* 开始播放 或保持播放
     * 
     */
    public void Play()
    {
		if(m_blPreviewFlag){
		    // A second thread is never started while one is still alive.
		    if(playthread == null || !playthread.IsAlive){
				playthread = new Thread(new ThreadStart(PreviewMgr));
				playthread.IsBackground = true;
				playthread.Start();
		    }
		}
    }


    /* 停止播放 保留图像
     * 
     */
    public void Stop()
    {
	// Let Thread exit itself
		m_blPreviewFlag=false;
    }

    /* Stops playing and waits until the play thread has ended */
    private void StopAndWait()
    {
		Stop();
		if(playthread != null)
		    playthread.Join();
    }

    /* 查看是否播放完毕，成功或者失败
     * 
     */
    public bool isFinished
    {
	get {
	    return m_blStopped;
	}
    }

    public void PreviewMgr()
    {
		//Latency Circle for get a test of the bitmap came and started
		//因为Texrec.buildImage() 需要一定时间，所以调节此参数可以获得更加合理的同步粒度；
    	List<string> warnings=new List<string>();
	    int missed=0;
	    int played=0;
	    long sleepTime=0;//计算每一帧的时间间隔，用于同步控制
	    System.Diagnostics.Stopwatch clock = new System.Diagnostics.Stopwatch();
		// This gives the first message time to build before timing starts.
		System.Threading.Thread.Sleep(500);
		
	    if(m_blPreviewFlag)
	    {
			//1 先generate第一帧
			System.Drawing.Bitmap tmp=null;
			if(m_objMessagePlayControlList.Count > 0)
			    m_objMessagePlayControlList[0].getNextFrame();
		for(int i=0;i<threadContent.MessageList.Count;i++)
	    {
		//2 设置上一帧
		if(tmp!=null)
		    m_objMessagePlayControlList[i].bmpLastFrame=tmp;

		//3 然后再以间隔=等待第一帧播放完毕
		//4 将新的帧图像显示到图象框中
		while((m_objMessagePlayControlList[i].TotalFramesPlayed()*m_objMessagePlayControlList[i].frameInterval)<=threadContent.getDurationOfCurrentContent(i))
		{
			//if the update signal occors, refresh begin immediately
		    if(!m_blPreviewFlag)
		    {
			m_blStopped=true;
			return;
		    }
		    //set the stopwatch to record duration
		    clock.Start();
		    played++;
		    threadContent.MessageList[i].BuildImage();
		    //generate TestImage
		    tmp=m_objMessagePlayControlList[i].getNextFrame();
		    // Drawing through CreateGraphics from this thread bypasses the control's own painting.
		    using(Graphics g=this.pictureBox1.CreateGraphics())
		    {
				g.DrawImage(tmp, 0, 0, pictureBox1.Width, pictureBox1.Height);
		    }
		    //get the value in stopwatch
		    clock.Stop();
		    TimeSpan clockValue=clock.Elapsed;
		    // Stopwatch ticks are compared as 100 ns units, so 300*1000 is 30 ms; the rest of the
		    // 30 ms is slept.
		    if(clockValue.Ticks<300*1000)
		    {
			sleepTime=(300*1000-clockValue.Ticks)/(10*1000);
			if(sleepTime>0)
			    Thread.Sleep((int)sleepTime);
		    }
		    else{
			//add the track current time
			m_objMessagePlayControlList[i].TimeEscaped(clockValue.TotalMilliseconds / 30);
			//add the tracking log
			warnings.Add("Miss Fire At "+(played+missed)+", Miss "+(int)((double)clockValue.TotalMilliseconds / 30)+" Frames!");
			missed+=(int)((double)clockValue.TotalMilliseconds / 30);
		    }
		    clock.Reset();
		}//end while
	    }//end for
	}//end if m_blPreviewFlag
	    // Reached only when every message ran out its duration.
	    m_blStopped=true;
            foreach (string str in warnings)
            {
                System.Console.WriteLine(str);
            }
            Console.WriteLine("Frame Played: "+played);
            Console.WriteLine("Frame Missed: "+missed);
    }

	private void pictureBox1_Click(object sender, EventArgs e)
	{
	}

	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// The play thread draws on pictureBox1, so it ends before the box is disposed.
		if (disposing)
			StopAndWait();
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.pictureBox1 = new System.Windows.Forms.PictureBox();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
		this.SuspendLayout();
		// 
		// pictureBox1
		// 
		this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pictureBox1.Location = new System.Drawing.Point(0, 0);
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Size = new System.Drawing.Size(293, 245);
		this.pictureBox1.TabIndex = 0;
		this.pictureBox1.TabStop = false;
		this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
		// 
		// UserControlPlayer
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.pictureBox1);
		this.Name = "UserControlPlayer";
		this.Size = new System.Drawing.Size(293, 245);
		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
	private System.Windows.Forms.PictureBox pictureBox1;
    }
}
