/*
 * Draws logged frames as scaled line charts over a dashed grid, with a time axis, a pointer line
 * and a legend showing each channel's value for the frame under the mouse. A 50 ms timer drains
 * Logger's frame queue into the current Log and asks the parent Plot to rescale its scroll bar.
 * While the logger is enabled, the same timer scrolls to the newest frames. The visible window
 * comes from HPosition, HSteps and the TimeBase zoom: StartTimeFrame maps the scroll position onto
 * the log length, and VisibleTimeFrame is the control width times TimeBase. FindIndexByTime turns
 * window edges and pointer positions into frame indexes. HPositionChanged tells the host when
 * dragging or auto-scroll has moved the view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

using System.Collections.Generic;
using System.Linq;
using TCSConfigurator.Logic;

namespace TCSConfigurator.UI
{
  public partial class PlotInner : UserControl
  {
    readonly Brush dottedBrush = new HatchBrush(HatchStyle.DottedGrid, Color.Gray);
    readonly Font axisFont = new Font(FontFamily.GenericMonospace, 8, FontStyle.Bold);
    Pen dashedPen;

    /// <summary>
    /// Height in pixels of the white strip at the bottom that holds the time labels; GraphHeight is
    /// the control height minus this.
    /// </summary>
    int hAxisMargin = 20;
    int gridSpace = 20;
    float labelStep = 0.1f;
    /// <summary>
    /// Divisor that makes VisibleTimeFrame equal Width * TimeBase; with labelStep 0.1 it also
    /// places a time label every 100 pixels.
    /// </summary>
    int bigGridSpace = 1000;


    Point mouseLocation = Point.Empty;
    Font legendFont = new Font(FontFamily.GenericMonospace, 10, FontStyle.Regular);
    /// <summary>
    /// Frame whose values the legend shows, taken from the pointer position or, during auto-scroll
    /// with no pointer, the last frame.
    /// </summary>
    LogFrame highlightedFrame;
    Point lastMouseClick = Point.Empty;
    int lastVisibleFrameIndex = 0;
    Log log;

    int hPosition = 0;

    /// <summary>
    /// Stays true when running inside the Windows Forms designer, where OnPaint draws nothing of
    /// its own.
    /// </summary>
    bool designMode = true;

    /// <summary>
    /// channelId selects the value in GetLogValue, and the chart scales each value from zero at the
    /// bottom to max at the top. Channels with chartVisible false appear only in the legend, and
    /// decimalPlaces sets the legend format.
    /// </summary>
    GraphChannel[] channels = new GraphChannel[] 
    { 
      new GraphChannel { color = Color.Red, max = 12000, min = 0, longName = "RPM", channelId = 0 }, 
      new GraphChannel { color = Color.FromArgb(255, 50, 50, 255), max = 360, min = 0, longName = "Front Left km/h", decimalPlaces = 1, channelId = 1 }, 
      new GraphChannel { color = Color.FromArgb(255, 0, 0, 220), max = 360, min = 0, longName = "Front Right km/h", decimalPlaces = 1, channelId = 2 }, 
      new GraphChannel { color = Color.FromArgb(255, 0, 0, 180), max = 360, min = 0, longName = "Rear Left km/h", decimalPlaces = 1, channelId = 3 }, 
      new GraphChannel { color = Color.FromArgb(255, 0, 0, 130), max = 360, min = 0, longName = "Rear Right km/h", decimalPlaces = 1, channelId = 4 }, 
      new GraphChannel { color = Color.Green, max = 100, min = 0, longName = "Fuel cut %", penWidth = 2, channelId = 5 }, 
      new GraphChannel { color = Color.IndianRed, max = 50, min = 0, longName = "Injection ms", decimalPlaces = 1, channelId = 6 }, 
      new GraphChannel { color = Color.HotPink, max = 6, min = 0, longName = "Slip detected", penWidth = 2, channelId = 7 }, 
      new GraphChannel { color = Color.DarkViolet, max = 20, min = 4, longName = "Injectors in", penWidth = 1, channelId = 8 }, 
      new GraphChannel { color = Color.Cyan, max = 6, min = 0, longName = "Clutch pressed", penWidth = 2, channelId = 9 }, 
      new GraphChannel { color = Color.Brown, max = 3, min = 1, longName = "Current slip", penWidth = 2, decimalPlaces = 2, channelId = 10 }, 
      new GraphChannel { color = Color.Orange, max = 3, min = 1, longName = "Min slip", penWidth = 2, decimalPlaces = 2, channelId = 11 }, 
      new GraphChannel { color = Color.Tan, max = 3, min = 1, longName = "Max slip", penWidth = 2, decimalPlaces = 2, channelId = 12 }, 
      new GraphChannel { color = Color.Black, max = 0, min = 0, longName = "Time s", penWidth = 2, chartVisible = false, decimalPlaces = 3, channelId = 13 }, 
      new GraphChannel { color = Color.Black, max = 0, min = 0, longName = "Frame rate Hz", penWidth = 0, chartVisible = false, decimalPlaces = 0, channelId = 14 }, 
      new GraphChannel { color = Color.DarkGoldenrod, max = 20, min = 4, longName = "Injectors out", penWidth = 1, channelId = 15 }, 
    };

    int timeBase = 1;
    /// <summary>
    /// Common.TickCount value before which ScrollToLastFrame does nothing.
    /// </summary>
    long nextScrollTime = 0;

    public Log CurrentLog
    {
      get
      {
        return log;
      }
      set
      {
        // Assigning a log zooms to TimeBase 8, repaints, and clears the frame index and highlight
        // left over from the previous log.
        log = value;
        this.TimeBase = 8;
        this.Refresh();
        lastVisibleFrameIndex = 0;
        highlightedFrame = null;
      }
    }

    public PlotInner()
    {
      InitializeComponent();

      dashedPen = new Pen(dottedBrush);
      dashedPen.DashPattern = new float[] { 5, 3 };
      dashedPen.Color = Color.LightGray;
      TimeBase = 1;

      designMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

      this.MouseWheel += new MouseEventHandler(PlotInner_MouseWheel);
    }

    public int HPosition
    {
      get
      {
        return hPosition;
      }
      set
      {
        hPosition = value;
        this.Refresh();
      }
    }

    /// <summary>
    /// Scroll range: 0 with no frames, otherwise LogLength but never less than 1000, e.g. LogLength
    /// 400 gives 1000 and 25000 gives 25000.
    /// </summary>
    public int HSteps
    {
      get
      {
        if (log == null || log.Count == 0)
        {
          return 0;
        }

        int steps = (int)log.LogLength;
        return Math.Max(1000, steps);
      }
    }

    public int TimeBase
    {
      get
      {
        return timeBase;
      }
      set
      {
        // Clamped to 1..32; the wheel and zoom buttons halve or double it, so 1 / 2 = 0 lands back
        // on 1 and 32 * 2 lands back on 32.
        if (value < 1)
        {
          timeBase = 1;
        }
        else if (value > 32)
        {
          timeBase = 32;
        }
        else
        {
          timeBase = value;
          this.Refresh();
        }
      }
    }

    long VisibleTimeFrame
    {
      get
      {
        // With bigGridSpace 1000 this equals Width * TimeBase, e.g. 946 pixels at TimeBase 8 shows
        // 7568 time units; the long cast keeps the product in long arithmetic.
        return (long)this.Width * TimeBase * 1000 / bigGridSpace;
      }
    }

    long StartTimeFrame
    {
      get
      {
        // Maps HPosition on the 0..HSteps range onto the log length. Once LogLength is 1000 or
        // more, HSteps equals it and the start is HPosition itself; a log of length 500 at
        // HPosition 500 starts at 250.
        return (CurrentLog != null && HSteps > 0) ? CurrentLog.LogLength * HPosition / HSteps : 0;
      }
    }

    long EndTimeFrame
    {
      get
      {
        return StartTimeFrame + VisibleTimeFrame;
      }
    }

    /// <summary>
    /// Binary search over frame times, relying on them being ascending, that returns the index of
    /// the nearest frame; an empty log gives 0. With times 0, 10, 20, 30 and time 14, the range
    /// narrows to min 1 and max 2, and index 1 wins at distance 4 against 6.
    /// </summary>
    int FindIndexByTime(long time)
    {

      if (log.Count == 0)
      {
        return 0;
      }

      int min = 0;
      int max = log.Count - 1;
      int current = (min + max) / 2;

      while (current != max && max - min > 1)
      {
        if (log[current].RelativeTimeFrame > time)
        {
          max = current;
        }
        else if (log[current].RelativeTimeFrame < time)
        {
          min = current;
        }
        else
        {
          return current;
        }

        current = (min + max) / 2;
      }

      long distMin = Math.Abs(log[min].RelativeTimeFrame - time);
      long distCurrent = Math.Abs(log[current].RelativeTimeFrame - time);
      long distMax = Math.Abs(log[max].RelativeTimeFrame - time);

      // On ties min wins, then current, then max.
      long min3 = Math.Min(distMin, Math.Min(distCurrent, distMax));

      if (distMin == min3)
      {
        return min;
      }
      if (distCurrent == min3)
      {
        return current;
      }

      if (distMax == min3)
      {
        return max;
      }

      return current;
    }

    void ProcessLogFrames()
    {
      // Moves every queued frame from the logger into the current log, oldest first.
      while (Logger.Instance.frameQueue.Count > 0)
      {
        log.AddFrame(Logger.Instance.frameQueue.Dequeue());
      }
    }

    void PlotInner_MouseWheel(object sender, MouseEventArgs e)
    {
      // Wheel up zooms in by halving TimeBase; wheel down zooms out by doubling it.
      if (e.Delta > 0)
      {
        TimeBase /= 2;
      }
      else if (e.Delta < 0)
      {
        TimeBase *= 2;
      }
    }
    #region graph functions
    protected override void OnPaint(PaintEventArgs e)
    {
      if (designMode)
      {
        base.OnPaint(e);
        return;
      }

      // The drawing order sets the layering: grid, chart lines, the axis strip painted over the
      // bottom, the pointer, and the legend on top.
      try
      {
        DrawBase(e);
        DrawLines(e);

        // draw handlers
        DrawHorizontalAxis(e);
        DrawPointer(e);

        // draw legend
        DrawLegend(e);
      }
      catch (Exception)
      {

      }
    }

    void DrawLines(PaintEventArgs e)
    {
      if (CurrentLog != null && CurrentLog.Count > 0)
      {
        List<List<Point>> points = new List<List<Point>>();

        for (int i = 0; i < channels.Length; i++)
        {
          points.Add(new List<Point>());
        }

        int height = this.GraphHeight;
        long startTimeFrame = this.StartTimeFrame;
        long endTimeFrame = this.EndTimeFrame;


        long lastPlottedTime = -1;

        // Scans from the frame nearest the window start to the frame nearest its end. Those
        // nearest frames may lie just outside the window and are skipped below, and the end index
        // is recomputed on each pass.
        for (int i = FindIndexByTime(StartTimeFrame); i <= FindIndexByTime(EndTimeFrame); i++)
        {
          LogFrame frame = CurrentLog[i];
          if (frame.RelativeTimeFrame < startTimeFrame || frame.RelativeTimeFrame > endTimeFrame)
          {
            continue;
          }

          // Records the latest frame inside the window before the density check below can skip it.
          lastVisibleFrameIndex = i;

          int x = GetX(frame);

          // Thins the points: a frame closer than TimeBase to the last plotted one is dropped, so
          // at TimeBase 8 points lie at least 8 time units apart. The starting value of -1 lets
          // the first frame through.
          if (frame.RelativeTimeFrame - lastPlottedTime < TimeBase)
          {
            continue;
          }

          for (int j = 0; j < channels.Length; j++)
          {
            if (channels[j].chartVisible)
            {
              float value = GetLogValue(channels[j], frame);
              // Scales from zero to max over the graph height, with y growing downward, e.g. RPM
              // 6000 of max 12000 on a 504-pixel graph gives y 252.
              int y = height - (int)(value / channels[j].max * height);
              Point point = new Point(x, y);
              points[j].Add(point);
            }
          }

          lastPlottedTime = frame.RelativeTimeFrame;
        }

        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        for (int i = 0; i < channels.Length; i++)
        {
          // DrawLines needs at least two points.
          if (points[i].Count > 1)
          {
            e.Graphics.DrawLines(channels[i].Pen, points[i].ToArray());
          }
        }
      }
    }

    void DrawBase(PaintEventArgs e)
    {
      // dashed horizontal lines
      for (float y = 0; y < this.GraphHeight; y += this.GraphHeight / 16.0f)
      {
        e.Graphics.DrawLine(this.dashedPen, 0, y, this.Width, y);
      }

      // dashed vertical lines
      for (int x = 0; x < this.Width; x += gridSpace)
      {
        e.Graphics.DrawLine(this.dashedPen, x, 0, x, this.GraphHeight);
      }
    }

    void DrawHorizontalAxis(PaintEventArgs e)
    {
      // white rectangle
      e.Graphics.FillRectangle(Brushes.White, 0, this.Height - hAxisMargin, this.Width, hAxisMargin);

      // Labels show time divided by 1000. Each 100 pixels (labelStep * bigGridSpace) spans
      // TimeBase * 100 time units, so each label adds 0.1 * TimeBase; a start of 1000 at TimeBase
      // 8 reads 1.00, 1.80, 2.60.
      float value = StartTimeFrame / 1000.0f;

      //labels
      for (float x = 0; x < this.Width; x += labelStep * bigGridSpace)
      {
        string s = value.ToString("0.00");
        // Shifts the text left by five pixels per character so it sits roughly centred on its
        // position.
        int xl = (int)(x - s.Length * 5);
        e.Graphics.DrawString(s, axisFont, Brushes.Black, xl, this.Height - hAxisMargin);
        value += labelStep * TimeBase;
      }
    }

    void DrawPointer(PaintEventArgs e)
    {
      // Point.Empty marks that there is no pointer, so nothing is drawn after the mouse leaves.
      if (mouseLocation != Point.Empty && mouseLocation.X >= 0 && mouseLocation.X <= this.Width)
      {
        e.Graphics.DrawLine(Pens.Black, mouseLocation.X, 0, mouseLocation.X, this.GraphHeight);
      }
    }

    void DrawLegend(PaintEventArgs e)
    {
      int horizontalOffset = 205;
      int verticalOffset = 16;

      for (int i = 0; i < channels.Length; i++)
      {
        e.Graphics.DrawString(GetChannelString(channels[i]), legendFont, channels[i].Brush, this.Width - horizontalOffset, i * verticalOffset);
      }
    }

    /// <summary>
    /// Writes scale values for channels 0, 1 and 5 down the left edge, from max at the top to zero
    /// at the bottom, in steps of a quarter of the graph height.
    /// </summary>
    void DrawYLegend(PaintEventArgs e)
    {
      int count = 4;
      int tempCount = count;
      for (int y = 0; y <= this.GraphHeight; y += this.GraphHeight / count)
      {
        e.Graphics.DrawString((channels[0].max / count * tempCount).ToString(), legendFont, channels[0].Brush, 0, y);
        e.Graphics.DrawString((channels[1].max / count * tempCount).ToString(), legendFont, channels[1].Brush, 45, y);
        e.Graphics.DrawString((channels[5].max / count * tempCount).ToString(), legendFont, channels[5].Brush, 75, y);

        tempCount--;
      }
    }

    String GetChannelString(GraphChannel channel)
    {
      // The name is left-aligned in 16 characters and the value is formatted by decimalPlaces (1
      // to 3, anything else as a whole number); with no highlighted frame every channel shows 0.
      String result = "";

      float value = 0;

      if (highlightedFrame != null)
      {
        value = GetLogValue(channel, highlightedFrame);

        if (channel.decimalPlaces == 1)
        {
          result = string.Format("{0,-16} {1:0.0}", channel.longName, value);
        }
        else if (channel.decimalPlaces == 2)
        {
          result = string.Format("{0,-16} {1:0.00}", channel.longName, value);
        }
        else if (channel.decimalPlaces == 3)
        {
          result = string.Format("{0,-16} {1:0.000}", channel.longName, value);
        }
        else
        {
          result = string.Format("{0,-16} {1:0}", channel.longName, value);
        }
      }
      else
      {
        result = string.Format("{0,-16} {1:0}", channel.longName, 0);
      }


      return result;
    }

    float GetLogValue(GraphChannel channel, LogFrame frame)
    {
      if (channel.channelId == 0)
      {
        return frame.CurrentRPM;
      }
      if (channel.channelId == 1)
      {
        return frame.WheelSpeedFL;
      }
      if (channel.channelId == 2)
      {
        return frame.WheelSpeedFR;
      }
      if (channel.channelId == 3)
      {
        return frame.WheelSpeedRL;
      }
      if (channel.channelId == 4)
      {
        return frame.WheelSpeedRR;
      }
      if (channel.channelId == 5)
      {
        return frame.TotalFuelCut;
      }
      if (channel.channelId == 6)
      {
        // The stored injection time is divided by 1000 before display.
        return frame.InjectionTime / 1000.0f;
      }
      if (channel.channelId == 7)
      {
        return frame.AntiSlipActive;
      }
      if (channel.channelId == 8)
      {
        return CountBits(frame.InjectorsInput);
      }
      if (channel.channelId == 9)
      {
        return frame.ClutchPressed;
      }
      if (channel.channelId == 10)
      {
        return frame.CurrentSlip;
      }
      if (channel.channelId == 11)
      {
        return frame.MinSlip;
      }
      if (channel.channelId == 12)
      {
        return frame.MaxSlip;
      }
      if (channel.channelId == 13)
      {
        // Frame time divided by 1000, shown with three decimals in the legend.
        return frame.RelativeTimeFrame / 1000f;
      }
      if (channel.channelId == 14)
      {
        if (CurrentLog == null)
        {
          return 0;
        }
        else
        {
          // Average frame rate over the whole log rather than at this frame, e.g. 5000 frames over
          // a LogLength of 50000 gives 100.
          return (CurrentLog.Count * 1000f) / CurrentLog.LogLength;
        }
      }
      if (channel.channelId == 15)
      {
        return CountBits(frame.InjectorsOutput);
      }
      return 0;
    }

    /// <summary>
    /// Counts set bits in the low eight bits only, e.g. 0b1011 gives 3; bit 8 and above are
    /// ignored.
    /// </summary>
    int CountBits(int value)
    {
      int result = 0;
      if ((value & 1) == 1)
      {
        result++;
      }
      if ((value & 2) == 2)
      {
        result++;
      }
      if ((value & 4) == 4)
      {
        result++;
      }
      if ((value & 8) == 8)
      {
        result++;
      }
      if ((value & 16) == 16)
      {
        result++;
      }
      if ((value & 32) == 32)
      {
        result++;
      }
      if ((value & 64) == 64)
      {
        result++;
      }
      if ((value & 128) == 128)
      {
        result++;
      }
      return result;
    }

    int GetX(LogFrame frame)
    {
      // Position of a frame across the width, e.g. start 1000, 7568 visible and width 946 put time
      // 4784 at x 473; a zero visible time maps every frame to 0.
      return (int)(VisibleTimeFrame == 0 ? 0 : (frame.RelativeTimeFrame - StartTimeFrame) * this.Width / VisibleTimeFrame);
    }

    int GetTimeFromX(int x)
    {
      // Inverse of GetX, computed in double so that x / Width does not truncate to zero.
      return (int)((double)x / this.Width * VisibleTimeFrame + StartTimeFrame);
    }


    /// <summary>
    /// Returns the frame nearest the time under x, or null when there is no log or it is empty,
    /// since FindIndexByTime then returns 0, which exceeds Count - 1 = -1.
    /// </summary>
    LogFrame GetFrameFromX(int x)
    {
      int time = GetTimeFromX(x);
      if (CurrentLog == null)
      {
        return null;
      }

      int index = FindIndexByTime(time);

      if (index > log.Count - 1)
      {
        return null;
      }

      return log[index];
    }

    int GraphHeight
    {
      get
      {
        return this.Height - hAxisMargin;
      }
    }

    private void PlotInner_MouseMove(object sender, MouseEventArgs e)
    {
      int borderSize = 1;

      // A drag moves by a fixed timeBase * 8 per move event whatever the distance. Moving the
      // mouse left advances in time; moving right goes back and stops at 0. The backing field is
      // written directly, so HPositionChanged and Refresh are done by hand.
      if (e.Button == MouseButtons.Left)
      {
        int d = mouseLocation.X - e.X;
        if (d > 0)
        {
          hPosition += timeBase * 8;
        }
        else if (d < 0 && hPosition > 1)
        {
          hPosition = Math.Max(0, hPosition - timeBase * 8);
        }

        if (HPositionChanged != null)
        {
          HPositionChanged(this, EventArgs.Empty);
        }

        mouseLocation = e.Location;
        this.Refresh();
      }
      else if (e.Button == MouseButtons.None)
      {
        // Coming within one pixel of any edge counts as leaving: the pointer is cleared and the
        // last highlight is kept.
        if (e.X < borderSize || e.X > this.Width - borderSize || e.Y < borderSize || e.Y > this.Height - borderSize)
        {
          mouseLocation = Point.Empty;
          this.Refresh();
          return;
        }

        mouseLocation = e.Location;

        // The legend follows the frame under the pointer.
        highlightedFrame = GetFrameFromX(mouseLocation.X);
        this.Refresh();
      }
    }

    public event EventHandler HPositionChanged;

    private void PlotInner_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        lastMouseClick = e.Location;
      }
    }

    public void ScrollToLastFrame()
    {
      // Runs at most once per 40 units of Common.TickCount and only while the main form is active;
      // nextScrollTime is pushed forward only when it runs.
      if (nextScrollTime < Common.TickCount)
      {
        if (MainForm.IsActive)
        {
          if (CurrentLog != null && CurrentLog.Count > 0)
          {
            // With no pointer, the legend shows the newest frame; with one, it keeps the frame
            // under the pointer.
            if (mouseLocation == Point.Empty)
            {
              highlightedFrame = CurrentLog.Last();
            }
            else
            {
              highlightedFrame = GetFrameFromX(mouseLocation.X);
            }

            // Puts the window's end at HSteps, e.g. HSteps 20000 with 7568 visible gives HPosition
            // 12432; when HSteps equals LogLength, the last frame sits at the right edge.
            this.HPosition = (int)Math.Max(0, (this.HSteps - VisibleTimeFrame));
            if (HPositionChanged != null)
            {
              HPositionChanged(this, EventArgs.Empty);
            }
          }
          nextScrollTime = Common.TickCount + 40;
        }
      }
    }
    #endregion

    #region mouse functions
    void PlotInner_MouseLeave(object sender, EventArgs e)
    {
      mouseLocation = Point.Empty;
    }
    #endregion

    void timerRedraw_Tick(object sender, EventArgs e)
    {
      // Drains queued frames first so that the scroll range and auto-scroll below see the newest
      // data.
      ProcessLogFrames();

      // Only a Plot parent gets its scroll bar rescaled.
      Plot plot = this.Parent as Plot;

      if (plot != null)
      {
        plot.ScaleHBar(timeBase);
      }

      // Follows the logger's own flag, not the parent's EnableLogging.
      if(Logger.Instance.EnableLogging)
      {
        ScrollToLastFrame();
      }
    }
  }
}
