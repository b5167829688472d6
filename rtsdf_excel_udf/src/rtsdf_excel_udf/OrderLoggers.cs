using System;
using System.Linq;
using rtsdf_simplified_interface;

namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        /// <summary>
        /// Log rows of the *OrdersLog formulas.
        /// </summary>
        public static class OrderLoggers
        {
            /// <summary>
            /// One row for the order's state, e.g. "10:15:02 Long1: Filled Buy Market 1 EP", then
            /// one indented row per line of the order's own log.
            /// </summary>
            public static string[] All (string Trade, OrderT Order)
            {
                var status = Order.Status();
                var state = String.Format("{0:HH:mm:ss} {1}: {2} {3}", DateTime.FromOADate(rtsdf_simplified_interface_charp_proxy.Rtsdf2OleTime(Order.LastChangeTime())), Trade, status, OrderData.Describe(Order, Order.Side()));
                if (status == rtsdf_simplified_interface.OrderStatus.Failed)
                    state += ": " + Order.Failure();
                var log = (Order.Log() ?? "").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                return new[] { state }.Concat(log.Select(x => "    " + x)).ToArray();
            }
        }
    }
}
