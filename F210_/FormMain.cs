namespace F210_
{
  using NPOI;
  using NPOI.HSSF.UserModel;
  using NPOI.SS.UserModel;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Drawing.Printing;
  using System.IO;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Threading;
  using System.Windows.Forms;
  using System.Xml;
  using ZedGraph;

  public partial class FormMain : Form
  {
    private const int HORZRES = 8;
    private const int VERTRES = 10;
    private const int LOGPIXELSX = 88;
    private const int LOGPIXELSY = 90;
    private const int DESKTOPVERTRES = 0x75;
    private const int DESKTOPHORZRES = 0x76;
    private const int WS_CLIPCHILDREN = 0x2000000;
    private const int WS_MINIMIZEBOX = 0x20000;
    private const int WS_MAXIMIZEBOX = 0x10000;
    private const int WS_SYSMENU = 0x80000;
    private const int CS_DBLCLKS = 0x8;
    private SOR_STRUCT[] sorStruct = new SOR_STRUCT[4];   //四种波形对象，一次打开的sor文件
    private int flag = 0;      // 三种显示模式： 0，正常1，双向波形分析； 2，全波形显示
    //当前显示的sor文件索引    waveSelectSorIndex
    private int CurSorIndex = -1;
    private double chainLoss = 0.0;
    private double spanOrl = 0.0;
    public const int WM_SYSCOMMAND = 0x112;
    public const int SC_MOVE = 0xf010;
    public const int HTCAPTION = 2;
    //分析参数表
    private EVENTS_TABLE eventTable = new EVENTS_TABLE();
    // 已经打开的波形列表
    private Dictionary<string, SOR_STRUCT> sorList = new Dictionary<string, SOR_STRUCT>();
    //打开波形列表所在行的索引
    private int rowIndex = 0;
    //打开sor文件的个数
    private int sorCount = 0;
    //用来判断是否显示表格
    private bool Printflag = false;
    private bool BeFirst = true;
    private string strPrintPath = Path.Combine(proPath, "Image", "white") + Path.DirectorySeparatorChar;
    private int curBeltarixIndex = 0;
    private List<SOR_STRUCT> sorFileList = new List<SOR_STRUCT>();
    private bool first = true;
    private string beltarixPdfPath = proPath + "LastBeltarixPdf.pdf";
    private int innpPdfPage = 0;
    private static SendLanguageHandler sendLanguage;
    private static SendUnitHandler sendUnit;
    private static SendDockPanelWidthHandler sendDockpanel;

    public static event System.Action<string> OnSorListChange
    {
      add
      {
        // The lock-free add and remove loops retry the compare-exchange until no other thread has
        // changed the delegate field between the read and the swap.
        System.Action<string> current = sorListChange;
        System.Action<string> previous;
        do
        {
          previous = current;
          System.Action<string> updated = (System.Action<string>)System.Delegate.Combine(previous, value);
          current = System.Threading.Interlocked.CompareExchange<System.Action<string>>(ref sorListChange, updated, previous);
        }
        while (current != previous);
      }
      remove
      {
        System.Action<string> current = sorListChange;
        System.Action<string> previous;
        do
        {
          previous = current;
          System.Action<string> updated = (System.Action<string>)System.Delegate.Remove(previous, value);
          current = System.Threading.Interlocked.CompareExchange<System.Action<string>>(ref sorListChange, updated, previous);
        }
        while (current != previous);
      }
    }

    public static event System.Action<int> OnChangeDgvSelectedIndex
    {
      add
      {
        System.Action<int> current = changeDgvSelectedIndex;
        System.Action<int> previous;
        do
        {
          previous = current;
          System.Action<int> updated = (System.Action<int>)System.Delegate.Combine(previous, value);
          current = System.Threading.Interlocked.CompareExchange<System.Action<int>>(ref changeDgvSelectedIndex, updated, previous);
        }
        while (current != previous);
      }
      remove
      {
        System.Action<int> current = changeDgvSelectedIndex;
        System.Action<int> previous;
        do
        {
          previous = current;
          System.Action<int> updated = (System.Action<int>)System.Delegate.Remove(previous, value);
          current = System.Threading.Interlocked.CompareExchange<System.Action<int>>(ref changeDgvSelectedIndex, updated, previous);
        }
        while (current != previous);
      }
    }

    public static event System.Action<string> OnSorListRemove
    {
      add
      {
        System.Action<string> current = sorListRemove;
        System.Action<string> previous;
        do
        {
          previous = current;
          System.Action<string> updated = (System.Action<string>)System.Delegate.Combine(previous, value);
          current = System.Threading.Interlocked.CompareExchange<System.Action<string>>(ref sorListRemove, updated, previous);
        }
        while (current != previous);
      }
      remove
      {
        System.Action<string> current = sorListRemove;
        System.Action<string> previous;
        do
        {
          previous = current;
          System.Action<string> updated = (System.Action<string>)System.Delegate.Remove(previous, value);
          current = System.Threading.Interlocked.CompareExchange<System.Action<string>>(ref sorListRemove, updated, previous);
        }
        while (current != previous);
      }
    }

    //保存界面的语言配置信息
    public string GetConfigValue(string configPath, string key)
    {
      XmlDocument doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.Load(proPath + configPath);
      // The key is placed directly into the XPath string, so a key that contains a quote changes
      // the query. If no matching entry exists, the method falls back to "English".
      XmlElement element = doc.SelectSingleNode("//appSettings/add[@key='" + key + "']") as XmlElement;
      if (element != null)
      return element.GetAttribute("value");
      return "English";
    }

    public void UpdateConfig(string key, string keyValue, string configPath)
    {
      XmlDocument doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.Load(proPath + configPath);
      XmlNode node = doc.SelectSingleNode("configuration/appSettings/add[@key='" + key + "']");
      // This throws if the key is absent, because node is then null. The file is rewritten on
      // every call.
      node.Attributes["value"].InnerText = keyValue;
      doc.Save(proPath + configPath);
    }

    [DllImport("user32.dll")]
    private static extern IntPtr GetDC(IntPtr ptr);
    [DllImport("gdi32.dll")]
    private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
    [DllImport("user32.dll")]
    private static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);
    public static int ScreenWidth;
    public static int frmProHeight;
    [DllImport("user32.dll")]
    private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
    [DllImport("user32")]
    public extern static Boolean ReleaseCapture();
    #region 图形刷新相关子窗体
    private frmWavePaint frmWave;
    private FormFullWave frmFullWave;
    private FormProperties frmPropertie;
    private FormEvents frmEvents;
    private frmWavePaint frmWavePrint1;
    #endregion
    private IContainer components = null;

    private void setLanguageMenu(DataTable dt)
    {
      // Column 0 is skipped. Each remaining column header in row 0 becomes one language entry in
      // the menu.
      for (int i = 1; i < dt.Columns.Count; i++)
      {
        ToolStripMenuItem item = new ToolStripMenuItem(dt.Rows[0][i].ToString());
        item.Click += new EventHandler(tsmi_Click);
        item.ForeColor = Color.White;
        item.BackgroundImage = D打开ToolStripMenuItem.BackgroundImage;
        item.BackgroundImageLayout = ImageLayout.Stretch;
        languageToolStripMenuItem.DropDown.Items.Add(item);
      }
    }

    private void tsmi_Click(object sender, EventArgs e)
    {
      ToolStripMenuItem item = sender as ToolStripMenuItem;
      // The menu text becomes the column name used by GetLanguageCell, so it must match a header
      // in the spreadsheet exactly.
      curLanguage = item.Text.ToString();
      InitializationLanguage();
      if (sendLanguage != null)
      {
        sendLanguage(curLanguage, languageDt);
      }
    }

    /// <summary>
    /// A missing row or column gives an empty string instead of an exception.
    /// </summary>
    private string GetLanguageCell(int index, string name, DataTable dt)
    {
      string resultString = "";
      try
      {
        resultString = dt.Rows[index][name].ToString();
      }
      catch
      {
        resultString = "";
      }
      return resultString;
    }

    public static event SendLanguageHandler SendLanguage
    {
      add
      {
        SendLanguageHandler sendLanguage = FormMain.sendLanguage;
        SendLanguageHandler previous;
        do
        {
          previous = sendLanguage;
          SendLanguageHandler updated = (SendLanguageHandler)System.Delegate.Combine(previous, value);
          sendLanguage = System.Threading.Interlocked.CompareExchange<SendLanguageHandler>(ref FormMain.sendLanguage, updated, previous);
        }
        while (sendLanguage != previous);
      }
      remove
      {
        SendLanguageHandler sendLanguage = FormMain.sendLanguage;
        SendLanguageHandler previous;
        do
        {
          previous = sendLanguage;
          SendLanguageHandler updated = (SendLanguageHandler)System.Delegate.Remove(previous, value);
          sendLanguage = System.Threading.Interlocked.CompareExchange<SendLanguageHandler>(ref FormMain.sendLanguage, updated, previous);
        }
        while (sendLanguage != previous);
      }
    }

    public static event SendUnitHandler SendUnit
    {
      add
      {
        SendUnitHandler sendUnit = FormMain.sendUnit;
        SendUnitHandler previous;
        do
        {
          previous = sendUnit;
          SendUnitHandler updated = (SendUnitHandler)System.Delegate.Combine(previous, value);
          sendUnit = System.Threading.Interlocked.CompareExchange<SendUnitHandler>(ref FormMain.sendUnit, updated, previous);
        }
        while (sendUnit != previous);
      }
      remove
      {
        SendUnitHandler sendUnit = FormMain.sendUnit;
        SendUnitHandler previous;
        do
        {
          previous = sendUnit;
          SendUnitHandler updated = (SendUnitHandler)System.Delegate.Remove(previous, value);
          sendUnit = System.Threading.Interlocked.CompareExchange<SendUnitHandler>(ref FormMain.sendUnit, updated, previous);
        }
        while (sendUnit != previous);
      }
    }

    public static event SendDockPanelWidthHandler SendDockPanelWidth
    {
      add
      {
        SendDockPanelWidthHandler sendDockpanel = FormMain.sendDockpanel;
        SendDockPanelWidthHandler previous;
        do
        {
          previous = sendDockpanel;
          SendDockPanelWidthHandler updated = (SendDockPanelWidthHandler)System.Delegate.Combine(previous, value);
          sendDockpanel = System.Threading.Interlocked.CompareExchange<SendDockPanelWidthHandler>(ref FormMain.sendDockpanel, updated, previous);
        }
        while (sendDockpanel != previous);
      }
      remove
      {
        SendDockPanelWidthHandler sendDockpanel = FormMain.sendDockpanel;
        SendDockPanelWidthHandler previous;
        do
        {
          previous = sendDockpanel;
          SendDockPanelWidthHandler updated = (SendDockPanelWidthHandler)System.Delegate.Remove(previous, value);
          sendDockpanel = System.Threading.Interlocked.CompareExchange<SendDockPanelWidthHandler>(ref FormMain.sendDockpanel, updated, previous);
        }
        while (sendDockpanel != previous);
      }
    }

    [DllImport("Win32Project1.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int persianReshape(IntPtr unicode, int isReverseSentenceWord, int isReverseWordCharactor, ushort[] myBuffer);

    #region 双向波形分析方法集

    /// <summary>
    /// 波形差值分析
    /// </summary>
    /// <param name="biWaveformFile"></param>
    private void DiffAnlysis(frmOpenBiWaveformFile biWaveformFile)
    {
      string fileName_1 = biWaveformFile.sName1;
      string fulName_1 = biWaveformFile.sFullName1;
      SaveSorDictionary(fulName_1);

      string fileName_2 = biWaveformFile.sName2;
      string fulName_2 = biWaveformFile.sFullName2;
      SaveSorDictionary(fulName_2);

      OpenDiffFile(biWaveformFile.Sor1, biWaveformFile.Sor2, biWaveformFile);

      if (changeDgvSelectedIndex != null)
      {
        changeDgvSelectedIndex(sorList.Count());
      }
    }

    private void OpenDiffFile(SORFILE Sor1, SORFILE Sor2, frmOpenBiWaveformFile biWaveformFile)
    {
      // The first sample of the second trace is the offset added to every difference point below,
      // which keeps the result near that trace's level instead of near zero.
      int ScaleFactorInfo2 = Sor2.DataPoints.pScaleFactorInfo[0].usDSFni[0];
      byte[] filebyte = File.ReadAllBytes(biWaveformFile.sFullName1);
      SORFILE oSor = PublicFunction.getSOR(filebyte);
      SORFILE Sor = oSor;

      #region 
      SOR_DAT pDataPoints = new SOR_DAT();
      pDataPoints.strDataPointsID = Sor1.DataPoints.strDataPointsID;
      // The difference is only defined where both traces have data, so the shorter point count is
      // kept.
      if (Sor1.DataPoints.iDataPointsTotalNum > Sor2.DataPoints.iDataPointsTotalNum)
      {
        pDataPoints.iDataPointsTotalNum = Sor2.DataPoints.iDataPointsTotalNum;
      }
      else
      {
        pDataPoints.iDataPointsTotalNum = Sor1.DataPoints.iDataPointsTotalNum;
      }


      pDataPoints.sScaleFactorsUsedTotalNum = Sor1.DataPoints.sScaleFactorsUsedTotalNum;
      // This array is sized by the point count, but only the first sScaleFactorsUsedTotalNum
      // entries are filled. The loop below reads the same scale-factor index from both traces, so
      // Sor2 needs at least as many scale factors as Sor1.
      pDataPoints.pScaleFactorInfo = new SOR_DAT_SCALEFACTORINFO[pDataPoints.iDataPointsTotalNum];
      for (int s = 0; s < pDataPoints.sScaleFactorsUsedTotalNum; s++)
      {
        if (Sor1.DataPoints.pScaleFactorInfo[s].iDataPointsUsingSFTotalNum > Sor2.DataPoints.pScaleFactorInfo[s].iDataPointsUsingSFTotalNum)
        {
          pDataPoints.pScaleFactorInfo[s].iDataPointsUsingSFTotalNum = Sor2.DataPoints.pScaleFactorInfo[s].iDataPointsUsingSFTotalNum;
        }
        else
        {
          pDataPoints.pScaleFactorInfo[s].iDataPointsUsingSFTotalNum = Sor1.DataPoints.pScaleFactorInfo[s].iDataPointsUsingSFTotalNum;
        }
        pDataPoints.pScaleFactorInfo[s].sScaleFactor = Sor1.DataPoints.pScaleFactorInfo[s].sScaleFactor;
        pDataPoints.pScaleFactorInfo[s].usDSFni = new ushort[pDataPoints.pScaleFactorInfo[s].iDataPointsUsingSFTotalNum];
        for (int n = 0; n < pDataPoints.pScaleFactorInfo[s].iDataPointsUsingSFTotalNum; n++)
        {
          // Each difference point is Sor1 minus Sor2 plus the first Sor2 sample, so equal traces
          // give a flat line at that level. The ushort cast wraps on overflow: for example, 1000 -
          // 5000 + 2000 wraps to 63536, not -2000.
          pDataPoints.pScaleFactorInfo[s].usDSFni[n] = (ushort)(Sor1.DataPoints.pScaleFactorInfo[s].usDSFni[n] - Sor2.DataPoints.pScaleFactorInfo[s].usDSFni[n] + ScaleFactorInfo2);
        }
      }
      #endregion
      // Sor is the same object as oSor, reparsed from the first file. Its header, map and other
      // blocks come from trace 1, and only the data points are swapped in here.
      Sor.DataPoints = pDataPoints;
      // The DataPts entry in the map has to match the rewritten block size. Otherwise the block
      // offsets saved with the file no longer fit the data.
      int nSize = PublicFunction.GetDataBlockSize(pDataPoints);

      //对应的要修改存储数据模块BLOCK大小4个字节  int类型
      for (int i = 0; i < Sor.Map.sBlockNum; i++)
      {
        if (Sor.Map.pBlockInfo[i].strBlockID != null && Sor.Map.pBlockInfo[i].strBlockID.Contains("DataPts"))
        {
          Sor.Map.pBlockInfo[i].iBlockSize = nSize;
        }
      }
      // Events from trace 1 do not apply to a difference curve, so the event count is cleared.
      Sor.KeyEvents.sKeyEventTotalNum = 0;
      OpenSORFile(Sor, "DiffFile", "Diff.Sor");
    }

    /// <summary>
    /// 双向波形分析
    /// </summary>
    /// <param name="biWaveformFile"></param>
    private bool TwoWayAnlysis(frmOpenBiWaveformFile biWaveformFile)
    {
      int EventTotalNum0 = biWaveformFile.Sor1.KeyEvents.sKeyEventTotalNum;
      int EventTotalNum1 = biWaveformFile.Sor2.KeyEvents.sKeyEventTotalNum;
      // Both traces need at least one key event, because the end point is taken from Sor1's last
      // event.
      if (EventTotalNum0 > 0 && EventTotalNum1 > 0)
      {
        string fileName_1 = biWaveformFile.sName1;
        string fulName_1 = biWaveformFile.sFullName1;
        SaveSorDictionary(fulName_1);

        string fileName_2 = biWaveformFile.sName2;
        string fulName_2 = biWaveformFile.sFullName2;
        SaveSorDictionary(fulName_2);

        // name and fullName are computed here but never read.
        string name = "TW" + biWaveformFile.sName1;
        string fullName = "TW" + biWaveformFile.sFullName1;

        OpenTwoWayFile(biWaveformFile.Sor1, biWaveformFile.Sor2, biWaveformFile);

        if (changeDgvSelectedIndex != null)
        {
          changeDgvSelectedIndex(sorList.Count());
        }
        return true;
      }
      else
      {
        MessageBox.Show(GetLanguageCell(169, curLanguage, languageDt), "OTDR PC Program");
        return false;
      }
    }

    private void OpenTwoWayFile(SORFILE Sor1, SORFILE Sor2, frmOpenBiWaveformFile biWaveformFile)
    {
      // This new SORFILE is replaced at once by the parsed copy of the second file, so the result
      // keeps trace 2's header and map.
      SORFILE newSOR = new SORFILE();

      #region
      byte[] filebyte = File.ReadAllBytes(biWaveformFile.sFullName2);
      SORFILE oSor = PublicFunction.getSOR(filebyte);
      newSOR = oSor;

      SOR_DAT pDataPoints = new SOR_DAT();
      pDataPoints = oSor.DataPoints;

      double nWavelength = Sor1.FixedParams.iGroupIndex / 100000.00;//典型群折射率为 1.465 
      // The sample period is derived from the first data spacing. With T1 = 2*spacing/1e8, nUint
      // is the sample rate, and T1 is then scaled by 1e4 to the same units as the event
      // propagation time.
      double T1 = 2.0 * Sor1.FixedParams.iDataSpacing[0] / Math.Pow(10.0, 8.0);
      double nUint = 1 / T1;  //Gsample
      T1 *= Math.Pow(10.0, 4.0);
      // This uses the last key event of Sor1, which is taken as the far end. The caller guarantees
      // at least one event, so the index is at least 0.
      int nPointLocatedBase = (int)Math.Round((Sor1.KeyEvents.pKeyEventInfo[Sor1.KeyEvents.sKeyEventTotalNum - 1].iEventPropagationTime * 2 / T1));

      const double c = 299.792458;
      // This is the distance in km of that point. nWavelength actually holds the group index, for
      // example 146500/100000 = 1.465.
      double fLength = nPointLocatedBase * c / (2 * nWavelength * nUint) / 1000.0;
      int nPointNumBase = nPointLocatedBase;  //点数

      double T2 = 0;
      T2 = 2.0 * Sor2.FixedParams.iDataSpacing[0] / Math.Pow(10.0, 8.0);
      double hUint = 1 / T2;  //Gsample
      // The ratio of the two sample rates converts Sor1's end point count into Sor2's sampling.
      // For example, if Sor2 samples twice as densely, 1000 points become 2000.
      double nCount = hUint / nUint;
      // nBb must not exceed Sor2's stored point count or usDSFni capacity, because both the read
      // and the write below index up to nBb-1.
      int nBb = (int)(nCount * nPointNumBase);

      pDataPoints.iDataPointsTotalNum = nBb;
      pDataPoints.pScaleFactorInfo[0].iDataPointsUsingSFTotalNum = nBb;

      //对二向波形后一部分进行比例存储
      for (int i = 0; i < nBb; i++)
      {
        pDataPoints.pScaleFactorInfo[0].usDSFni[i] = Sor2.DataPoints.pScaleFactorInfo[0].usDSFni[nBb - i - 1];
      }
      newSOR.DataPoints = pDataPoints;

      #endregion

      int nSize = PublicFunction.GetDataBlockSize(pDataPoints);

      //对应的要修改存储数据模块BLOCK大小4个字节  int类型
      for (int i = 0; i < newSOR.Map.sBlockNum; i++)
      {
        if (newSOR.Map.pBlockInfo[i].strBlockID != null && newSOR.Map.pBlockInfo[i].strBlockID.Contains("DataPts"))
        {
          newSOR.Map.pBlockInfo[i].iBlockSize = nSize;
        }
      }
      OpenSORFile1(Sor1, newSOR, "TwoWayFile", "TwoWay.sor");
    }

    #endregion

    #region ToolBarButton  ToolBar点击事件
    private Panel panel1;
    private Panel panel7;
    private PictureBox pictureBox1;
    private PictureBox pictureBox3;
    private PictureBox pictureBox2;
    private Panel panel2;
    private Panel panel3;
    private Panel panel4;
    private Panel panel5;
    private Panel panel6;
    private System.Windows.Forms.Label label1;
    private PictureBox pictureBox4;
    private MenuStrip menuStrip;
    private ToolStripMenuItem 文件ToolStripMenuItem;
    private ToolStripMenuItem D打开ToolStripMenuItem;
    private ToolStripMenuItem Z正常模式ToolStripMenuItem;
    private ToolStripMenuItem S双向波形分析ToolStripMenuItem;
    private ToolStripMenuItem G关闭ToolStripMenuItem;
    private ToolStripMenuItem D当前迹线文件ToolStripMenuItem;
    private ToolStripMenuItem Q全部迹线文件ToolStripMenuItem;
    private ToolStripMenuItem B保存ToolStripMenuItem;
    private ToolStripMenuItem L另存为ToolStripMenuItem;
    private ToolStripMenuItem D打印ToolStripMenuItem;
    private ToolStripMenuItem D打印预览ToolStripMenuItem;
    private ToolStripMenuItem D打印选项ToolStripMenuItem;
    private ToolStripMenuItem T退出ToolStripMenuItem;
    private ToolStripMenuItem 分析ToolStripMenuItem;
    private ToolStripMenuItem S事件编辑模式ToolStripMenuItem;
    private ToolStripMenuItem Z执行自动搜索ToolStripMenuItem;
    private ToolStripMenuItem F分析条件设置ToolStripMenuItem;
    private ToolStripMenuItem B编辑迹线信息ToolStripMenuItem;
    private ToolStripMenuItem 窗口ToolStripMenuItem;
    private ToolStripMenuItem P平铺窗口ToolStripMenuItem;
    private ToolStripMenuItem G工具栏ToolStripMenuItem;
    private ToolStripMenuItem Z状态栏ToolStripMenuItem;
    private ToolStripMenuItem S事件表ToolStripMenuItem;
    private ToolStripMenuItem Q全波形显示ToolStripMenuItem;
    private ToolStripMenuItem B波形屏幕设置ToolStripMenuItem;
    private ToolStripMenuItem 文件传输ToolStripMenuItem;
    private ToolStripMenuItem 帮助ToolStripMenuItem;
    private ToolStripMenuItem B帮助ToolStripMenuItem1;
    private ToolStripMenuItem G关于ToolStripMenuItem;
    private ToolStrip toolStripToolBar;
    private ToolStripButton tbtOpenSor;
    private ToolStripButton toolStripbtnClose;
    private ToolStripButton toolStripbtnSave;
    private ToolStripButton toolStripbtnPrintPreview;
    private ToolStripButton toolStripbtnPrint;
    private ToolStripButton toolStripbtnEventEditMode;
    private ToolStripButton toolStripbtnAutoSearch;
    private ToolStripButton toolStripbtnSetAnalysisConditions;
    private ToolStripButton toolStripbtnEditTraceInformation;
    private ToolStripButton toolStripbtnSetWaveformScreen;
    private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel2;
    private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
    private SaveFileDialog saveFileDialog;
    private PrintPreviewDialog printPreviewDialog;
    private PrintDialog printDialog;
    private ToolStripMenuItem languageToolStripMenuItem;
    private ToolStripMenuItem chineseToolStripMenuItem1;
    private ToolStripMenuItem englishToolStripMenuItem1;
    private ToolStripMenuItem toolStripMenuItem1;
    private PageSetupDialog pageSetupDialog1;
    private ToolStripButton toolStripButton1;
    private ToolStripButton toolStripButton2;
    private ToolStripButton toolStripButton3;
    private ToolStripButton toolStripButton4;
    private ToolStripButton toolStripButton5;
    private ToolStripButton toolStripButton6;
    private ToolStripButton toolStripButton7;
    private ToolStripButton toolStripButton8;
    private ToolStripButton toolStripButton9;
    private ToolStripButton toolStripButton10;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripMenuItem toolStripMenuItem4;
    private SplitContainer splitContainer1;
    private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel3;
    private SplitContainer splitContainer2;
    private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel4;
    private PrintDocument printDocument;
    private ToolStripMenuItem testToolStripMenuItem;
    private DoubleBufferPanel doubleBufferPanel2;
    private ToolStripMenuItem calibrationToolStripMenuItem;

    private void AutoSearch()
    {
      // This throws if the current sorName is not in sorList. The auto search runs only when the
      // trace already has key events.
      SORFILE Sor = sorList[frmWave.sorName].sor;
      if (Sor.KeyEvents.sKeyEventTotalNum != 0)
      {
        ReLoad(sorList[frmWave.sorName]);
        frmWave.AutoSeacheEvents();
        // The event table and the properties show the events found.
        ReLoad(sorList[frmWave.sorName]);
      }
    }
    #endregion

    public static System.Data.DataTable ReadExcelToDataTable(string fileName, string sheetName = null, bool isFirstRowColumn = true)
    {
      System.Data.DataTable data = new System.Data.DataTable();
      try
      {
        ISheet sheet = null;
        int startRow = 0;
        if (!File.Exists(fileName))
        {
          return null;
        }
        FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
        IWorkbook workbook = new HSSFWorkbook(fs);
        if (!string.IsNullOrEmpty(sheetName))
        {
          sheet = workbook.GetSheet(sheetName);
          if (sheet == null)
          {
            sheet = workbook.GetSheetAt(0);
          }
        }
        else
        {
          sheet = workbook.GetSheetAt(0);
        }

        if (sheet != null)
        {

          IRow firstRow = sheet.GetRow(0);
          // LastCellNum of the header row bounds every row, so cells to the right of the header
          // are ignored.
          int cellCount = firstRow.LastCellNum;

          if (isFirstRowColumn)
          {
            for (int i = firstRow.FirstCellNum; i < cellCount; ++i)
            {
              ICell cell = firstRow.GetCell(i);
              if (cell != null)
              {
                string cellValue = cell.StringCellValue;
                if (cellValue != null)
                {
                  System.Data.DataColumn column = new System.Data.DataColumn(cellValue);
                  data.Columns.Add(column);
                }
              }
            }
            // The data rows also start at FirstRowNum, so the header row is added as row 0 as
            // well. setLanguageMenu relies on this when it reads dt.Rows[0].
            startRow = sheet.FirstRowNum;
          }
          else
          {
            startRow = sheet.FirstRowNum;
          }

          //最后一行的标号
          int rowCount = sheet.LastRowNum;
          for (int i = startRow; i <= rowCount; ++i)
          {
            IRow row = sheet.GetRow(i);
            if (row == null) continue; //没有数据的行默认是null　

            System.Data.DataRow dataRow = data.NewRow();
            for (int j = row.FirstCellNum; j < cellCount; ++j)
            {
              if (row.GetCell(j) != null) //同理，没有数据的单元格都默认是null
                dataRow[j] = row.GetCell(j).ToString();
            }
            data.Rows.Add(dataRow);
          }
        }
      }
      catch (Exception)
      {
      }

      return data;

    }

    public FormMain()
    {
      // Double buffering and redraw on resize reduce flicker while the traces are repainted.
      this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
      InitializeComponent();
    }

    private void CalStartAndEndLength(SOR_STRUCT sorStruct)
    {
      double T1 = 2.0 * sorStruct.sor.FixedParams.iDataSpacing[0] / Math.Pow(10.0, 8.0);
      double nUint = 1 / T1;  //Gsample
      T1 *= Math.Pow(10.0, 4.0);
      const double c = 299.792458;
      double wavelength = sorStruct.sor.FixedParams.iGroupIndex / 100000.00;//典型群折射率为 1.465 
      //cal start distence
      int dataPoint = 0;
      // Index 0 counts as "no start marker", so injectFiberLength keeps the 0 set in
      // CalStartAndEndIndex.
      if (eventStartIndex != 0)
      {
        dataPoint = (int)Math.Round((sorStruct.sor.KeyEvents.pKeyEventInfo[eventStartIndex].iEventPropagationTime * 2) / T1);
        injectFiberLength = dataPoint * c / (2 * wavelength * nUint) / 1000.0;
      }
      //cal end distence
      if (eventEndIndex > 0)
      {
        dataPoint = (int)Math.Round((sorStruct.sor.KeyEvents.pKeyEventInfo[eventEndIndex].iEventPropagationTime * 2) / T1);
        receiveFiberLength = dataPoint * c / (2 * wavelength * nUint) / 1000.0;
      }
    }

    private void CalStartAndEndIndex(SOR_STRUCT sorStruct)
    {
      // search  the start index and end index
      eventStartIndex = 0;
      eventEndIndex = 0;
      injectFiberLength = 0;
      receiveFiberLength = 0;
      // The last event whose comment contains START or END wins. A null comment would throw here.
      for (int i = 0; i < sorStruct.sor.KeyEvents.sKeyEventTotalNum; i++)
      {
        if (sorStruct.sor.KeyEvents.pKeyEventInfo[i].strComment.IndexOf("START") > -1)
        {
          eventStartIndex = i;
        }
        if (sorStruct.sor.KeyEvents.pKeyEventInfo[i].strComment.IndexOf("END") > -1)
        {
          eventEndIndex = i;
        }
      }
      // If no END marker is found, the last event is used. With zero events this gives -1, and
      // CalStartAndEndLength then skips the end length because it checks for an index greater than
      // 0.
      if (eventEndIndex == 0)
      {
        //search the last automatic event,this the end
        eventEndIndex = sorStruct.sor.KeyEvents.sKeyEventTotalNum - 1;
      }
    }

    private void ReLoad(SOR_STRUCT sorStruct)
    {
      // The start and end indices must be set before the child windows are redrawn, because the
      // event list and the loss values depend on them.
      CalStartAndEndIndex(sorStruct);

      if (flag != 2)
      {
        frmWave.CreateGraph(sorStruct);
        frmFullWave.CreateGraph(sorStruct.ptList);
        frmEvents.LoadEventList(ref sorStruct);
        frmPropertie.ChainLoss = chainLoss = frmEvents.totalChainLoss;
        frmPropertie.SpalORL = spanOrl = CalORL(0, sorStruct);
        frmPropertie.LoadMetricalInfo(sorStruct.sor);
      }
      else
      {
        // In mode 2 the two-way trace is drawn with its second point list and no event or
        // properties refresh.
        if (frmWave.sorName != "TwoWay.sor")
        {
          frmWave.CreateGraph(sorStruct);
          frmFullWave.CreateGraph(sorStruct.ptList);
          frmEvents.LoadEventList(ref sorStruct);
          frmPropertie.ChainLoss = chainLoss = frmEvents.totalChainLoss;
          frmPropertie.SpalORL = spanOrl = CalORL(0, sorStruct);
          frmPropertie.LoadMetricalInfo(sorStruct.sor);
        }
        else
        {
          frmWave.CreateGraph1(sorStruct);
          frmFullWave.CreateGraph(sorStruct.ptlist2);
        }
      }
    }
  }//end formMain

}//end F210
