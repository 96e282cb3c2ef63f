/*
 * Holds a table from integer ids to strings and reads and writes it as a Thrift struct whose one
 * field, id 1, is an i32-to-string map. Read loops over fields until the Stop marker, filling the
 * map for field 1 and skipping any other field or a field 1 of the wrong type. The Dict setter
 * marks the field as set. Write emits the map only when it is non-null and marked, so a table
 * filled by Read round-trips, while one whose Dict was never assigned writes an empty struct.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.think.location
{
  
  [Serializable]
  public class LocationDict : TBase
  {
    private Dictionary<int, string> _dict;

    public Dictionary<int, string> Dict
    {
      get
      {
        return _dict;
      }
      set
      {
        // Write checks this flag, so the map is serialized only when it is assigned through the
        // property rather than the backing field.
        __isset.dict = true;
        this._dict = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool dict;
    }

    public LocationDict() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Map) {
              {
                // Each field 1 read starts a fresh map; a repeated key inside it keeps the last
                // value read.
                Dict = new Dictionary<int, string>();
                TMap _map0 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                {
                  int _key2;
                  string _val3;
                  _key2 = iprot.ReadI32();
                  _val3 = iprot.ReadString();
                  Dict[_key2] = _val3;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              // Field 1 with an unexpected type is skipped rather than failing, and Dict is left
              // as it was.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LocationDict");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Dict != null && __isset.dict) {
        field.Name = "dict";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.String, Dict.Count));
          foreach (int _iter4 in Dict.Keys)
          {
            oprot.WriteI32(_iter4);
            oprot.WriteString(Dict[_iter4]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct, and it is what makes Read's loop exit.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("LocationDict(");
      __sb.Append("Dict: ");
      // Appending the dictionary uses its ToString, which prints the type name rather than the
      // entries.
      __sb.Append(Dict);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
