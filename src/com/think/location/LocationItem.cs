/*
 * Holds the string table for one language, loaded from the resource path location/loc_ plus the
 * language type through LocationManager.loadThrift. Changing LocationType drops the current table
 * and loads the new one at once. GetText and the Dict getter load on first use, and GetText
 * returns an empty string for an unknown id.
 */
using UnityEngine;

namespace com.think.location
{
  public class LocationItem
  {
    private LocationDict _dict;
    private string _locType = LocationManager.DefaultLocationType;
    

    public string LocationType
    {
      get { return _locType; }
      set
      {
        // Setting the same type again does nothing, so the table is not reloaded.
        if (_locType != value)
        {
          _locType = value;
          if (_dict != null)
          {
            _dict.Dict.Clear();
            _dict = null;
          }
          loadLocation();

        }
      }
    }

  
    public string GetText(int lid)
    {
      if (_dict == null)
      {
        loadLocation();
      }
      string content;
      if (_dict.Dict.TryGetValue(lid, out content))
      {
        return content;
      }
      return string.Empty;
    }

    private void loadLocation()
    {  
      var locaPath = "location/loc_" + LocationType;
      _dict = LocationManager.loadThrift<LocationDict>(locaPath);
      // A missing resource or a table without its map yields an empty table, so lookups return
      // empty strings instead of throwing.
      if (_dict == null || _dict.Dict == null) {
        _dict = new LocationDict(); 
        _dict.Dict = new System.Collections.Generic.Dictionary<int, string>();
      }
    }

    public LocationDict Dict
    {
      get
      {
      if  (_dict == null) {
        loadLocation();
      }
      return _dict;
      }
      set { _dict = value; }
    }

  }
}
