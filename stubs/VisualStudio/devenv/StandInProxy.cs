/*
 * Stand-in for Visual Studio: the automation objects that Visual Studio hands to an add-in are COM
 * objects behind the EnvDTE, EnvDTE80 and CommandBars interfaces. Here they are plain classes
 * (Dte.cs), each marked with the interface it stands for; this DispatchProxy shows them through
 * that interface, forwards each call by member name and wraps returned objects the same way.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Branovex.Stubs.VisualStudio
{
    /// <summary>Names the automation interface a plain stand-in class is shown through.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class StandsForAttribute : Attribute
    {
        public StandsForAttribute(Type interfaceType)
        {
            InterfaceType = interfaceType;
        }

        public Type InterfaceType { get; private set; }
    }

    /// <summary>Forwards the calls on an automation interface to the plain object behind it.</summary>
    public class StandInProxy : DispatchProxy
    {
        private static readonly ConditionalWeakTable<object, object> s_objProxies = new ConditionalWeakTable<object, object>();

        private object m_objTarget;

        /// <summary>Shows a plain stand-in object through its interface; other values are returned as they are.</summary>
        public static object Wrap(object value)
        {
            if (value == null || value is StandInProxy)
                return value;
            if (value is IEnumerator)
                return WrapAll((IEnumerator)value);
            StandsForAttribute objStandsFor = value.GetType().GetCustomAttribute<StandsForAttribute>();
            if (objStandsFor == null)
                return value;
            return s_objProxies.GetValue(value, target =>
            {
                object objProxy = typeof(DispatchProxy).GetMethod("Create").MakeGenericMethod(objStandsFor.InterfaceType, typeof(StandInProxy)).Invoke(null, null);
                ((StandInProxy)objProxy).m_objTarget = target;
                return objProxy;
            });
        }

        /// <summary>Gives the plain object behind a proxy.</summary>
        public static object Unwrap(object value)
        {
            return value is StandInProxy ? ((StandInProxy)value).m_objTarget : value;
        }

        private static IEnumerator WrapAll(IEnumerator items)
        {
            while (items.MoveNext())
                yield return Wrap(items.Current);
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            MethodInfo objMethod = null;
            foreach (MethodInfo objCandidate in m_objTarget.GetType().GetMethods())
            {
                if (objCandidate.Name == targetMethod.Name && objCandidate.GetParameters().Length == args.Length)
                    objMethod = objCandidate;
            }
            if (objMethod == null)
                throw new NotImplementedException("The Visual Studio stand-in has no " + targetMethod.DeclaringType.Name + "." + targetMethod.Name);

            ParameterInfo[] arrParameters = objMethod.GetParameters();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] is StandInProxy && !arrParameters[i].ParameterType.IsInstanceOfType(args[i]))
                    args[i] = Unwrap(args[i]);
                else if (args[i] == Type.Missing)
                    args[i] = null;
            }
            try
            {
                return Wrap(objMethod.Invoke(m_objTarget, args));
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
