/*
 * Prepares an ILRuntime AppDomain so hot-update scripts can call into the main Unity project. It
 * registers adaptors, CLR redirections, and delegate and value-type binders, then the ProtoBuf and
 * LitJson redirections, and finally the generated CLR bindings when that type can be found.
 */
using System;
using System.Reflection;
using ILRuntime.Runtime.Enviorment;

//注意：Loader 所在的程序集不要放在热更工程内，否则会有各种各样的奇怪的问题
public static class LoadILRuntime
{
    public static void InitializeILRuntime(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
    {
        //首先需要实现跨域继承的适配器，比如你跨域继承了 MonoBehavior 这种无法实例化的类型
        JEngine.Helper.RegisterCrossBindingAdaptorHelper.HelperRegister(appdomain);
        // Unity主工程的所有DLL都需要在这里进行CLR绑定
        JEngine.Helper.RegisterCLRMethodRedirectionHelper.HelperRegister(appdomain);
        JEngine.Helper.RegisterMethodDelegateHelper.HelperRegister(appdomain);
        JEngine.Helper.RegisterFunctionDelegateHelper.HelperRegister(appdomain);
        JEngine.Helper.RegisterDelegateConvertorHelper.HelperRegister(appdomain);
        JEngine.Helper.RegisterLitJsonHelper.HelperRegister(appdomain);
        JEngine.Helper.RegisterValueTypeBinderHelper.HelperRegister(appdomain);
        
        //一些特殊的DLL处理器的注册
        ProtoBuf.PType.RegisterILRuntimeCLRRedirection(appdomain);
        LitJson.JsonMapper.RegisterILRuntimeCLRRedirection(appdomain);

        // 使用CLRBinding方法，可以降低CLR调用的开销，推荐使用
        var t = Type.GetType("ILRuntime.Runtime.Generated.CLRBindings");
        t?.GetMethod("Initialize")?.Invoke(null, new object[] { appdomain });
    }
}
