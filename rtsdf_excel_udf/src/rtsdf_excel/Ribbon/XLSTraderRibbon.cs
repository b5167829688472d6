/*
 * Adds an XLS Trader tab to the Excel ribbon with two buttons. Connectivity shows a message box
 * with the state of the market data and order routing connections. Feedback opens one non-modal
 * feedback dialog centred on Excel's active window. The onAction names in the ribbon XML bind to
 * the public handlers of the same names, and disconnecting the add-in calls UDF.Shutdown.
 */
using ExcelDna.Integration;
using ExcelDna.Integration.CustomUI;
using ExcelDna.Integration.Extensibility;
using rtsdf_excel_udf;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace rtsdf_excel.Ribbon
{
    [ComVisible(true)]
    public class XLSTraderRibbon : ExcelRibbon
    {
        const string CUSTOM_UI = @"
<customUI xmlns='http://schemas.microsoft.com/office/2009/07/customui'>
    <ribbon>
        <tabs>
            <tab id='XLSTraderTab' label='XLS Trader' insertAfterMso='TabDeveloper' visible='true'>
                <group id='XLSTraderMonitorsGroup' visible='true'>
                    <button id='XLSTraderButtonConMonitor' label='Connectivity' size='large' imageMso='ServerConnection' visible='true' 
                            onAction='OnConnectivityMonitorClicked'/>
                </group >
                <group id='XLSTraderFeedbackGroup' visible='true'>
                    <button id='XLSTraderButtonFeedback' label='Feedback' size='large' imageMso='FileSendMenu' visible='true' 
                            onAction='OnFeedbackClicked'/>
                </group >
            </tab>
        </tabs>
    </ribbon>
</customUI>";

        /// <summary>
        /// Holds the one open dialog; it is cleared on FormClosed so the next click creates a new
        /// one.
        /// </summary>
        FeedbackDlg _feedbackDlg;

        public override string GetCustomUI(string ribbonID)
        {
            return CUSTOM_UI;
        }

        public void OnFeedbackClicked(IRibbonControl control)
        {
            // A repeated click brings the existing dialog forward instead of opening a second one.
            if (_feedbackDlg != null)
            {
                _feedbackDlg.Focus();
                return;
            }

            _feedbackDlg = new FeedbackDlg();

            var excelApp = (Microsoft.Office.Interop.Excel.Application)(ExcelDnaUtil.Application);
            var window = excelApp.ActiveWindow;
            // If there is no active window or GetWindowRect fails, the dialog keeps its default
            // start position.
            if ((window != null) && (GetWindowRect((IntPtr)window.Hwnd, out RECT rect)))
            {
                // Centre of the window in screen pixels: a rect from (100,50) to (1100,850) gives
                // (600,450), so a 400x300 dialog goes at (400,300).
                var p = new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2);
                _feedbackDlg.StartPosition = FormStartPosition.Manual;
                _feedbackDlg.Location = new Point(p.X - _feedbackDlg.Width / 2, p.Y - _feedbackDlg.Height / 2);
            }

            _feedbackDlg.FormClosed += (sender, e) => _feedbackDlg = null;

            // Show is non-modal, so Excel stays usable while the dialog is open.
            _feedbackDlg.Show();
        }

        public void OnConnectivityMonitorClicked(IRibbonControl control)
        {
            MessageBox.Show(ConnectivityText(), "Connectivity", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The state of the market data and order routing connections, from their IsConnected
        /// studies, or the reason they can't be read.
        /// </summary>
        internal static string ConnectivityText()
        {
            // Any failure, whether reading the context or a study, becomes returned text, so the
            // button always shows a message.
            try
            {
                var cxt = UDF.TSysCxt;
                return "Market data: " + ConnectionState(cxt.MarketDataSource.IsConnected()) + Environment.NewLine +
                       "Order routing: " + ConnectionState(cxt.OrderRouter.IsConnected());
            }
            catch (Exception ex)
            {
                return "The connection state cannot be read. " + ex.Message;
            }
        }

        static string ConnectionState(rtsdf_simplified_interface.StudyT isConnected)
        {
            // The study is disposed once its value has been read.
            using (isConnected)
            {
                double value = isConnected.Value();
                // NaN and 0 both mean not connected; any other value, such as 1, means connected.
                return !double.IsNaN(value) && value != 0 ? "connected" : "not connected";
            }
        }

        /// <summary>
        /// Field order must match the Win32 RECT that GetWindowRect fills: the left, top, right and
        /// bottom edges in screen coordinates.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        static extern bool GetWindowRect(IntPtr hwnd, out RECT rect);


        /// <summary>
        /// Runs when the add-in is disconnected from Excel.
        /// </summary>
        public override void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
            UDF.Shutdown();
        }
    }
}
