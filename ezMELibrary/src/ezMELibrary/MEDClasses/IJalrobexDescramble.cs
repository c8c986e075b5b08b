/*
 * COM interface imported by its GUID and called through IUnknown, so member order must match the
 * native vtable.
 */
using System;
using System.Runtime.InteropServices;

namespace ezMELibrary.MEDClasses
{
    [ComImport, Guid("900D1D65-8985-490e-8CFA-E7DC59356E27"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
    public interface IJalrobexDescramble
    {
        void get_DescrambleCode(IntPtr pBuffer);
        void put_DescrambleCode(IntPtr pBuffer);
        /// <summary>
        /// get_DescrambleMethod writes through a caller-supplied pointer, while
        /// put_DescrambleMethod takes the int by value.
        /// </summary>
        void get_DescrambleMethod(IntPtr pMethod);
        void put_DescrambleMethod(int pMethod);
    }
}
