/*
 * Declares an event interface that a COM object fires through IDispatch, plus one managed delegate
 * per event with the same signature. The interface is imported, not implemented here. The
 * runtime's COM interop supplies the method bodies (InternalCall). PreserveSig leaves any returned
 * HRESULT unconverted rather than turning it into exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ActiveFormXTokenEditorProj1{
	/// <summary>
	/// Callers reach these members by dispatch ID through IDispatch, not by vtable order, so the
	/// GUID and IDs must match the COM side's definitions.
	/// </summary>
	[ComImport, Guid("F1D02DBD-183A-4628-8C8F-669B6D4DB857"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IActiveFormXTokenEditorEvents{
		/// <summary>
		/// Dispatch IDs are not contiguous; each number selects its event, so renumbering one would
		/// misroute or drop it.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnActivate();
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnClick();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		void OnCreate();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		void OnDblClick();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		void OnDestroy();
		[DispId(7)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnDeactivate();
		/// <summary>
		/// Key travels in both directions, so a handler can replace the 16-bit key value and the
		/// caller sees the change.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(11)]
		void OnKeyPress([In, Out] ref short Key);
		[DispId(16)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnPaint();
	}
	/// <summary>
	/// The delegates are hidden from COM export.
	/// </summary>
	[ComVisible(false)]
	public delegate void IActiveFormXTokenEditorEvents_OnActivateEventHandler();
	[ComVisible(false)]
	public delegate void IActiveFormXTokenEditorEvents_OnClickEventHandler();
	[ComVisible(false)]
	public delegate void IActiveFormXTokenEditorEvents_OnCreateEventHandler();
	[ComVisible(false)]
	public delegate void IActiveFormXTokenEditorEvents_OnDblClickEventHandler();
	[ComVisible(false)]
	public delegate void IActiveFormXTokenEditorEvents_OnDestroyEventHandler();
	[ComVisible(false)]
	public delegate void IActiveFormXTokenEditorEvents_OnDeactivateEventHandler();
	[ComVisible(false)]
	public delegate void IActiveFormXTokenEditorEvents_OnKeyPressEventHandler([In, Out] ref short Key);
	[ComVisible(false)]
	public delegate void IActiveFormXTokenEditorEvents_OnPaintEventHandler();
}
