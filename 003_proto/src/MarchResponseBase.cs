/*
 * Converts either of two march reply messages into one shape, so callers can read castle id, march
 * id, remaining time, speeds, error code and color without checking the message type.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class MarchResponseBase
{
    /// <summary>
    /// With a private constructor, instances exist only through CopyFromProto.
    /// </summary>
    private MarchResponseBase()
    {

    }

    public int CastleId { get; set; }
    public int MarchId { get; set; }
    public int MarchLeftTime { get; set; }
    public List<MarchSpeedInfo> SpeedList { get; set; }
    public int ErrorCode { get; set; }
    public int MarchColor { get; set; }
    public string Reverse { get; set; }

    /// <summary>
    /// Returns null for any other message type, including null. Ids are narrowed to int. Only the
    /// map march reply carries reserve; the other type yields an empty Reverse. SpeedList refers to
    /// the message's own list rather than a copy.
    /// </summary>
    public static MarchResponseBase CopyFromProto(ProtoBuf.IExtensible resp)
    {
        MarchResponseBase result = null;
        if (resp is s2c_map_march_response)
        {
            var temp = (resp as s2c_map_march_response);
            result = new MarchResponseBase()
            {
                CastleId = (int)temp.castle_id,
                MarchId = (int)temp.marching_id,
                MarchLeftTime = temp.marching_left_time,
                SpeedList = temp.Speedlist,
                ErrorCode = temp.error_code,
                MarchColor = temp.marching_color,
                Reverse = temp.reserve,
            };
        }
        else if (resp is c2s_march_response)
        {
            var temp = (resp as c2s_march_response);
            result = new MarchResponseBase()
            {
                CastleId = (int)temp.castle_id,
                MarchId = (int)temp.marching_id,
                MarchLeftTime = temp.marching_left_time,
                SpeedList = temp.Speedlist,
                ErrorCode = temp.error_code,
                MarchColor = temp.marching_color,
                Reverse = string.Empty,
            };
        }
        return result;
    }
}
