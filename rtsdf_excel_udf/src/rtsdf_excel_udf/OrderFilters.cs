using rtsdf_simplified_interface;

namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        /// <summary>
        /// Order filters of the *OrdersLog formulas. OrderStatus is written in full because UDF's
        /// OrderStatus() formula hides the enum inside UDF.
        /// </summary>
        public static class OrderFilters
        {
            /// <summary>
            /// The order lists that the order studies read from the native trade.
            /// </summary>
            public enum Type { All, Working }

            public static bool All (OrderT order) => true;
            public static bool Cancelled (OrderT order) => order.Status() == rtsdf_simplified_interface.OrderStatus.Canceled;
            public static bool Failed (OrderT order) => order.Status() == rtsdf_simplified_interface.OrderStatus.Failed;
            public static bool Filled (OrderT order) => order.Status() == rtsdf_simplified_interface.OrderStatus.Filled;
            public static bool Working (OrderT order) => !order.IsFinal();
        }
    }
}
