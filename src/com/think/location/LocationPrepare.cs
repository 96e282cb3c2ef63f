/*
 * Base type for a localization preparation step with one abstract prepare call.
 */
namespace com.think.location
{
  public abstract class LocationPrepare
  {
    public abstract void prepare();
  }
}
