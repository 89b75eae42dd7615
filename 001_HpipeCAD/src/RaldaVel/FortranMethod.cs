/*
 * Exposes a native Add of two doubles from testdll.dll, using the cdecl calling convention.
 */
using System.Runtime.InteropServices;

namespace RaldaVel
{
    public static class FortranMethod
    {
        //Fortran 加法示例

        [DllImport("testdll.dll", EntryPoint ="Add", CallingConvention = CallingConvention.Cdecl)]
        public static extern double Add(double a, double b);

    }
}
