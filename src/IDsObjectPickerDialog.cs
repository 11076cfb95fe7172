using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Managed copy of one selected object, filled field by field in ProcessSelections.
    /// </summary>
    internal struct IDsObjectPickerObject
    {
        #region Properties

        public string UserPrincipalName { get; set; }
        public string ClassName { get; set; }
        public string Name { get; set; }
        public string UPN { get; set; }
        /// <summary>
        /// Hex text of the objectSid bytes, two lowercase digits per byte, in their stored order.
        /// </summary>
        public string SID { get; set; }

        #endregion
    }

    public class IDsObjectPickerDialog
    {
        #region Member Variables

        /// <summary>
        /// Unmanaged block holding the two scope structures; ShowObjectPicker allocates and frees
        /// it around each dialog, and Initialize writes into it.
        /// </summary>
        private IntPtr refScopeInitInfo;

        #endregion
        #region Methods

        /// <summary>
        /// Shows the object picker as a modal dialog.
        /// Returns selected objects.
        /// </summary>
        /// <returns>User object selected</returns>
        public static bool SelectUser( out string UserName )
        {
            // A new instance for each call, because the scope block field belongs to one dialog
            // run.
            IDsObjectPickerDialog _test = new IDsObjectPickerDialog();

            // The following processing prevents the default behavior (which results in an 
            // error stating that the parent window handle is not valid) when the window handle 
            // is grabbed from the foreground process (when called within a plugin).

            int _hWnd = IDsObjectPickerPInvoke.GetForegroundWindow();

            // GetForegroundWindow's int result is widened into an IntPtr to serve as the dialog's
            // owner window.
            IDsObjectPickerObject[] results = _test.ShowObjectPicker(new System.IntPtr(_hWnd));

            // A null result covers both outcomes: no data object came back from the dialog, or the
            // selection list held no items; either way the caller gets false and an empty name.
            if (results == null)
            {
                UserName = string.Empty;
                return false;
            }

            // Only the first entry is read; Initialize never sets DSOP_FLAG_MULTISELECT, so the
            // picker hands back a single choice.
            UserName = results[0].UPN;
            return true;
        }

        /// <summary>
        /// Private, so instances are created only through SelectUser.
        /// </summary>
        private IDsObjectPickerDialog()
        {
        }

        /// <summary>
        /// Shows the object picker.
        /// </summary>
        /// <param name="parentHandle">Parent window handle to set the modal dialog to.</param>
        /// <returns>Array of IDsObjectPickerObject structures that contain information about the user objects selected.</returns>
        private IDsObjectPickerObject[] ShowObjectPicker(IntPtr parentHandle)
        {
            IObjectPickerDataObject dataObj = null;
            IDsObjectPickerObject[] results = null;

            // Allocate memory for scope array
            this.refScopeInitInfo = Marshal.AllocHGlobal(Marshal.SizeOf(
                typeof(DSOP_SCOPE_INIT_INFO)) * 2); // for 2 structures

            // The finally frees the scope block whether picker setup, the dialog or the parsing of
            // the selection succeeds or throws.
            try
            {
                // Initialize our object
                IDsObjectPicker objPicker = this.Initialize();

                // Invoke the dialog
                objPicker.InvokeDialog(parentHandle, out dataObj);

                // Process the selections
                results = ProcessSelections(dataObj);
            }
            finally
            {
                Marshal.FreeHGlobal(this.refScopeInitInfo);
            }
            // Null when no data object came back or the list was empty; otherwise one entry per
            // selected object.
            return results;
        }

        /// <summary>
        /// Initializes instance of IDsObjectPicker.
        /// </summary>
        /// <returns>Instance of IDsObjectPicker</returns>
        private IDsObjectPicker Initialize()
        {
            // Creating the COM class and casting it to the interface runs a QueryInterface; the
            // cast throws InvalidCastException if the interface is not supported.
            IDsObjectPickerComInterop com = new IDsObjectPickerComInterop();
            IDsObjectPicker objPicker = (IDsObjectPicker)com;

            // Setup scope initialization structs
            // Structure 1 - Selection scope - computer configured the object picker.
            // Structure 2 - Selection scope - domain of computer configured the object picker.

            DSOP_SCOPE_INIT_INFO[] scopeInitInfo = new DSOP_SCOPE_INIT_INFO[2];

            // cbSize must be the marshalled size of the struct, because the picker uses it to
            // check which layout it was given.
            scopeInitInfo[0].cbSize = (UInt32)
                Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO));
            // Scope 0 is the target computer: users only, in both the uplevel and downlevel
            // filters, with paths in WinNT form.
            scopeInitInfo[0].flType = DSOP_SCOPE_TYPE_FLAGS.DSOP_SCOPE_TYPE_TARGET_COMPUTER;
            scopeInitInfo[0].FilterFlags.Uplevel.flBothModes =
                DSOP_FILTER_FLAGS_FLAGS.DSOP_FILTER_USERS;
            scopeInitInfo[0].FilterFlags.flDownlevel =
                DSOP_DOWNLEVEL_FLAGS.DSOP_DOWNLEVEL_FILTER_USERS;
            scopeInitInfo[0].flScope = DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT;
            scopeInitInfo[1].cbSize = (UInt32)
                Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO));
            // Scope 1 is the uplevel domain the computer is joined to, with the same user filters;
            // the starting-scope bit makes the dialog open on it.
            scopeInitInfo[1].flType = DSOP_SCOPE_TYPE_FLAGS.DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN;
            scopeInitInfo[1].FilterFlags.Uplevel.flBothModes =
                DSOP_FILTER_FLAGS_FLAGS.DSOP_FILTER_USERS;
            scopeInitInfo[1].FilterFlags.flDownlevel =
                DSOP_DOWNLEVEL_FLAGS.DSOP_DOWNLEVEL_FILTER_USERS;
            scopeInitInfo[1].flScope = DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_STARTING_SCOPE |
                                            DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT;

            // Copy the structure into the memory that was allocated earlier
            Marshal.StructureToPtr(scopeInitInfo[0], this.refScopeInitInfo, false);
            // The second structure goes right after the first, one marshalled struct size further
            // on, and the block holds exactly two. ToInt64 keeps the full address on 64-bit. The
            // false argument means there is no earlier structure at that spot to free.
            Marshal.StructureToPtr(scopeInitInfo[1], new IntPtr(this.refScopeInitInfo.ToInt64() +
                Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO))), false);

            // Initialize a DSOP_INIT_INFO struct

            DSOP_INIT_INFO initInfo = new DSOP_INIT_INFO();
            // Marshalled size of the init structure, which the picker checks the same way as each
            // scope's cbSize.
            initInfo.cbSize = (UInt32)Marshal.SizeOf(initInfo);
            initInfo.pwzTargetComputer = ""; // our computer
            // Must equal the number of structures written into refScopeInitInfo, which is two.
            initInfo.cDsScopeInfos = 2;
            initInfo.aDsScopeInfos = this.refScopeInitInfo;

            // Hook the attributes to fetch - probably not absolutely necessary, but they are "hooked up baggage"
            PackLPArray plpaAttributes = new PackLPArray(new String[] { 
                "samAccountName", "cn", "Adspath", "objectsid" });
            // The attributes are fetched for each selection in this order, and ProcessSelections
            // reads the VARIANTs by position in the same order, so reordering or adding names here
            // means changing that loop too.
            initInfo.cAttributesToFetch = (UInt32)plpaAttributes.Length;
            initInfo.apwzAttributeNames = plpaAttributes.arrayPtr;

            // Pass our initialization data to the picker
            objPicker.Initialize(ref initInfo);
            return objPicker;
        }

        /// <summary>
        /// Processes IDataObject to get FORMATETC and handles retrieval of object selection list.
        /// </summary>
        /// <param name="dataObj">Instance of IDataObject interface.</param>
        /// <returns>Array of IDsObjectPickerObject structures that contain information about the user objects selected.</returns>
        private IDsObjectPickerObject[] ProcessSelections(IObjectPickerDataObject dataObj)
        {
            // No data object means nothing was selected; returning null makes SelectUser report
            // false.
            if (dataObj == null)
                return null;

            IDsObjectPickerObject[] results = null;

            // Prepare FORMATETC struct
            STGMEDIUM stgmedium = new STGMEDIUM();
            // An empty HGLOBAL medium, for GetData to fill with the selection list.
            stgmedium.tymed = (UInt32)TYMED.TYMED_HGLOBAL;
            stgmedium.hGlobal = IntPtr.Zero;
            stgmedium.pUnkForRelease = IntPtr.Zero;

            FORMATETC formatetc = new FORMATETC();
            // DataFormats registers the format by name, so this id matches the one the picker
            // registers under the same name.
            formatetc.cfFormat = DataFormats.GetFormat(CLIPBOARD_FORMAT.CFSTR_DSOP_DS_SELECTION_LIST).Id;
            formatetc.ptd = IntPtr.Zero;
            formatetc.dwAspect = (UInt32)DVASPECT.DVASPECT_CONTENT;
            // -1 asks for the whole data rather than a single piece of it.
            formatetc.lindex = -1;
            formatetc.tymed = (UInt32)TYMED.TYMED_HGLOBAL;
            
            // Get DS selection list
            dataObj.GetData(ref formatetc, ref stgmedium);
            // Locks the returned global handle to get a readable pointer to the DS_SELECTION_LIST.
            IntPtr hGlobal = IDsObjectPickerPInvoke.GlobalLock(stgmedium.hGlobal);
            
            try
            {
                IntPtr pNewPtr = hGlobal;
                
                // Determine number of IDsOP objects passed in stgmedium
                Int32 cItems = Marshal.ReadInt32(pNewPtr);
                // The list starts with two 32-bit counts: items, then fetched attributes. The
                // entries follow them, which is why the pointer skips two UInt32 sizes. A count of
                // zero or less leaves results null.
                if (cItems > 0)
                {
                    // Allocate for results array
                    results = new IDsObjectPickerObject[cItems];
                    
                    // pNewPtr needs to be incremented to further
                    // deference DS_SELECTION_LIST structure
                    // cItems (offset by uint size) cItems ahead in memory
                    
                    pNewPtr = new IntPtr(pNewPtr.ToInt64() +
                        (Marshal.SizeOf(typeof(UInt32)) * 2));
                    
                    // Entries are laid out back to back as DS_SELECTION structures; each pass
                    // reads one and moves the pointer on by its marshalled size.
                    for (int i = 0; i < cItems; i++)
                    {
                        // Read object data in structure
                        DS_SELECTION dsSelect = (DS_SELECTION)
                            Marshal.PtrToStructure(pNewPtr, typeof(DS_SELECTION));
                        // Increment pointer by 1 structure '(this sequence is keyed to DS_SELECTION_LIST)
                        pNewPtr = new IntPtr(pNewPtr.ToInt64() + Marshal.SizeOf(typeof(DS_SELECTION)));
                        
                        // Create IDsOPObject
                        results[i] = new IDsObjectPickerObject();
                        results[i].Name = dsSelect.pwzName;

                        string upn = dsSelect.pwzADsPath;
                        upn = upn.Replace("WinNT://", null);
                        upn = upn.Replace('/', '\\');

                        string[] split = upn.Split('\\');

                        if (split.Length == 3)
                        {
                            upn = split[split.Length - 2] + "\\" + split[split.Length - 1];
                        }

                        results[i].UPN = upn;
                        results[i].UserPrincipalName = dsSelect.pwzUPN;
                        // The class name is lowercased with the current culture's rules.
                        results[i].ClassName = dsSelect.pwzClass.ToLower();

                        // Fetched attributes arrive as an array of VARIANTs, one for each name
                        // passed in Initialize, in that order.
                        IntPtr curAttr = dsSelect.pvarFetchedAttributes;

                        // samAccountName
                        VARIANT tempVar = (VARIANT)Marshal.PtrToStructure(curAttr, typeof(VARIANT));
                        String temp1 = Marshal.PtrToStringUni(tempVar.bstrVal);

                        // cn
                        curAttr = new IntPtr(curAttr.ToInt64() + Marshal.SizeOf(typeof(VARIANT)));
                        tempVar = (VARIANT)Marshal.PtrToStructure(curAttr, typeof(VARIANT));
                        temp1 = Marshal.PtrToStringUni(tempVar.bstrVal);

                        // adsPath
                        curAttr = new IntPtr(curAttr.ToInt64() + Marshal.SizeOf(typeof(VARIANT)));
                        tempVar = (VARIANT)Marshal.PtrToStructure(curAttr, typeof(VARIANT));
                        temp1 = Marshal.PtrToStringUni(tempVar.bstrVal);

                        // objectSid
                        curAttr = new IntPtr(curAttr.ToInt64() + Marshal.SizeOf(typeof(VARIANT)));
                        // The fourth VARIANT, objectsid, holds a SAFEARRAY of bytes rather than a
                        // string, so it is read through pArray.
                        tempVar = (VARIANT)Marshal.PtrToStructure(curAttr, typeof(VARIANT));

                        IntPtr pvData = IntPtr.Zero;
                        IntPtr UBound = IntPtr.Zero;

                        // Access gives a pointer to the raw bytes. UBound is the last index of
                        // dimension 1, so the byte count is UBound plus one.
                        IDsObjectPickerPInvoke.SafeArrayAccessData(tempVar.pArray, out pvData);
                        IDsObjectPickerPInvoke.SafeArrayGetUBound(tempVar.pArray, 1, out UBound);

                        // We now have the objectSid in binary format:  we can save this as is and convert it back to a SecurityIdentifier later,
                        // or we can do the conversion here and store it as a string.  We will do the latter...

                        StringBuilder strBinSid = new StringBuilder();

                        // The bound is inclusive because UBound is the last index; for example, a
                        // 12-byte array has UBound 11 and yields 24 hex characters.
                        for (int index = 0; index <= UBound.ToInt32(); index++)
                        {
                            byte Current = Marshal.ReadByte(pvData, index);
                            // x2 writes each byte as two lowercase hex digits and keeps leading
                            // zeros, so 0x05 becomes 05 and the text splits back into bytes
                            // evenly.
                            strBinSid.AppendFormat("{0:x2}", Current);
                        }

                        string strSid = strBinSid.ToString();
                        results[i].SID = strSid;
                    }
                }
            }
            finally
            {
                // Unlocking and releasing the medium run even if reading a structure or attribute
                // throws.
                IDsObjectPickerPInvoke.GlobalUnlock(hGlobal);
                Marshal.FreeHGlobal(stgmedium.hGlobal);
                IDsObjectPickerPInvoke.ReleaseStgMedium(ref stgmedium);
            }
            return results;
        }

        #endregion 
    }

    /// <summary>
    /// Owns an unmanaged array of pointers to unmanaged UTF-16 copies of the given strings, the
    /// string-array layout the picker takes. Both the array and the strings stay allocated until
    /// this object's finalizer runs.
    /// </summary>
    internal sealed class PackLPArray
    {
        private IntPtr taskAlloc;
        readonly private int _length;
        IntPtr[] _strings;

        public PackLPArray(String[] theArray)
        {
            int ptrSize = IntPtr.Size;
            int nArraySizeInBytes = 0;

            // With a null input nothing is allocated: the block address stays zero and Length
            // stays 0.
            if (theArray != null)
            {
                // Allocate memory for our new string array
                this._length = theArray.Length;
                this._strings = new IntPtr[this._length];
                // One pointer-sized slot per string; for example, four names take 32 bytes in a
                // 64-bit process and 16 in a 32-bit one.
                nArraySizeInBytes = this._length * ptrSize;
                this.taskAlloc = Marshal.AllocCoTaskMem(nArraySizeInBytes);

                // Each string is copied to task memory, its address is kept in _strings for the
                // finalizer, and the address is written into slot index of the block.
                for (int index = this._length - 1; index >= 0; index--)
                {

                    // Mechanism to move the given string(s) into their new location

                    ref IntPtr current = ref this._strings[index];
                    current = Marshal.StringToCoTaskMemUni(theArray[index]);
                    Marshal.WriteIntPtr(taskAlloc, (index * ptrSize), this._strings[index]);
                }
            }
        }

        public Int32 Length
        {
            get
            {
                return this._length;
            }
        }

        /// <summary>
        /// Returns the block address itself; the memory still belongs to this object and is freed
        /// when it is finalized.
        /// </summary>
        public IntPtr arrayPtr
        {
            // Return a copy of the ptr to taskAlloc for
            // thread safety. Don't return our object itself.
            get
            {
                return (taskAlloc);
            }
        }


        ~PackLPArray()
        {
            // A zero block means the constructor got null and allocated nothing, so there is
            // nothing to free.
            if (this.taskAlloc != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(this.taskAlloc);

                int index = this._length;

                // Frees the string copies from the last slot down to the first, using the length
                // saved at construction.
                while (index-- != 0)
                {
                    Marshal.FreeCoTaskMem(this._strings[index]);
                }
            }
        }
    }

    /// <summary>
    /// Values for a scope's flType field; Initialize uses the target-computer and
    /// uplevel-joined-domain types.
    /// </summary>
    public class DSOP_SCOPE_TYPE_FLAGS
    {

        /// <summary>
        /// Scope is for a target-computer scope. The target-computer
        /// scope contains well-known security principals and local users
        /// and groups that are defined on the computer that the target-computer
        /// object picker is running on.
        /// </summary>
        public const UInt32 DSOP_SCOPE_TYPE_TARGET_COMPUTER = 1;

        /// <summary>
        /// Scope is for an up-level joined domain scope. Querying for users on
        /// an up-level joined domain returns all users defined in that domain. 
        /// No other scopes can be related to an up-level joined domain scope.
        /// </summary>
        public const UInt32 DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN = 2;

        /// <summary>
        /// Scope is for a down-level joined domain scope. Querying for users
        /// on a down-level joined domain returns the users defined in that domain
        /// and any well-known security principals that those users are granted
        /// permissions on. No other scopes can be related to an down-level joined
        /// domain scope.
        /// </summary>
        public const UInt32 DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN = 4;

        /// <summary>
        /// Scope is for an enterprise domain scope. Querying for users on 
        /// an enterprise domain scope returns all users defined in that domain, 
        /// and any well-known security principals that those users are granted
        /// permissions on. An enterprise domain scope can contain external 
        /// up-level scopes that are trusted by the domain. The trust relationship
        /// may be subset by a filter. For example, a DSOPF_DISABLED_SAME_FOREST_SCOPE
        /// or DSOPF_ENABLE_COMPLEX_SCOPE filter may be applied.
        /// </summary>
        public const UInt32 DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN = 8;

        /// <summary>
        /// Scope is for the global catalog scope. The global catalog scope
        /// returns all users defined in all of the setup-domain's related domains. 
        /// For example, queries for users may result in returning users from
        /// any of the following: enterprise domains, domain trees on the same forest,
        /// or explicitly-trusted domains. This scope may be related to external 
        /// up-level scopes.
        /// </summary>
        public const UInt32 DSOP_SCOPE_TYPE_GLOBAL_CATALOG = 16;

        /// <summary>
        /// Scope is for an external up-level domain scope. Querying for users on 
        /// an external up-level domain scope returns all users defined in that 
        /// domain. No other scopes can be related to this kind of scope.
        /// </summary>
        public const UInt32 DSOP_SCOPE_TYPE_EXTERNAL_UPLEVEL_DOMAIN = 32;

        /// <summary>
        /// Scope is for an external down-level domain scope. Querying for users 
        /// on an external down-level domain returns the users defined in that domain, 
        /// and any well-known security principals that those users are granted 
        /// permissions on. No other scopes can be related to this kind of scope.
        /// </summary>
        public const UInt32 DSOP_SCOPE_TYPE_EXTERNAL_DOWNLEVEL_DOMAIN = 64;

        /// <summary>
        /// Scope is for a workgroup scope. Querying for users on a workgroup scope 
        /// returns the users defined on the local workgroup setup-domain, and any 
        /// well-known security principals that those users are granted permissions on. 
        /// No other scopes can be related to a workgroup scope.
        /// </summary>
        public const UInt32 DSOP_SCOPE_TYPE_WORKGROUP = 128;

        /// <summary>
        /// Scope is for an external scope for which the user provided explicit
        /// alternate credentials. This scope is processed as an external up-level 
        /// domain scope.
        /// </summary>
        public const UInt32 DSOP_SCOPE_TYPE_USER_ENTERED_UPLEVEL_SCOPE = 256;
        /// <summary>
        /// Scope is for an external scope for which the user provided explicit
        /// alternate credentials. This scope is processed as an external down-level 
        /// domain scope.
        /// </summary>
        public const UInt32 DSOP_SCOPE_TYPE_USER_ENTERED_DOWNLEVEL_SCOPE = 512;
    }

    /// <summary>
    /// Options that apply to the whole picker rather than to one scope; Initialize sets none of
    /// them.
    /// </summary>
    public class DSOP_INIT_INFO_FLAGS
    {

        /// <summary>
        /// User may select multiple objects.
        /// </summary>
        public const UInt32 DSOP_FLAG_MULTISELECT = 1;

        /// <summary>
        /// (Uplevel only) Do not perform contactibility checks on the near side.
        /// </summary>
        public const UInt32 DSOP_FLAG_SKIP_TARGET_COMPUTER_DC_CHECK = 2;
    }

    /// <summary>
    /// Bits for a scope's flScope field; they combine with |, as Initialize does for the starting
    /// scope.
    /// </summary>
    public class DSOP_SCOPE_INIT_INFO_FLAGS
    {

        /// <summary>
        /// Scope is the starting scope
        /// </summary>
        public const UInt32 DSOP_SCOPE_FLAG_STARTING_SCOPE = 1;

        /// <summary>
        /// Uses WinNT path syntax
        /// </summary>
        public const UInt32 DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT = 2;

        /// <summary>
        /// Uses LDAP path syntax
        /// </summary>
        public const UInt32 DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP = 4;

        /// <summary>
        /// Uses GC path syntax
        /// </summary>
        public const UInt32 DSOP_SCOPE_FLAG_WANT_PROVIDER_GC = 8;

        /// <summary>
        /// (Uplevel only) Asks for the objectSID
        /// </summary>
        public const UInt32 DSOP_SCOPE_FLAG_WANT_SID_PATH = 16;

        /// <summary>
        /// (Downlevel only) Use NetBIOS name for BUILTIN
        /// </summary>
        public const UInt32 DSOP_SCOPE_FLAG_WANT_DOWNLEVEL_BUILTIN_PATH = 32;

        /// <summary>
        /// Use default filter for users
        /// </summary>
        public const UInt32 DSOP_SCOPE_FLAG_DEFAULT_FILTER_USERS = 64;

        /// <summary>
        /// Use default filter for groups
        /// </summary>
        public const UInt32 DSOP_SCOPE_FLAG_DEFAULT_FILTER_GROUPS = 128;

        /// <summary>
        /// Use default filter for computers
        /// </summary>
        public const UInt32 DSOP_SCOPE_FLAG_DEFAULT_FILTER_COMPUTERS = 256;

        /// <summary>
        /// Use default filter for contacts
        /// </summary>
        public const UInt32 DSOP_SCOPE_FLAG_DEFAULT_FILTER_CONTACTS = 512;
    }

    /// <summary>
    /// Uplevel filter bits; Initialize puts DSOP_FILTER_USERS in flBothModes so that only users are
    /// listed.
    /// </summary>
    public class DSOP_FILTER_FLAGS_FLAGS
    {

        /// <summary>
        /// Display objects marked as "hidden" in the Active Directory
        /// </summary>
        public const UInt32 DSOP_FILTER_INCLUDE_ADVANCED_VIEW = 1;

        /// <summary>
        /// Users
        /// </summary>
        public const UInt32 DSOP_FILTER_USERS = 2;

        /// <summary>
        /// Builtin groups
        /// </summary>
        public const UInt32 DSOP_FILTER_BUILTIN_GROUPS = 4;

        /// <summary>
        /// Well-known principals
        /// </summary>
        public const UInt32 DSOP_FILTER_WELL_KNOWN_PRINCIPALS = 8;

        /// <summary>
        /// Universal distribution group
        /// </summary>
        public const UInt32 DSOP_FILTER_UNIVERSAL_GROUPS_DL = 16;

        /// <summary>
        /// UGs with security enabled
        /// </summary>
        public const UInt32 DSOP_FILTER_UNIVERSAL_GROUPS_SE = 32;

        /// <summary>
        /// Global distribution group
        /// </summary>
        public const UInt32 DSOP_FILTER_GLOBAL_GROUPS_DL = 64;

        /// <summary>
        /// GGs with security enabled
        /// </summary>
        public const UInt32 DSOP_FILTER_GLOBAL_GROUPS_SE = 128;

        /// <summary>
        /// domain local distribution group
        /// </summary>
        public const UInt32 DSOP_FILTER_DOMAIN_LOCAL_GROUPS_DL = 256;

        /// <summary>
        /// DLGs with security enabled
        /// </summary>
        public const UInt32 DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE = 512;

        /// <summary>
        /// Contacts
        /// </summary>
        public const UInt32 DSOP_FILTER_CONTACTS = 1024;

        /// <summary>
        /// Computers
        /// </summary>
        public const UInt32 DSOP_FILTER_COMPUTERS = 2048;
    }

    /// <summary>
    /// Downlevel filter bits, assigned to a scope's flDownlevel field.
    /// </summary>
    public class DSOP_DOWNLEVEL_FLAGS
    {
        /// <summary>
        /// Users
        /// </summary>
        public const UInt32 DSOP_DOWNLEVEL_FILTER_USERS = 0x80000001;

        /// <summary>
        /// Local groups
        /// </summary>
        public const UInt32 DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS = 0x80000002;

        /// <summary>
        /// Global groups
        /// </summary>
        public const UInt32 DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS = 0x80000004;

        /// <summary>
        /// Computers
        /// </summary>
        public const UInt32 DSOP_DOWNLEVEL_FILTER_COMPUTERS = 0x80000008;
    }

    /// <summary>
    /// COM result codes as signed ints, for comparison with HRESULT return values.
    /// </summary>
    public class HRESULT
    {

        /// <summary>
        /// Success result.
        /// </summary>
        public const int S_OK = 0;

        /// <summary>
        /// Success result with a false outcome.
        /// </summary>
        public const int S_FALSE = 1;

        /// <summary>
        /// The method is not implemented.
        /// </summary>
        public const int E_NOTIMPL = -2147467263;
    }

    /// <summary>
    /// Name under which the picker's selection list is registered as a clipboard format;
    /// ProcessSelections turns it into a format id through DataFormats.
    /// </summary>
    public class CLIPBOARD_FORMAT
    {

        public const string CFSTR_DSOP_DS_SELECTION_LIST = "CFSTR_DSOP_DS_SELECTION_LIST";
    }
}
