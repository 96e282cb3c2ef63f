/*
 * Single shared entry point for localization. It owns the current LocationItem, created on first
 * use with the default type zh_cn, and passes id lookups to it. It also loads Thrift structs from
 * Unity resources or from raw bytes. Reading and writing text on UI components, creating root
 * components and clearing roots are done through delegates that callers assign. When a delegate is
 * unset, the matching method returns an empty string or null, or does nothing. A list of excluded
 * MonoBehaviour types can be registered and queried by exact type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

namespace com.think.location
{
  public class LocationManager
  {
    private LocationManager()
    {
    }

    public static readonly LocationManager Instance = new LocationManager();
    public const string DefaultLocationType = "zh_cn";
    private LocationItem currentLocItem;
    /// <summary>
    /// Type name that TextLinkItem passes to GetComponent; it defaults to UILabel.
    /// </summary>
    private string _componentType = "UILabel";

    public string ComponentType
    {
      get { return _componentType; }
      set { _componentType = value; }
    }


    public void SetLocation(string locationType)
    {
      if (currentLocItem == null)
      {
        currentLocItem = new LocationItem();
      }
      UnityEngine.Debug.LogError("LocationManager:::::SetLocation::::type="+locationType);
      // Setting LocationType reloads the table only when the type differs from the current one.
      currentLocItem.LocationType = locationType;
    }

    public string GetText(int lid)
    {
      if (currentLocItem == null)
      {
        SetLocation(LocationManager.DefaultLocationType);
      }
      return currentLocItem.GetText(lid);
    }


    public LocationItem Current
    {
      get
      {
        if (currentLocItem == null)
        {
          SetLocation(LocationManager.DefaultLocationType);
        }
        return currentLocItem;
      }
    }

    public static T loadThrift<T>(string path) where T : TBase
    {   
      // Resources.Load returns null for a missing path, and the as cast gives null for an asset
      // that is not a TextAsset. Both cases return default(T), which is null for a class type such
      // as LocationDict.
      var asset = UnityEngine.Resources.Load(path) as TextAsset;
        
      if (asset != null && asset.bytes != null)
      {   
        return loadThrift<T>(asset.bytes);
        
      }
      return default(T);
    }




    public static T loadThrift<T>(byte[] data) where T : TBase
    {
      using (MemoryStream ms = new MemoryStream(data))
      {
        // The same MemoryStream serves as input and output, and only reading happens here.
        TProtocol iprot = new TBinaryProtocol(new TStreamTransport(ms, ms));

        // T is built through its parameterless constructor and then filled by its own Read.
        T dict = (T) Activator.CreateInstance(typeof (T));
        dict.Read(iprot);
        return dict;
      }

    }



   #region Except
    private List<Type> exceptReferenceTypeList = new List<Type>();
    public void AddExceptReferenceType(Type mType)
    {
      exceptReferenceTypeList.Add(mType);
    }

    public bool IsExceptReferenceType(MonoBehaviour behaviour)
    {
      if (exceptReferenceTypeList.Count > 0)
      {
        Type type = behaviour.GetType();
        for (int i = 0,size = exceptReferenceTypeList.Count; i < size; i++)
        {
          // Only an exact type match counts, so a subclass of a listed type is not excluded.
          if (type == exceptReferenceTypeList[i])
          {
            return true;
          }
        }
      }
      return false;
    }
    #endregion

    public string GetText(Component textComponent)
    {
      if (onGetTextComponentValue != null)
      {
        String value;
        onGetTextComponentValue(textComponent, out value);
        return value;
      }
      return string.Empty;
    }

    public void SetTextInEditor(Component textComponent, string value)
    {
      if (onSetTextComponentValueInEditor != null)
      {
        onSetTextComponentValueInEditor(textComponent, value);
      }
    }

    public string SetText(Component textComponent, string value)
    {
      if (onSetTextComponentValue != null)
      {
        onSetTextComponentValue(textComponent, value);
        // Returns the value that was passed in, not one read back from the component.
        return value;
      }
      return string.Empty;
    }

    public delegate void OnGetTextComponentValue(Component c, out string value);

    public OnGetTextComponentValue onGetTextComponentValue;

    public delegate void OnCreateRootComponent(int layer, out Component root);

    public OnCreateRootComponent onCreateRootComponent;

    public delegate void OnSetTextComponentValue(Component c, string value);

    public delegate void OnSetTextComponentValueInEditor(Component c, string value);

    public OnSetTextComponentValue onSetTextComponentValue;
    public OnSetTextComponentValueInEditor onSetTextComponentValueInEditor;

    public Component CreateRootComponent(int layer)
    {
      if (onCreateRootComponent != null)
      {
        Component c;
        onCreateRootComponent(layer,out c);
        return c;
      }
      return null;
    }

    public delegate void OnClearRoots();

    public OnClearRoots onClearRoots;

    public void ClearRoots()
    {
      if (onClearRoots != null)
      {
        onClearRoots();
      }
    }
  }
}
