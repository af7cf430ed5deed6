/// <summary>
/// Tests pin down the wire format of TCMessagePack: a 4-byte type, a 4-byte size, then the payload.
/// Deserialize must read exactly one message, reject sizes the bytes cannot hold, and map null to
/// null.
/// </summary>
public class TCMessagePackTests
{
    /// <summary>
    /// Sets DataSize separately from Data so tests can declare a size that differs from the payload
    /// length.
    /// </summary>
    private static TCMessagePack Message(MessageType msgType, int dataSize, byte[] data)
    {
        var pack = new TCMessagePack();
        pack.MsgType = msgType;
        pack.DataSize = dataSize;
        pack.Data = data;
        return pack;
    }

    [Xunit.Fact]
    public void Serialize_WritesTypeThenSizeThenPayload()
    {
        var serData = TCMessagePack.Serialize(Message(MessageType.PlayerMoving, 5, new byte[] { 1, 2, 3, 4, 5 }));

        // PlayerMoving encodes as 3 and size 5 as 5,0,0,0, low byte first.
        Xunit.Assert.Equal(new byte[] { 3, 0, 0, 0, 5, 0, 0, 0, 1, 2, 3, 4, 5 }, serData);
    }

    [Xunit.Fact]
    public void Deserialize_ReadsThePackedMessageAndIgnoresTrailingBytes()
    {
        var first = TCMessagePack.Serialize(Message(MessageType.SkillRequest, 3, new byte[] { 7, 8, 9 }));
        var second = TCMessagePack.Serialize(Message(MessageType.CheckOnline, 1, new byte[] { 42 }));
        var twoMessages = new byte[first.Length + second.Length];
        first.CopyTo(twoMessages, 0);
        second.CopyTo(twoMessages, first.Length);

        // The same checks run on one message and on one followed by another, so Deserialize must
        // stop after DataSize payload bytes.
        foreach (var serData in new[] { first, twoMessages })
        {
            var pack = TCMessagePack.Deserialize(serData);
            Xunit.Assert.Equal(MessageType.SkillRequest, pack.MsgType);
            Xunit.Assert.Equal(3, pack.DataSize);
            Xunit.Assert.Equal(new byte[] { 7, 8, 9 }, pack.Data);
        }
    }

    [Xunit.Theory]
    [Xunit.InlineData(6)]
    [Xunit.InlineData(-1)]
    public void Deserialize_RejectsADeclaredSizeTheBytesDoNotHold(int declaredSize)
    {
        // Serialize accepts the mismatched size here; 6 exceeds the five payload bytes and -1 is
        // negative.
        var serData = TCMessagePack.Serialize(Message(MessageType.PlayerMoving, declaredSize, new byte[5]));

        Xunit.Assert.Throws<System.ArgumentException>(() => TCMessagePack.Deserialize(serData));
    }

    [Xunit.Fact]
    public void NullIn_GivesNullOut()
    {
        Xunit.Assert.Null(TCMessagePack.Serialize(null));
        Xunit.Assert.Null(TCMessagePack.Deserialize(null));
    }
}
