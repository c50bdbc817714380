/*
 * Hosts the plot surface together with a zoom toolbar, a logging toggle, a file-open button and a
 * horizontal scroll bar, and keeps them in step with the shared Logger. Toolbar clicks change
 * PlotInner's TimeBase or its Log. The scroll bar and PlotInner's HPosition update each other
 * through the Scroll and HPositionChanged handlers. Logger's EnableLoggingChanged event copies the
 * logger's state into EnableLogging, which swaps the toggle icon and raises EnableLogChanged.
 * PlotInner's timer calls ScaleHBar so the scroll range follows the log.
 */
using System;
using System.Drawing.Drawing2D;
using System.Security.AccessControl;
using System.Windows.Forms;

using TCSConfigurator.Logic;

namespace TCSConfigurator.UI
{
  public partial class Plot : UserControl
  {
    /// <summary>
    /// Cleared by plotInner1_HPositionChanged while the plot moves the scroll bar itself, so no
    /// Scroll event of that move is fed back into plotInner1; restored once the move is done.
    /// </summary>
    bool hUpdateFromMouse = true;
    bool enableLogging;


    public bool EnableLogging
    {
      get
      {
        return enableLogging;
      }

      set
      {
        // Only a real change resets the scroll bar, notifies listeners and swaps the icon;
        // starting a recording puts the scroll bar back at zero.
        if (enableLogging != value)
        {
          if (value)
          {
            hScrollBar1.Value = 0;
          }

          enableLogging = value;

          if (EnableLogChanged != null)
          {
            EnableLogChanged(this, EventArgs.Empty);
          }

          SetIcon();
        }
      }
    }

    public Log Log
    {
      get
      {
        return plotInner1.CurrentLog;
      }
      set
      {
        plotInner1.CurrentLog = value;
      }
    }

    public Plot()
    {
      InitializeComponent();

      EnableLogging = false;

      Logger.Instance.EnableLoggingChanged += Instance_EnableLoggingChanged;
    }

    void Instance_EnableLoggingChanged(object sender, EventArgs e)
    {

      // Queued frames are dropped only if this plot was logging, under a lock on the queue object
      // itself, before the logger's flag is copied in.
      if (enableLogging)
      {
        lock (Logger.Instance.frameQueue)
        {
          Logger.Instance.frameQueue.Clear();
        }
      }

      EnableLogging = Logger.Instance.EnableLogging;
    }
    private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
    {
      if (hUpdateFromMouse)
      {
        plotInner1.HPosition = e.NewValue;
      }
      else
      {
        hUpdateFromMouse = true;
      }
    }

    private void buttonMin_Click(object sender, EventArgs e)
    {
      plotInner1.TimeBase *= 2;
    }

    private void buttonPlus_Click(object sender, EventArgs e)
    {
      // Halving 1 gives 0, which PlotInner clamps back to 1.
      plotInner1.TimeBase = plotInner1.TimeBase / 2;
    }

    private void plotInner1_HPositionChanged(object sender, EventArgs e)
    {
      hUpdateFromMouse = false;

      // The value is clamped to the scroll bar range, e.g. HPosition 1500 with Maximum 1000 sets
      // Value to 1000.
      if (plotInner1.HPosition < hScrollBar1.Minimum)
      {
        hScrollBar1.Value = hScrollBar1.Minimum;
      }
      else if (plotInner1.HPosition > hScrollBar1.Maximum)
      {
        hScrollBar1.Value = hScrollBar1.Maximum;
      }
      else
      {
        hScrollBar1.Value = plotInner1.HPosition;
      }

      // Setting Value raises no Scroll event, so the user's next scroll must not be ignored.
      hUpdateFromMouse = true;
    }

    public event EventHandler EnableLogChanged;

    private void buttonEnableLogging_Click(object sender, EventArgs e)
    {
      // A fresh Log is created only when recording starts, so each run begins with an empty log.
      if (!EnableLogging)
      {
        Log = new Log();
      }

      EnableLogging = !EnableLogging;
    }

    private void SetIcon()
    {
      buttonEnableLogging.ImageIndex = EnableLogging ? 1 : 0;
    }

    #region Log functions
    /// <summary>
    /// Called on every redraw tick of PlotInner; the range follows HSteps, arrow clicks step by
    /// timeBase and paging steps by ten times that.
    /// </summary>
    internal void ScaleHBar(int timeBase)
    {
      if (Log != null)
      {
        hScrollBar1.Maximum = plotInner1.HSteps;
        hScrollBar1.SmallChange = timeBase;
        hScrollBar1.LargeChange = timeBase * 10;
      }
    }

    private void buttonOpenLog_Click(object sender, EventArgs e)
    {
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Multiselect = false;
      ofd.InitialDirectory = Common.GetFullPath("Logs");
      if (ofd.ShowDialog() == DialogResult.OK)
      {
        EnableLogging = false;
        try
        {
          Log = new Log(ofd.FileName);
        }
        catch (Exception ex)
        {
          // A file that is not a log is reported instead of ending the program.
          MessageBox.Show(this, ex.Message);
        }
      }
    }

    #endregion
  }
}
