/*
 * Form border styles, numbered from 0 to 3.
 */
using System;
using System.Runtime.InteropServices;
namespace ActiveFormXTokenEditorProj1{
	[Guid("4EF32123-8CE0-4F61-A76C-DF3B6A99C79D")]
	public enum TxActiveFormBorderStyle{
		afbNone = 0, afbSingle = 1, afbSunken = 2, afbRaised = 3
	}
}
