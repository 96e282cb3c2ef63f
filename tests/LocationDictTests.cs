/*
 * Checks LocationDict against the Thrift binary format. Each table is written into a MemoryStream
 * and read back through LocationManager.loadThrift from a byte array. The tests cover four cases:
 * a round trip, a table with no entries, skipping fields that are unknown or of the wrong type,
 * and input that is cut short.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.think.location;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

public class LocationDictTests
{
  private static byte[] Write(LocationDict dict)
  {
    using (MemoryStream ms = new MemoryStream())
    {
      dict.Write(new TBinaryProtocol(new TStreamTransport(ms, ms)));
      return ms.ToArray();
    }
  }

  [Fact]
  public void WrittenTableLoadsBackWithTheSameEntries()
  {
    var texts = new Dictionary<int, string> { { 1, "one" }, { -7, "" }, { 42, "四十二" } };
    byte[] data = Write(new LocationDict { Dict = texts });

    Assert.Equal(texts, LocationManager.loadThrift<LocationDict>(data).Dict);
  }

  [Fact]
  public void TableWhoseDictWasNeverSetWritesOnlyTheStopByte()
  {
    Assert.Equal(new byte[] { 0 }, Write(new LocationDict()));
  }

  [Fact]
  public void ReadSkipsUnknownFieldsAndFieldOneOfAnotherType()
  {
    // Each field is a type byte, then a two-byte big-endian ID, then its value. The map header
    // gives the key type 8, the value type 11 and a count of 1. The key bytes 0,0,3,233 make
    // 3×256+233 = 1001.
    byte[] data =
    {
      8, 0, 2, 0, 0, 0, 7, // field 2, an i32
      11, 0, 1, 0, 0, 0, 1, (byte) 'x', // field 1 as a string
      13, 0, 1, 8, 11, 0, 0, 0, 1, 0, 0, 3, 233, 0, 0, 0, 1, (byte) 'a', // field 1, map {1001: "a"}
      0
    };

    var dict = LocationManager.loadThrift<LocationDict>(data).Dict;

    Assert.Equal(new Dictionary<int, string> { { 1001, "a" } }, dict);
  }

  [Fact]
  public void TruncatedBytesThrow()
  {
    byte[] data = Write(new LocationDict { Dict = new Dictionary<int, string> { { 1, "one" } } });

    // Dropping the final three bytes makes the read run out partway through the entry.
    Assert.ThrowsAny<Exception>(() => LocationManager.loadThrift<LocationDict>(data[..^3]));
  }
}
