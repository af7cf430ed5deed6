/// <summary>
/// Converts a message to and from a flat byte array laid out as a 4-byte int type code, a 4-byte
/// int payload length, then the payload bytes. Serialize and Deserialize mirror each other, and
/// both use BitConverter's machine byte order, so both ends must share the same endianness.
/// </summary>
public class TCMessagePack
{
    public MessageType MsgType { get; set; }
    /// <summary>
    /// Serialize writes this value as stored and does not compare it with Data.Length, so the
    /// caller must keep the two equal.
    /// </summary>
    public int DataSize;
    public byte[] Data;

    // 将消息类打包为字节数组
    public static byte[] Serialize(TCMessagePack pack)
    {
        if (pack == null)
        {
            return null;
        }
        // The enum is cast to int so it takes exactly 4 bytes, e.g. PlayerMoving is written as 3.
        var bytesOfType = System.BitConverter.GetBytes((int)pack.MsgType);
        var bytesOfDataSize = System.BitConverter.GetBytes(pack.DataSize);
        System.Collections.Generic.List<byte> list = new System.Collections.Generic.List<byte>();
        list.AddRange(bytesOfType);
        list.AddRange(bytesOfDataSize);
        // The payload follows the 8-byte header, and a null Data makes AddRange throw.
        list.AddRange(pack.Data);
        return list.ToArray();
    }
    // 将收到的消息反序列化为消息类
    public static TCMessagePack Deserialize(byte[] serData)
    {
        if (serData == null)
        {
            return null;
        }
        var typeLength = sizeof(System.Int32);
        var offset = 0;
        // ToInt32 throws when fewer than 4 bytes remain, so input shorter than 8 bytes fails here
        // or on the length read.
        var typeData = System.BitConverter.ToInt32(serData, offset);
        offset += typeLength;
        var dataLength = System.BitConverter.ToInt32(serData, offset);
        offset += typeLength;
        // For example, a 12-byte input declaring length 4 passes (4 <= 12 - 8), but length 5 is
        // rejected, and any bytes beyond the declared length are ignored.
        if (dataLength < 0 || dataLength > serData.Length - offset)
        {
            throw new System.ArgumentException("Declared data size does not match the received data.", "serData");
        }
        var data = new byte[dataLength];
        System.Array.Copy(serData, offset, data, 0, dataLength);

        TCMessagePack pack = new TCMessagePack();
        // The cast does not check that the value is a defined member, so an unknown code is kept
        // as its raw number.
        pack.MsgType = (MessageType)typeData;
        pack.DataSize = dataLength;
        pack.Data = data;
        return pack;
    }
}

// 消息数据类别
public enum MessageType
{
    Unknow = -1,  // 未知数据

    UserLogin = 0,
    UserLoginResponse = 1,
    SelfLoginResponse = 2,

    PlayerMoving = 3,
    PlayerMovingResponse = 4,

    ClientReportPosition = 5,
    ClientReportPositionResponse = 6,

    ClientOfflineNotice = 7,

    AddFollowerRequest = 8,
    AddFollowerResponse = 9,

    DecFollowerRequest = 10,
    DecFollowerResponse = 11,

    CreatedFoodMeatRequest = 12,
    CreatedFoodMeatResponse = 13,

    PickUpFoodMeatRequest = 14,
    PickUpFoodMeatResponse = 15,

    DropItemRequest = 16,
    DropItemResponse = 17,

    PlayerRestartRequest = 18,
    PlayerRestartResponse = 19,

    CreateBombRequest = 20,
    CreateBombResponse = 21,

    BombBoomRequest = 22,
    BombBoomResponse = 23,

    PlayerGotDamageRequest = 24,
    PlayerGotDamageResponse = 25,

    AfterPlayerRestartRequest = 26,
    AfterPlayerRestartResponse = 27,

    CreateWoodPikeRequest = 28,
    CreateWoodPikeResponse = 29,

    WoodPikeHitRequest = 30,
    WoodPikeHitResponse = 31,

    /// <summary>
    /// The codes jump from 31 to 555, which is harmless because each value is written as a plain
    /// int.
    /// </summary>
    CheckCollisionRequest = 555,
    CheckCollisionResponse = 556,
    CheckCollisionSetBack = 557,

    AILoginRequest = 558,
    AILoginResponse = 559,
    AIMovingRequest = 560,
    AIMovingResponse = 561,
    AIReplenishRequest = 563,
    AIReplenishResponse = 564,
    PlayerAllDeathRequest = 565,
    PlayerAllDeathResponse = 566,

    SkillRequest = 567,
    SkillResponse = 568,

    PlayerDropItemRequest = 569,
    PlayerDropItemResponse = 570,

    ServerSyncGameTime = 571,

    CheckOvercrowdingRequest = 572,
    CheckOvercrowdingResponse = 573,

    SplitAIRequest = 574,
    SplitAIResponse = 575,

    SceneObjectDataRequest = 600,
    SceneObjectDataResponse = 601,

    SendAIOffline = 610,
    SendAIOfflineResponse = 611,

    StepOwner = 998,

    CheckOnline = 999,
    CheckOnlineResponse = 1000,

    NetworkNotMatch = 1010,

    GameServerConnected = 4000,
    GameServerConnectedResponse = 4001,
}
