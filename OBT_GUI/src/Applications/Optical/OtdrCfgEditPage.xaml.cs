using System.Windows.Controls;
using Translator;

namespace OBT_GUI.Applications.Optical
{
    /// <summary>
    /// Interaction logic for OtdrCfgEditPage.xaml
    /// </summary>
    public partial class OtdrCfgEditPage : Page
    {
        public OtdrCfgEditPage(object editor)
        {
            // InitializeComponent must run first, because the named elements assigned in
            // updateLanguageStrings are null until the XAML has been loaded.
            InitializeComponent();
            // The editor object passed in becomes the binding source for everything declared in
            // the XAML. The page asks it only whether it is MT9083 mode's (SeekOTDR), the one
            // with a result file name (FileNameSOR); elsewhere that row is hidden.
            DataContext = editor;
            if (!(editor is SeekOTDR)) fileNameRow.Visibility = System.Windows.Visibility.Collapsed;

            // Subscribing means every later language change rewrites all labels on this page. The
            // handler runs on whatever thread ResourceMngr raises the event from, and it touches
            // WPF elements.
            ResourceMngr.NotifyObservers += updateLanguageStrings;
            // The event fires only on a change, so one explicit call fills the labels for the
            // language already active when the page is built.
            updateLanguageStrings();
        }

