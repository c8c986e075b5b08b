/*
 * Sequential-layout character style for native interop; unlike OldTextStyle, its arguments are
 * 16-bit and Alignment is a single byte.
 */
using System;
using System.Runtime.InteropServices;

namespace ezMELibrary.MEDClasses
{
    [StructLayout(LayoutKind.Sequential)]
    public struct CharStyle2
    {
        public CharStyleType Type;
        public short Arg1;
        public short Arg2;
        public short Arg3;
        public ushort BackColor;
        public byte Alignment;
    }
}
