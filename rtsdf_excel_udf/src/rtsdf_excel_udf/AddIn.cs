using ExcelDna.Integration;
using Excel = Microsoft.Office.Interop.Excel;

namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        /// <summary>
        /// The add-in's start class, which Excel-DNA runs when it loads and unloads the add-in. It
        /// hooks the workbook-open rebuild to Excel's events; the ribbon's OnDisconnection shuts
        /// the UDF side down when Excel unloads the add-in.
        /// </summary>
        public class AddIn : IExcelAddIn
        {
            // Kept so the event source stays alive as long as its handlers are hooked.
            Excel.Application Application;

            public void AutoOpen ()
            {
                Application = (Excel.Application)ExcelDnaUtil.Application;
                Application.WorkbookOpen += OnWorkbookOpen;
                Application.AfterCalculate += OnCalculate;
            }

            public void AutoClose ()
            {
                Application.WorkbookOpen -= OnWorkbookOpen;
                Application.AfterCalculate -= OnCalculate;
            }
        }
    }
}
