// Stand-in for ILRuntime, the hot-update interpreter (not rebuilt). Script types are plain CLR
// classes found by full name in the loaded assemblies; methods are called through reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Intepreter;

namespace ILRuntime.Runtime.Enviorment
{
    public class AppDomain
    {
        readonly List<CrossBindingAdaptor> adaptors = new List<CrossBindingAdaptor>();

        public ILType ObjectType { get; } = new ILType(typeof(object), typeof(object));

        public void RegisterCrossBindingAdaptor(CrossBindingAdaptor adaptor)
        {
            adaptors.Add(adaptor);
        }

        /// <summary>
        /// A script type deriving from a registered adaptor's BaseCLRType gets that adaptor's
        /// instance as its CLRInstance.
        /// </summary>
        public ILTypeInstance Instantiate(string type)
        {
            // An unknown type name throws InvalidOperationException here, from First; ILRuntime's
            // Instantiate gives null for a name that is not a script type.
            Type scriptType = System.AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(type)).First(found => found != null);
            CrossBindingAdaptor adaptor = adaptors.FirstOrDefault(registered => scriptType.IsSubclassOf(registered.BaseCLRType));
            ILTypeInstance instance = new ILTypeInstance(new ILType(scriptType, adaptor?.BaseCLRType ?? typeof(object)), Activator.CreateInstance(scriptType, true));
            instance.CLRInstance = adaptor == null ? instance : adaptor.CreateCLRInstance(this, instance);
            return instance;
        }
    }

    public abstract class CrossBindingAdaptor
    {
        public abstract Type BaseCLRType { get; }
        public abstract Type AdaptorType { get; }
        public abstract object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance);
    }

    public interface CrossBindingAdaptorType
    {
        ILTypeInstance ILInstance { get; }
    }

    /// <summary>
    /// One callback of a script type, looked up by name and parameter types.
    /// </summary>
    public class CrossBindingMethodInfo
    {
        readonly string name;
        readonly Type[] parameters;

        public CrossBindingMethodInfo(string name, params Type[] parameters)
        {
            this.name = name;
            this.parameters = parameters;
        }

        MethodInfo Find(ILTypeInstance instance)
        {
            return instance.Type.type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, parameters, null);
        }

        /// <summary>
        /// True where the script type does not declare the callback.
        /// </summary>
        public bool CheckShouldInvokeBase(ILTypeInstance instance)
        {
            return !instance.Type.Declares(Find(instance));
        }

        protected void Call(ILTypeInstance instance, params object[] args)
        {
            Find(instance).Invoke(instance.scriptObject, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class CrossBindingMethodInfo<T1, T2> : CrossBindingMethodInfo
    {
        public CrossBindingMethodInfo(string name) : base(name, typeof(T1), typeof(T2)) { }
        public void Invoke(ILTypeInstance instance, T1 p1, T2 p2) { Call(instance, p1, p2); }
    }

    public class CrossBindingMethodInfo<T1, T2, T3> : CrossBindingMethodInfo
    {
        public CrossBindingMethodInfo(string name) : base(name, typeof(T1), typeof(T2), typeof(T3)) { }
        public void Invoke(ILTypeInstance instance, T1 p1, T2 p2, T3 p3) { Call(instance, p1, p2, p3); }
    }

    public class CrossBindingMethodInfo<T1, T2, T3, T4> : CrossBindingMethodInfo
    {
        public CrossBindingMethodInfo(string name) : base(name, typeof(T1), typeof(T2), typeof(T3), typeof(T4)) { }
        public void Invoke(ILTypeInstance instance, T1 p1, T2 p2, T3 p3, T4 p4) { Call(instance, p1, p2, p3, p4); }
    }
}

namespace ILRuntime.Runtime.Intepreter
{
    public class ILTypeInstance
    {
        internal readonly object scriptObject;

        internal ILTypeInstance(ILType type, object scriptObject)
        {
            Type = type;
            this.scriptObject = scriptObject;
        }

        public ILType Type { get; }

        public object CLRInstance { get; set; }

        public override string ToString()
        {
            return scriptObject.ToString();
        }
    }
}

namespace ILRuntime.CLR.TypeSystem
{
    public class ILType
    {
        internal readonly Type type;
        readonly Type baseCLRType;

        internal ILType(Type type, Type baseCLRType)
        {
            this.type = type;
            this.baseCLRType = baseCLRType;
        }

        public string FullName
        {
            get { return type.FullName; }
        }

        /// <summary>
        /// Script code is what the type declares below its CLR base.
        /// </summary>
        internal bool Declares(MethodInfo method)
        {
            return method != null && method.DeclaringType.IsSubclassOf(baseCLRType);
        }

        public IMethod GetMethod(string name, int paramCount)
        {
            // A method that matches neither name nor parameter count throws
            // InvalidOperationException here, from First; ILRuntime's ILType.GetMethod gives null.
            MethodInfo method = type.GetMethods().First(found => found.Name == name && found.GetParameters().Length == paramCount);
            return Declares(method) ? new ILMethod(method) : new CLRMethod(method);
        }

        /// <summary>
        /// The script type's override of the method, or the method itself.
        /// </summary>
        public IMethod GetVirtualMethod(IMethod method)
        {
            MethodInfo found = type.GetMethod(method.Info.Name, method.Info.GetParameters().Select(parameter => parameter.ParameterType).ToArray());
            return Declares(found) ? new ILMethod(found) : method;
        }
    }
}

namespace ILRuntime.CLR.Method
{
    public interface IMethod
    {
        MethodInfo Info { get; }
    }

    public class ILMethod : IMethod
    {
        internal ILMethod(MethodInfo info)
        {
            Info = info;
        }

        public MethodInfo Info { get; }
    }

    public class CLRMethod : IMethod
    {
        internal CLRMethod(MethodInfo info)
        {
            Info = info;
        }

        public MethodInfo Info { get; }
    }
}
