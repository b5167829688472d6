using System;
using ExcelDna.Integration;
using rtsdf_simplified_interface;

namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        /// <summary>
        /// The common part of a Buy(), Sell() or Exit() rule: side, order, When signal, name, and
        /// the native id once the system has started it.
        /// </summary>
        public abstract class TradeData : BaseData
        {
            public string Name {get; private set;}
            public TradeSide Side {get; private set;}
            public OrderData Order {get; private set;}
            public ExcelReference When {get; protected set;}

            /// <summary>
            /// The native trade's TypeId; 0 until the system has started the rule.
            /// </summary>
            public long Id {get; protected set;}

            public abstract TradeT RtsdfTrade {get;}

            /// <summary>
            /// The rule gets its own view of the order, so one order cell can serve several rules:
            /// they share the native order, and each trades it on its own side with its own When
            /// signal.
            /// </summary>
            protected TradeData (TradeSide side, OrderData order, ExcelReference when, string name, string kind)
            {
                Side = side;
                Order = new OrderData(order, side);
                When = when;
                Name = name;
            }
        }
    }
}