        /// <summary>
        /// Every label here is set in code rather than in the XAML, so a TextBlock or header added
        /// to the XAML stays empty until a matching line is added here. Each call replaces the text
        /// outright, so running it any number of times gives the same result.
        /// </summary>
        private void updateLanguageStrings() {
            
            // Heading above the first TabControl, which holds the measurement settings.
            settingsSection.Text = ResourceMngr.GetString("TestCriteriaStr");

            tabItemMeasurement.Header = ResourceMngr.GetString("MeasurementStr");
            textBlockOutputPort.Text = ResourceMngr.GetString("OutputPortStr");
            textBlockOutputPortSm.Text = ResourceMngr.GetString("SMStr");
            textBlockOutputPortMm.Text = ResourceMngr.GetString("MMStr");
            textBlockWavelength.Text = ResourceMngr.GetString("WavelengthStr");
            textBlockWavelengthUnit.Text = ResourceMngr.GetString("nmUnitStr");
            textBlockMeasurementMode.Text = ResourceMngr.GetString("TestModeStr");
            textBlockMeasurementModeAuto.Text = ResourceMngr.GetString("AutoStr");
            textBlockMeasurementModeManual.Text = ResourceMngr.GetString("ManualStr");
            textBlockRange.Text = ResourceMngr.GetString("DistanceRangeStr");
            textBlockResolution.Text = ResourceMngr.GetString("ResolutionStr");
            textBlockPulseWidth.Text = ResourceMngr.GetString("PulseWidthStr");
            textBlockAverageTime.Text = ResourceMngr.GetString("AverageTimeStr");
            textBlockDeadZone.Text = ResourceMngr.GetString("DeadZoneStr");
            textBlockFileName.Text = ResourceMngr.GetString("ResultFileNameStr");

            tabItemIorBsc.Header = ResourceMngr.GetString("IorBscStr");
            textBlockIOR.Text = ResourceMngr.GetString("IORStr");
            textBlockBSC.Text = ResourceMngr.GetString("BSCStr");
            textBlockFiberType.Text = ResourceMngr.GetString("FiberTypeStr");

            tabItemHeader.Header = ResourceMngr.GetString("HeaderStr");
            textBlockCableId.Text = ResourceMngr.GetString("CableIdStr");
            textBlockFiberId.Text = ResourceMngr.GetString("FiberIdStr");
            textBlockDataFlag.Text = ResourceMngr.GetString("DataFlagStr");
            textBlockCableCode.Text = ResourceMngr.GetString("CableCodeStr");
            textBlockLocationA.Text = ResourceMngr.GetString("LocationAStr");
            textBlockLocationB.Text = ResourceMngr.GetString("LocationBStr");
            textBlockDirection.Text = ResourceMngr.GetString("DirectionStr");
            textBlockAtoB.Text = ResourceMngr.GetString("AtoBStr");
            textBlockBtoA.Text = ResourceMngr.GetString("BtoAStr");
            textBlockOperator.Text = ResourceMngr.GetString("OperatorStr");
            textBlockSequenceNum.Text = ResourceMngr.GetString("SequenceNumStr");
            textBlockComment.Text = ResourceMngr.GetString("CommentStr");
                
            tabItemPreferences.Header = ResourceMngr.GetString("PreferencesStr");
            textBlockAutoTestMode.Text = ResourceMngr.GetString("AutoTestModeStr");
            textBlockOrlCalc.Text = ResourceMngr.GetString("OrlCalcStr");
            textBlockReflectanceCalc.Text = ResourceMngr.GetString("ReflectanceCalcStr");
            textBlockSpanCalc.Text = ResourceMngr.GetString("SpanCalcStr");
            textBlockEndOrlCalc.Text = ResourceMngr.GetString("EndOrlCalcStr");


            // Heading above the second TabControl, which holds the analysis and judgement
            // thresholds.
            judgeSection.Text = ResourceMngr.GetString("AnalysisCriteriaStr");

            tabItemAutoDetect.Header = ResourceMngr.GetString("AutoDetectStr");
            textBlockEventLoss.Text = ResourceMngr.GetString("EventLossStr");
            textBlockEventLossUnit.Text = ResourceMngr.GetString("dBStr");
            // This uses the same key as the reflectance row on the pass/fail tab, so both labels
            // always read alike.
            textBlockReflectance.Text = ResourceMngr.GetString("ReflectanceEventStr");
            textBlockReflectanceUnit.Text = ResourceMngr.GetString("dBStr");
            textBlockFiberEnd.Text = ResourceMngr.GetString("FiberEndStr");
            textBlockFiberEndUnit.Text = ResourceMngr.GetString("dBStr");
            textBlockMacroBend.Text = ResourceMngr.GetString("MacroBendStr");
            textBlockMacroBendUnit.Text = ResourceMngr.GetString("dBStr");
            // Only the word is translated. The ratio suffix is a fixed literal shared by every
            // language, so "1x2" reads the same everywhere.
            textBlockSplitter1x2.Text = ResourceMngr.GetString("SplitterStr") + " 1x2";
            textBlockSplitter1x2Unit.Text = ResourceMngr.GetString("dBStr");
            textBlockSplitter1x4.Text = ResourceMngr.GetString("SplitterStr") + " 1x4";
            textBlockSplitter1x4Unit.Text = ResourceMngr.GetString("dBStr");
            textBlockSplitter1x8.Text = ResourceMngr.GetString("SplitterStr") + " 1x8";
            textBlockSplitter1x8Unit.Text = ResourceMngr.GetString("dBStr");
            textBlockSplitter1x16.Text = ResourceMngr.GetString("SplitterStr") + " 1x16";
            textBlockSplitter1x16Unit.Text = ResourceMngr.GetString("dBStr");
            textBlockSplitter1x32.Text = ResourceMngr.GetString("SplitterStr") + " 1x32";
            textBlockSplitter1x32Unit.Text = ResourceMngr.GetString("dBStr");
            textBlockSplitter1x64.Text = ResourceMngr.GetString("SplitterStr") + " 1x64";
            textBlockSplitter1x64Unit.Text = ResourceMngr.GetString("dBStr");
            textBlockSplitter1x128.Text = ResourceMngr.GetString("SplitterStr") + " 1x128";
            textBlockSplitter1x128Unit.Text = ResourceMngr.GetString("dBStr");

            // The rows below belong to the nested manual pass/fail tab, not directly to this tab.
            tabItemPassFail.Header = ResourceMngr.GetString("PassFailStr");

            textBlockNoneReflectiveEvent.Text = ResourceMngr.GetString("NoneReflectiveEventStr");
            textBlockNoneReflectiveEventUnit.Text = ResourceMngr.GetString("dBStr");
            textBlockReflectiveEvent.Text = ResourceMngr.GetString("ReflectiveEventStr");
            textBlockReflectiveEventUnit.Text = ResourceMngr.GetString("dBStr");
            textBlockReflectanceEvent.Text = ResourceMngr.GetString("ReflectanceEventStr");
            textBlockReflectanceEventUnit.Text = ResourceMngr.GetString("dBStr");
            textBlockFiberEventLoss.Text = ResourceMngr.GetString("FiberEventLossStr");
            // This unit is per kilometre, unlike the plain dB units on the other pass/fail rows.
            textBlockFiberEventLossUnit.Text = ResourceMngr.GetString("dB_kmStr");
            textBlockTotalLoss.Text = ResourceMngr.GetString("TotalLossStr");
            textBlockTotalLosssUnit.Text = ResourceMngr.GetString("dBStr");
            textBlockOpticalReturnLoss.Text = ResourceMngr.GetString("OpticalReturnLossStr");
            textBlockOpticalReturnLossUnit.Text = ResourceMngr.GetString("dBStr");
            textBlockSplitterLoss.Text = ResourceMngr.GetString("SplitterLossStr");
            textBlockSplitterLossUnit.Text = ResourceMngr.GetString("dBStr");
            // This row has a checkbox only and no value box, so no unit label is set for it.
            textBlockQuestionableSplitter.Text = ResourceMngr.GetString("QuestionableSplitterStr");

            tabItemFiber.Header = ResourceMngr.GetString("FiberStr");
            textBlockLaunchFiber.Text = ResourceMngr.GetString("LaunchFiberStr");
            textBlockRecieveFiber.Text = ResourceMngr.GetString("RecieveFiberStr");

            textBlockLaunchLength.Text = ResourceMngr.GetString("LaunchLengthStr");
            textBlockLaunchLengthUnit.Text = ResourceMngr.GetString("kmStr");
            textBlockRecieveLength.Text = ResourceMngr.GetString("RecieveLengthStr");
            textBlockRecieveLengthUnit.Text = ResourceMngr.GetString("kmStr");

            textBlockSplitters.Text = ResourceMngr.GetString("NumberofSplittersStr");
            textBlockLaunchLengthCorrelation.Text = ResourceMngr.GetString("LaunchFiberLengthCorrelationStr");
            textBlockRecieveLengthCorrelation.Text = ResourceMngr.GetString("RecieveFiberLengthCorrelationStr");

            // Selector that sits above the nested manual and standards tabs on the pass/fail tab.
            textBlockPassFailJudgeCriteria.Text = ResourceMngr.GetString("PassFailJudgementCriteriaStr");

            // The rows from here on belong to the nested standards tab under pass/fail.
            textBlockApplicableStandards.Text = ResourceMngr.GetString("ApplicableStandardsStr");
            textBlockFiberCategory.Text = ResourceMngr.GetString("FiberCategoryStr");
            // The element name keeps its own spelling and must match the x:Name in the XAML
            // exactly.
            textBlockNumberOfConnecots.Text = ResourceMngr.GetString("NumberOfConnectorsStr");
            textBlockNumberOfSplices.Text = ResourceMngr.GetString("NumberOfSplicesStr");
            textBlockIECFiberLength.Text = ResourceMngr.GetString("FiberLengthStr");
        }
    }
}
