using System;
using System.Linq;
using ExcelDna.Integration;
using rtsdf_simplified_interface;

namespace rtsdf_excel_udf
{
    public static partial class UDF
    {
        /// <summary>
        /// The order of a Market(), Limit(), Stop() or StopLimit() cell; a rule trades it through
        /// its own OrderData, which also holds the rule's side and When signal.
        /// </summary>
        public class OrderData : BaseData
        {
            public OrderT RtsdfOrder {get; private set;}
            TradeSide Side;
            StudyT WhenStudy;

            public OrderData (OrderT order)
            {
                RtsdfOrder = order;
            }

            /// <summary>
            /// A rule's view of the order of an order cell: the same native order, on the rule's
            /// side; a side of Unknown (a system exit) keeps the side given in the order formula.
            /// </summary>
            public OrderData (OrderData order, TradeSide side) : this(order.RtsdfOrder)
            {
                Ref = order.Ref;
                Side = side;
            }

            TradeSide RuleSide => Side != TradeSide.Unknown ? Side : RtsdfOrder.Side();

            public override OrderData OrderUDF => this;

            /// <summary>
            /// While a running rule trades this order, the order stays and only its size and price
            /// studies take the new values, so the running order follows its cells; the cell goes
            /// on showing the live order. Otherwise the new order replaces it.
            /// </summary>
            public override BaseData RegisterOrderUDF (OrderData newOrder)
            {
                if (!Table.Values.Any(u => u is TradeData && ((TradeData)u).Order.RtsdfOrder == RtsdfOrder && u.IsRunning))
                    return newOrder;
                var o = newOrder.RtsdfOrder;
                if (o.Type() != RtsdfOrder.Type())
                    throw new ApplicationException("The order type of a running entry or exit cannot change. Please stop the trade system first.");
                if (o.Size() != RtsdfOrder.Size())
                    using (var s = RtsdfOrder.ActiveSize()) s.SValue = o.Size();
                if (!o.Limit().Equals(RtsdfOrder.Limit()))
                    using (var s = RtsdfOrder.ActiveLimit()) s.SValue = o.Limit();
                if (!o.Stop().Equals(RtsdfOrder.Stop()))
                    using (var s = RtsdfOrder.ActiveStop()) s.SValue = o.Stop();
                return this;
            }

            /// <summary>
            /// Re-points the running rule's When signal to the cell and its current value; a rule
            /// started without When has no signal to re-point.
            /// </summary>
            public void OnWhen (ExcelReference when)
            {
                if (WhenStudy != null)
                    SetExcelStudyName(WhenStudy, when).SValue = ConvertWhen(when, "When");
            }

            /// <summary>
            /// The entry trades this order on the rule's side when the When cell signals; without
            /// When the entry gets no signal.
            /// </summary>
            public void RegisterRtsdfEntry (TradeEntryT entry, ExcelReference when)
            {
                var rule = RuleSide == TradeSide.Short ? entry.Sell(RtsdfOrder) : entry.Buy(RtsdfOrder);
                WhenStudy = (when == null) ? null : ExcelStudy(when, ConvertWhen(when, "When"));
                if (WhenStudy != null)
                    rule.When(WhenStudy);
            }

            /// <summary>
            /// Like RegisterRtsdfEntry; an exit order with no side (a system exit whose order
            /// formula gives no BuyOrSell) is given as the exit's prototype order.
            /// </summary>
            public void RegisterRtsdfExit (TradeExitT exit, ExcelReference when)
            {
                var side = RuleSide;
                var rule = side == TradeSide.Long ? exit.Buy(RtsdfOrder) : side == TradeSide.Short ? exit.Sell(RtsdfOrder) : exit.PrototypeOrder(RtsdfOrder);
                WhenStudy = (when == null) ? null : ExcelStudy(when, ConvertWhen(when, "When"));
                if (WhenStudy != null)
                    rule.When(WhenStudy);
            }

            public override string ToString () => Describe(RtsdfOrder, RuleSide);

            /// <summary>
            /// The order's text, e.g. "Market 1 EP", "Buy Limit 2 EP @ 4500.25" or
            /// "StopLimit 1 @ 4490 / 4489" (stop / limit); the symbol shows when the formula gives
            /// one.
            /// </summary>
            public static string Describe (OrderT order, TradeSide side)
            {
                var type = order.Type();
                // Market is spelled out: OrderType.Default shares its value, and either name may
                // come out of ToString.
                var text = (side == TradeSide.Long ? "Buy " : side == TradeSide.Short ? "Sell " : "") + (type == OrderType.Market ? "Market" : type.ToString()) + " " + order.Size();
                var symbol = order.Instrument()?.Symbol;
                if (!String.IsNullOrEmpty(symbol))
                    text += " " + symbol;
                if (type == OrderType.Limit)
                    text += " @ " + order.Limit();
                else if (type == OrderType.Stop)
                    text += " @ " + order.Stop();
                else if (type == OrderType.StopLimit)
                    text += " @ " + order.Stop() + " / " + order.Limit();
                return text;
            }
        }
    }
}
