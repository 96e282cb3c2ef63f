/*
 * Drives the shared LocationManager the way game code would. Tables are loaded through the stub
 * Resources from Resources/<path>.bytes under the program's base directory, and a language is
 * switched with SetLocation. Component text passes only through the delegate hooks: with no hook
 * set, reads and writes give "" and leave the label alone. The last test shows that except types
 * match by exact type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.think.location;
using UnityEngine;
using Xunit;

/// <summary>
/// LocationManager.Instance is shared by the whole process, so these tests run one at a time in
/// this class and each puts back the language and the hooks it set.
/// </summary>
public class LocationManagerTests : IDisposable
{
  private readonly LocationManager manager = LocationManager.Instance;

  /// <summary>
  /// xUnit builds a new instance for each test and disposes it afterwards. This resets the shared
  /// state before the next test, which may expect the default table, as GetTextReadsTheDefaultTable
  /// does.
  /// </summary>
  public void Dispose()
  {
    manager.SetLocation(LocationManager.DefaultLocationType);
    manager.onGetTextComponentValue = null;
    manager.onSetTextComponentValue = null;
    manager.onSetTextComponentValueInEditor = null;
    manager.onCreateRootComponent = null;
    manager.onClearRoots = null;
  }

  [Fact]
  public void LoadThriftByPathLoadsTheShippedTableOrGivesNull()
  {
    var table = LocationManager.loadThrift<LocationDict>("location/loc_zh_cn");

    Assert.Equal(new[] { 1001, 1002, 1003 }, table.Dict.Keys);
    Assert.Equal("开始游戏", table.Dict[1001]);
    // No such file makes Resources.Load give null, and loadThrift then gives null rather than
    // throwing.
    Assert.Null(LocationManager.loadThrift<LocationDict>("location/loc_none"));
  }

  [Fact]
  public void GetTextReadsTheDefaultTable()
  {
    Assert.Equal("设置", manager.GetText(1002));
    // An id that is not in the table gives "" rather than null.
    Assert.Equal("", manager.GetText(9999));
  }

  [Fact]
  public void SetLocationSwitchesTheTable()
  {
    manager.SetLocation("en_us");
    Assert.Equal("Quit", manager.GetText(1003));

    // A language with no file gives "" for every id. Switching back to en_us later shows that the
    // manager recovers.
    manager.SetLocation("xx_none");
    Assert.Equal("", manager.GetText(1003));

    // A table that holds only the stop field has no map.
    File.WriteAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources/location/loc_xx_nomap.bytes"), new byte[] { 0 });
    // The one-byte file written just above parses as a table whose map was never set, and GetText
    // still answers "".
    manager.SetLocation("xx_nomap");
    Assert.Equal("", manager.GetText(1003));
    manager.SetLocation("en_us");
    Assert.Equal("Quit", manager.GetText(1003));
  }

  [Fact]
  public void TextLinkItemFillsItsLabelWhenItWakes()
  {
    manager.onSetTextComponentValue = (Component c, string value) => ((UILabel) c).text = value;
    UILabel bound = AddLinkedLabel(1001);
    // The test expects locTextId -1 to leave the label untouched.
    UILabel unbound = AddLinkedLabel(-1);

    Assert.Equal("开始游戏", bound.text);
    Assert.Equal("unset", unbound.text);
  }

  /// <summary>
  /// The object is deactivated first because the stub wakes components on AddComponent while
  /// active. Otherwise TextLinkItem's Awake would run before locTextId is assigned and would see 0.
  /// </summary>
  private static UILabel AddLinkedLabel(int locTextId)
  {
    GameObject go = new GameObject();
    go.SetActive(false);
    UILabel label = go.AddComponent<UILabel>();
    label.text = "unset";
    go.AddComponent<TextLinkItem>().locTextId = locTextId;
    go.SetActive(true);
    return label;
  }

  [Fact]
  public void HooksAreCalledWhenSet()
  {
    var calls = new List<string>();
    UILabel label = new GameObject().AddComponent<UILabel>();
    manager.onGetTextComponentValue = (Component c, out string value) => value = "got";
    manager.onSetTextComponentValue = (c, value) => calls.Add("set " + value);
    manager.onSetTextComponentValueInEditor = (c, value) => calls.Add("editor " + value);
    manager.onCreateRootComponent = (int layer, out Component root) => root = layer == 5 ? label : null;
    manager.onClearRoots = () => calls.Add("clear");

    Assert.Equal("got", manager.GetText(label));
    // With the set hook in place, SetText returns the value it was given.
    Assert.Equal("a", manager.SetText(label, "a"));
    manager.SetTextInEditor(label, "b");
    Assert.Same(label, manager.CreateRootComponent(5));
    manager.ClearRoots();

    // GetText and CreateRootComponent add nothing to calls, so the list shows each void hook
    // firing once, in call order.
    Assert.Equal(new[] { "set a", "editor b", "clear" }, calls);
  }

  [Fact]
  public void WithoutHooksNothingIsCalled()
  {
    UILabel label = new GameObject().AddComponent<UILabel>();
    label.text = "kept";

    Assert.Equal("", manager.GetText(label));
    Assert.Equal("", manager.SetText(label, "a"));
    manager.SetTextInEditor(label, "b");
    Assert.Null(manager.CreateRootComponent(5));
    manager.ClearRoots();
    Assert.Equal("kept", label.text);
  }

  private class ExceptLabel : UILabel
  {
  }

  private class DerivedExceptLabel : ExceptLabel
  {
  }

  [Fact]
  public void IsExceptReferenceTypeMatchesTheExactTypeOnly()
  {
    // Dispose does not undo this registration, so ExceptLabel stays registered for the rest of the
    // process.
    manager.AddExceptReferenceType(typeof(ExceptLabel));

    Assert.True(manager.IsExceptReferenceType(new ExceptLabel()));
    Assert.False(manager.IsExceptReferenceType(new DerivedExceptLabel()));
  }
}
