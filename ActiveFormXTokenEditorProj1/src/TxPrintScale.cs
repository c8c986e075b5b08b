/*
 * Print scaling modes, from no scaling to print-to-fit.
 */
using System;
using System.Runtime.InteropServices;
namespace ActiveFormXTokenEditorProj1{
	[Guid("94CEA45E-6FEB-4BF6-A223-E272F04F8A6F")]
	public enum TxPrintScale{
		poNone = 0, poProportional = 1, poPrintToFit = 2
	}
}
