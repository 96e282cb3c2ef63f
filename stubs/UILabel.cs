// Stand-in for the label of the NGUI package, which cannot be had; LocationManager names it as the
// default ComponentType. It holds only the text a label shows.
using UnityEngine;

public class UILabel : MonoBehaviour
{
  public string text;
}
