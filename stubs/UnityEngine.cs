// Plain stand-in for the Unity engine, the host this module runs in; Unity is not rebuilt here.
// It holds only what the module's files and its jobs use: components on game objects, woken as
// Unity wakes them, text assets loaded from a Resources folder, and the error log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
  public class Object
  {
  }

  public class Component : Object
  {
    internal bool awake;

    public GameObject gameObject { get; internal set; }

    /// <summary>
    /// Finds a component on the same object by its type name; null when there is none.
    /// </summary>
    public Component GetComponent(string type)
    {
      return gameObject.components.Find(c => c.GetType().Name == type);
    }
  }

  public class MonoBehaviour : Component
  {
  }

  public class GameObject : Object
  {
    internal readonly List<Component> components = new List<Component>();
    private bool active = true;

    public T AddComponent<T>() where T : Component, new()
    {
      T component = new T();
      component.gameObject = this;
      components.Add(component);
      if (active)
      {
        Wake(component);
      }
      return component;
    }

    public void SetActive(bool value)
    {
      active = value;
      if (active)
      {
        components.ForEach(Wake);
      }
    }

    /// <summary>
    /// Calls the component's own Awake, private or not, once in its life.
    /// </summary>
    private static void Wake(Component component)
    {
      if (component.awake)
      {
        return;
      }
      component.awake = true;
      MethodInfo awake = component.GetType().GetMethod("Awake",
        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      if (awake != null)
      {
        awake.Invoke(component, null);
      }
    }
  }

  public class TextAsset : Object
  {
    public byte[] bytes { get; internal set; }
  }

  public static class Resources
  {
    /// <summary>
    /// Reads Resources/&lt;path&gt;.bytes under the program's base directory; null when there is no
    /// such file.
    /// </summary>
    public static Object Load(string path)
    {
      string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".bytes");
      if (!File.Exists(file))
      {
        return null;
      }
      return new TextAsset { bytes = File.ReadAllBytes(file) };
    }
  }

  public static class Debug
  {
    public static void LogError(object message)
    {
      Console.Error.WriteLine(message);
    }
  }
}
