// Stand-in for the synchronous Thrift C# library that LocationDict and LocationManager are written
// against; no served version has it. It holds only the types and members those two files call,
// and each hands the work on to ApacheThrift 0.25.0, waiting for the asynchronous call to finish.
extern alias ApacheThrift;

using System.IO;
using System.Threading;
using Real = ApacheThrift::Thrift;

namespace Thrift.Transport
{
  public class TStreamTransport
  {
    internal readonly Real.Transport.Client.TStreamTransport Inner;

    public TStreamTransport(Stream inputStream, Stream outputStream)
    {
      Inner = new Real.Transport.Client.TStreamTransport(inputStream, outputStream, new Real.TConfiguration());
    }
  }
}

namespace Thrift.Protocol
{
  using Thrift.Transport;
  using Entities = ApacheThrift::Thrift.Protocol.Entities;

  /// <summary>
  /// Wire type codes, with the values of ApacheThrift's TType.
  /// </summary>
  public enum TType : byte
  {
    /// <summary>
    /// Only four codes are named here, where the library's TType also names Void, Bool, Byte,
    /// Double, I16, I64, Struct, Set and List; codes read from the wire still cast into this enum
    /// as unnamed values.
    /// </summary>
    Stop = 0,
    I32 = 8,
    String = 11,
    Map = 13
  }

  public struct TField
  {
    public string Name { get; set; }
    public TType Type { get; set; }
    public short ID { get; set; }
  }

  /// <summary>
  /// Exposes only a read-only Count and keeps the key and value types internal, where the library's
  /// TMap has public settable KeyType, ValueType and Count properties.
  /// </summary>
  public struct TMap
  {
    internal readonly TType keyType;
    internal readonly TType valueType;

    public TMap(TType keyType, TType valueType, int count)
    {
      this.keyType = keyType;
      this.valueType = valueType;
      Count = count;
    }

    public int Count { get; }
  }

  public struct TStruct
  {
    internal readonly string name;

    public TStruct(string name)
    {
      this.name = name;
    }
  }

  public interface TBase
  {
    void Read(TProtocol iprot);
    void Write(TProtocol oprot);
  }

  public abstract class TProtocol
  {
    internal readonly Real.Protocol.TProtocol Inner;

    protected TProtocol(Real.Protocol.TProtocol inner)
    {
      Inner = inner;
    }

    public void ReadStructBegin()
    {
      Inner.ReadStructBeginAsync().GetAwaiter().GetResult();
    }

    public void ReadStructEnd()
    {
      Inner.ReadStructEndAsync().GetAwaiter().GetResult();
    }

    public TField ReadFieldBegin()
    {
      Entities.TField field = Inner.ReadFieldBeginAsync().GetAwaiter().GetResult();
      return new TField { Name = field.Name, Type = (TType) field.Type, ID = field.ID };
    }

    public void ReadFieldEnd()
    {
      Inner.ReadFieldEndAsync().GetAwaiter().GetResult();
    }

    public TMap ReadMapBegin()
    {
      Entities.TMap map = Inner.ReadMapBeginAsync().GetAwaiter().GetResult();
      return new TMap((TType) map.KeyType, (TType) map.ValueType, map.Count);
    }

    public void ReadMapEnd()
    {
      Inner.ReadMapEndAsync().GetAwaiter().GetResult();
    }

    public int ReadI32()
    {
      return Inner.ReadI32Async().GetAwaiter().GetResult();
    }

    public string ReadString()
    {
      return Inner.ReadStringAsync().GetAwaiter().GetResult();
    }

    public void WriteStructBegin(TStruct struc)
    {
      Inner.WriteStructBeginAsync(new Entities.TStruct(struc.name)).GetAwaiter().GetResult();
    }

    public void WriteStructEnd()
    {
      Inner.WriteStructEndAsync().GetAwaiter().GetResult();
    }

    public void WriteFieldBegin(TField field)
    {
      Inner.WriteFieldBeginAsync(new Entities.TField(field.Name, (Entities.TType) field.Type, field.ID))
        .GetAwaiter().GetResult();
    }

    public void WriteFieldEnd()
    {
      Inner.WriteFieldEndAsync().GetAwaiter().GetResult();
    }

    public void WriteFieldStop()
    {
      Inner.WriteFieldStopAsync().GetAwaiter().GetResult();
    }

    public void WriteMapBegin(TMap map)
    {
      Inner.WriteMapBeginAsync(new Entities.TMap((Entities.TType) map.keyType, (Entities.TType) map.valueType,
        map.Count)).GetAwaiter().GetResult();
    }

    public void WriteMapEnd()
    {
      Inner.WriteMapEndAsync().GetAwaiter().GetResult();
    }

    public void WriteI32(int i32)
    {
      Inner.WriteI32Async(i32).GetAwaiter().GetResult();
    }

    public void WriteString(string s)
    {
      Inner.WriteStringAsync(s).GetAwaiter().GetResult();
    }
  }

  public class TBinaryProtocol : TProtocol
  {
    public TBinaryProtocol(TStreamTransport trans) : base(new Real.Protocol.TBinaryProtocol(trans.Inner))
    {
    }
  }

  public static class TProtocolUtil
  {
    public static void Skip(TProtocol prot, TType type)
    {
      Real.Protocol.Utilities.TProtocolUtil.SkipAsync(prot.Inner, (Entities.TType) type, CancellationToken.None)
        .GetAwaiter().GetResult();
    }
  }
}
