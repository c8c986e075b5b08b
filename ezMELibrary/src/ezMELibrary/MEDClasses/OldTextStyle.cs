/*
 * Older character style layout with 32-bit arguments, plus an Ext field that CharStyle2 lacks.
 */
using System;
using System.Runtime.InteropServices;

namespace ezMELibrary.MEDClasses
{
    [StructLayout(LayoutKind.Sequential)]
    public struct OldTextStyle
    {
        public CharStyleType Type;
        public int Arg1;
        public int Arg2;
        public int Arg3;
        public ushort BackColor;
        public char Alignment;
        public char Ext;
    }
}
