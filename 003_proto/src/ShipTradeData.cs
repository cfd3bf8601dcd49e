/*
 * Holds one city's ship trade state, made either from a city id with a one-based type number or
 * from a fleet trade info response that also supplies the left and right trade item ids.
 */
using proto.new_message;

// 记录某个城市当前的交易状态
public class ShipTradeData
{
    public ShipTradeData(int cityid, int type)
    {
        CityId = cityid;
        // The number is shifted down by one before the cast, so type 1 gives enum value 0.
        TradeType = (ShipTradeType)(type - 1);
    }

    public ShipTradeData(s2c_fleet_trade_info_response resp)
    {
        CityId = (int)resp.city_id;
        LeftTradeItem = (int)resp.left_trade_id;
        RightTradeItem = (int)resp.right_trade_id;

        switch (resp.trade_type)
        {
            case 1:
                TradeType = ShipTradeType.ProductProcess;
                break;
            case 2:
                TradeType = ShipTradeType.ResTax;
                break;
            case 3:
                TradeType = ShipTradeType.ItemTax;
                break;
            // An unknown type is reported and TradeType keeps the enum default.
            default:
                GalveniaSDK.ReportException("ship", "unknown trade type " + resp.trade_type, "ShipTradeData.ShipTradeData(s2c_fleet_trade_info_response resp)");
                break;
        }
    }

    public int CityId { get; private set; }
    public ShipTradeType TradeType { get; private set; }
    public int LeftTradeItem { get; private set; }
    public int RightTradeItem { get; private set; }
}
