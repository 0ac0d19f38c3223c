// Stand-in for the ILRuntime registration members of protobuf-net (ProtoBuf.PType) and LitJson
// (LitJson.JsonMapper): they have nothing to register without the interpreter, and do nothing.
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ProtoBuf
{
    public static class PType
    {
        public static void RegisterILRuntimeCLRRedirection(AppDomain appdomain) { }
    }
}

namespace LitJson
{
    public static class JsonMapper
    {
        public static void RegisterILRuntimeCLRRedirection(AppDomain appdomain) { }
    }
}
