/// <summary>
/// Packs a text as the payload of a message, prints the wire bytes, then unpacks them.
/// Usage: dotnet run --project example -- PlayerMoving hello
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        var pack = new TCMessagePack();
        pack.MsgType = System.Enum.Parse<MessageType>(args[0]);
        pack.Data = System.Text.Encoding.UTF8.GetBytes(args[1]);
        pack.DataSize = pack.Data.Length;

        var serData = TCMessagePack.Serialize(pack);
        System.Console.WriteLine(System.BitConverter.ToString(serData));

        var received = TCMessagePack.Deserialize(serData);
        System.Console.WriteLine(received.MsgType);
        System.Console.WriteLine(received.DataSize);
        System.Console.WriteLine(System.Text.Encoding.UTF8.GetString(received.Data));
    }
}
