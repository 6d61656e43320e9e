using System.Reflection;

/// <summary>
/// Does the scene file's part: sets a component's serialized field, as Unity does when it loads a scene.
/// </summary>
public static class Serialized
{
    private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static T Set<T>(this T target, string field, object value)
    {
        var type = target.GetType();

        // A private field of a base class is found only on that class.
        while (type.GetField(field, Fields) == null)
        {
            type = type.BaseType;
        }

        type.GetField(field, Fields).SetValue(target, value);
        return target;
    }
}
