/*
 * Contract exposing a single untyped Settings object for get and set.
 */
namespace GarveZa.lib
{
    public interface ISettings
    {
        object Settings { get; set;}
    }
}
