/*
 * Mouse button codes: left 0, right 1, middle 2.
 */
using System;
using System.Runtime.InteropServices;
namespace ActiveFormXTokenEditorProj1{
	[Guid("592288C2-8A3A-45DB-BC95-8A3DFD2C6EC1")]
	public enum TxMouseButton{
		mbLeft = 0, mbRight = 1, mbMiddle = 2
	}
}
