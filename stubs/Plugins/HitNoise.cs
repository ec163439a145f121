// Stands in for the _2dxFX_HIT_NOISE sprite-effect plug-in: the scripts only import its namespace
// and use none of it; one empty type keeps the namespace in existence.
namespace _2dxFX_HIT_NOISE
{
    internal class NamespaceMarker
    {
    }
}
