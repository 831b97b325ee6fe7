// Stand-in for Boo.Lang, which no registry serves: src/fps.cs only names this namespace, and
// another assembly sees a namespace only through a type in it.
namespace Boo.Lang.Runtime
{
    internal static class NamespaceMarker
    {
    }
}
