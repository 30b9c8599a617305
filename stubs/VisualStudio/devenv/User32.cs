/*
 * Stand-in for Windows' user32, part of the host that Mono lacks: Mono maps User32.dll to stubs whose
 * SendMessage only prints the call, and it has no GetCursorPos. Harmony cannot patch an extern method
 * under Mono, so each method of a loaded assembly that calls a user32 extern gets that call swapped for
 * the method of the same name and signature here. Only the entry points that the add-in and its library
 * declare and call are covered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using HarmonyLib;

namespace Branovex.Stubs.VisualStudio
{
    public static class User32
    {
        /// <summary>
        /// Swaps the user32 calls of every method of the assembly that makes one. Strong-named libraries
        /// (the frameworks' and Visual Studio's) are left as they are.
        /// </summary>
        internal static void PatchCallers(Harmony harmony, Assembly assembly)
        {
            if (assembly.IsDynamic || assembly.GetName().GetPublicKeyToken()?.Length > 0)
                return;
            Type[] arrTypes;
            try
            {
                arrTypes = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                arrTypes = ex.Types.Where(t => t != null).ToArray();
            }
            const BindingFlags eFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            List<MethodBase> colMethods = arrTypes.SelectMany(t => t.GetMethods(eFlags).Cast<MethodBase>().Concat(t.GetConstructors(eFlags))).ToList();
            if (!colMethods.Any(IsUser32))
                return;
            foreach (MethodBase objMethod in colMethods.Where(m => m.GetMethodBody() != null && !m.ContainsGenericParameters))
            {
                if (PatchProcessor.ReadMethodBody(objMethod).Any(i => i.Value is MethodBase objCalled && IsUser32(objCalled)))
                    harmony.Patch(objMethod, transpiler: new HarmonyMethod(typeof(User32), nameof(Transpiler)));
            }
        }

        private static bool IsUser32(MethodBase method)
        {
            DllImportAttribute objImport = method.GetCustomAttribute<DllImportAttribute>();
            return objImport != null && objImport.Value.StartsWith("user32", StringComparison.OrdinalIgnoreCase);
        }

        private static IEnumerable<CodeInstruction> Transpiler(IEnumerable<CodeInstruction> instructions)
        {
            foreach (CodeInstruction objInstruction in instructions)
            {
                if (objInstruction.operand is MethodInfo objCalled && IsUser32(objCalled))
                    objInstruction.operand = typeof(User32).GetMethod(objCalled.Name, objCalled.GetParameters().Select(p => p.ParameterType).ToArray());
                yield return objInstruction;
            }
        }

        /// <summary>The mouse position on the screen.</summary>
        public static bool GetCursorPos(ref Point lpPoint)
        {
            lpPoint = Control.MousePosition;
            return true;
        }

        /// <summary>Hands the message to the window procedure of the control whose handle it names and returns its result.</summary>
        public static IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
        {
            Control objControl = Control.FromHandle(hWnd);
            if (objControl == null)
                return IntPtr.Zero;
            object[] arrArguments = { Message.Create(hWnd, Msg, wParam, lParam) };
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(objControl, arrArguments);
            return ((Message)arrArguments[0]).Result;
        }

        public static int SendMessage(IntPtr hWnd, int iMsg, int wParam, int lParam)
        {
            return (int)SendMessage(hWnd, iMsg, (IntPtr)wParam, (IntPtr)lParam);
        }
    }
}
