/*
 * Declares COM interop interfaces so managed code can drive a running automation host through
 * dispatch IDs. DTE hands out a Commands collection, which can be indexed through Item or walked
 * with foreach, and each Command in it exposes a Name and a Delete call. The members have no
 * managed bodies: each one is an InternalCall stub, and the runtime forwards the call to the
 * underlying COM object.
 */
namespace EnvDTE
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DefaultMember makes Name the member that late-bound callers reach when they use the object
    /// without naming a member.
    /// </summary>
    [ComImport, System.Reflection.DefaultMember("Name"), Guid("5FE10FB0-91A1-4E55-BAAA-ECCAE5CCEB94")]
    public interface Command
    {

        [DispId(0)]
        string Name
        {
            [DispId(0), System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(8), System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();
    }

    [ComImport, Guid("E6B96CAC-B8C7-40AE-B705-5C81878C4A9E"), System.Reflection.DefaultMember("Item")]
    public interface Commands : System.Collections.IEnumerable
    {
        /// <summary>
        /// The index arrives as a variant, so it can be any value the COM side accepts, and ID
        /// defaults to -1 when it is omitted.
        /// </summary>
        [DispId(0), System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Command Item([In, MarshalAs(UnmanagedType.Struct)] object index, [In] int ID = -1);

        /// <summary>
        /// DispId -4 is the standard COM new-enum ID, and the custom marshaler turns the returned
        /// IEnumVARIANT into a .NET IEnumerator, which lets foreach walk the commands.
        /// </summary>
        [DispId(-4), System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("04A72314-32E9-48E2-9B87-A63603454F3E")]
    public interface DTE
    {
        [DispId(210)]
        Commands Commands
        {
            [DispId(210), System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(207), System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall)]
        void Quit();
    }
}
