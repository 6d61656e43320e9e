// A plain stand-in for Unity's Unity.Mathematics package; SettingsManager only names the namespace.
namespace Unity.Mathematics
{
    public static class math
    {
    }
}
