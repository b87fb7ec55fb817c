// Stand-in for the Boo runtime (Boo.Lang.dll), which NuGet does not serve: only the string
// addition that the converted scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string left, string right) => left + right;
    }
}
