using System;
using UnityEngine;

namespace com.think.location.example
{
  /// <summary>
  /// Plays the host's part: wires the label hooks as a game's code would, then wakes a bound label
  /// as Unity would and prints its text. Arguments: [textId] [language].
  /// </summary>
  public class Program
  {
    public static void Main(string[] args)
    {
      int textId = args.Length > 0 ? int.Parse(args[0]) : 1001;
      LocationManager.Instance.onSetTextComponentValue = (Component c, string value) => ((UILabel) c).text = value;
      LocationManager.Instance.onGetTextComponentValue = (Component c, out string value) => value = ((UILabel) c).text;
      if (args.Length > 1)
      {
        LocationManager.Instance.SetLocation(args[1]);
      }

      GameObject go = new GameObject();
      go.SetActive(false);
      UILabel label = go.AddComponent<UILabel>();
      go.AddComponent<TextLinkItem>().locTextId = textId;
      // Activating the object wakes the TextLinkItem, which fills the label.
      go.SetActive(true);
      Console.WriteLine(LocationManager.Instance.GetText(label));
    }
  }
}
