// Stand-in for JEngine's registration helpers (JEngine.Helper). The adaptor helper registers every
// CrossBindingAdaptor class of the loaded assemblies; the others have nothing to register without
// the interpreter, and do nothing.
using System;
using System.Linq;
using ILRuntime.Runtime.Enviorment;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace JEngine.Helper
{
    public static class RegisterCrossBindingAdaptorHelper
    {
        public static void HelperRegister(AppDomain appdomain)
        {
            foreach (Type type in System.AppDomain.CurrentDomain.GetAssemblies().SelectMany(assembly => assembly.GetTypes()))
            {
                if (type.IsSubclassOf(typeof(CrossBindingAdaptor)) && !type.IsAbstract)
                    appdomain.RegisterCrossBindingAdaptor((CrossBindingAdaptor)Activator.CreateInstance(type));
            }
        }
    }

    public static class RegisterCLRMethodRedirectionHelper
    {
        public static void HelperRegister(AppDomain appdomain) { }
    }

    public static class RegisterMethodDelegateHelper
    {
        /// <summary>
        /// Empty in this stub; JEngine's helper registers the scripts' method delegate types with
        /// the AppDomain's DelegateManager, which this stub AppDomain does not have.
        /// </summary>
        public static void HelperRegister(AppDomain appdomain) { }
    }

    public static class RegisterFunctionDelegateHelper
    {
        public static void HelperRegister(AppDomain appdomain) { }
    }

    public static class RegisterDelegateConvertorHelper
    {
        public static void HelperRegister(AppDomain appdomain) { }
    }

    public static class RegisterLitJsonHelper
    {
        public static void HelperRegister(AppDomain appdomain) { }
    }

    public static class RegisterValueTypeBinderHelper
    {
        public static void HelperRegister(AppDomain appdomain) { }
    }
}
