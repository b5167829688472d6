// Stands in for Excel-DNA's ribbon support: ExcelDna.Integration.CustomUI (ExcelRibbon,
// IRibbonControl, the ExcelComAddIn base) and ExcelDna.Integration.Extensibility
// (ext_DisconnectMode), as XLSTraderRibbon uses them. The host program reads the custom UI and
// calls the onAction methods and OnDisconnection.
using System;

namespace ExcelDna.Integration.Extensibility
{
    public enum ext_DisconnectMode
    {
        ext_dm_HostShutdown = 0,
        ext_dm_UserClosed = 1,
    }
}

namespace ExcelDna.Integration.CustomUI
{
    using ExcelDna.Integration.Extensibility;

    /// <summary>The ribbon control whose callback runs.</summary>
    public interface IRibbonControl
    {
        string Id { get; }
    }

    /// <summary>A COM add-in that Excel connects at start and disconnects at its end.</summary>
    public class ExcelComAddIn
    {
        public virtual void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
        }
    }

    public class ExcelRibbon : ExcelComAddIn
    {
        /// <summary>The customUI XML for the given ribbon id.</summary>
        public virtual string GetCustomUI(string RibbonID)
        {
            return null;
        }
    }
}
