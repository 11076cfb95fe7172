// Stand-in for the Windows object picker's COM class (objsel.dll's DsObjectPicker, created by the library as
// IDsObjectPickerComInterop and used through IDsObjectPicker). There is no COM and no directory here:
// InvokeDialog asks for a user name (DOMAIN\user, or user for this machine's domain) in a small form, and
// the data object it hands back gives, as CFSTR_DSOP_DS_SELECTION_LIST in one Marshal.AllocHGlobal block,
// a DS_SELECTION_LIST with that one user (ADsPath WinNT://DOMAIN/user, class "user") and, for each
// attribute named in Initialize, a VARIANT: samAccountName and cn give the user name, ADsPath the path,
// objectSid an empty byte SAFEARRAY (no directory to ask for one), any other name VT_EMPTY.
// Compiled into the library project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    public class IDsObjectPickerComInterop : IDsObjectPicker
    {
        private DSOP_INIT_INFO _initInfo;
        private string[] _attributeNames = new string[0];
        private uint _startingScopeType;

        /// <summary>Keeps the init info, with copies of the attribute names and the starting scope's type.</summary>
        public void Initialize(ref DSOP_INIT_INFO pInitInfo)
        {
            // Only the attribute names and the starting scope's type are kept, and the option
            // flags and scope filters are ignored. So, unlike the Windows object picker, a
            // multiselect request still gives one selection, and the object's class is always user
            // whatever the filters allow.
            _initInfo = pInitInfo;
            _attributeNames = new string[pInitInfo.cAttributesToFetch];
            for (int index = 0; index < _attributeNames.Length; index++)
            {
                _attributeNames[index] = Marshal.PtrToStringUni(
                    Marshal.ReadIntPtr(pInitInfo.apwzAttributeNames, index * IntPtr.Size));
            }
            int scopeSize = Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO));
            for (int index = 0; index < pInitInfo.cDsScopeInfos; index++)
            {
                DSOP_SCOPE_INIT_INFO scope = (DSOP_SCOPE_INIT_INFO)Marshal.PtrToStructure(
                    IntPtr.Add(pInitInfo.aDsScopeInfos, index * scopeSize), typeof(DSOP_SCOPE_INIT_INFO));
                // The Windows picker sets flScopeType to the type of the scope the object was
                // picked from. Here it is the scope flagged as starting, or the first scope when
                // none is flagged.
                if (index == 0 || (scope.flScope & DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_STARTING_SCOPE) != 0)
                    _startingScopeType = scope.flType;
            }
        }

        /// <summary>Asks for a user; no data object when the user cancels or gives no name.</summary>
        public void InvokeDialog(IntPtr HWND, out IObjectPickerDataObject lpDataObject)
        {
            lpDataObject = null;
            string name = AskUserName(Control.FromHandle(HWND));
            if (string.IsNullOrEmpty(name))
                return;
            // The Windows picker resolves a typed name against the directory, but here no check is
            // made that the domain or user exists. A name without a backslash gets the current
            // user's domain.
            string domain = Environment.UserDomainName;
            int slash = name.IndexOf('\\');
            if (slash >= 0)
            {
                domain = name.Substring(0, slash);
                name = name.Substring(slash + 1);
            }
            if (name.Length > 0 && domain.Length > 0)
                lpDataObject = new SelectionDataObject(domain, name, _attributeNames, _startingScopeType);
        }

        private static string AskUserName(IWin32Window owner)
        {
            using (Form form = new Form())
            {
                TextBox name = new TextBox { Name = "userName" };
                Button ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK };
                Button cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
                form.Text = "Select User";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(320, 100);
                form.Controls.Add(new Label { Text = "User name (DOMAIN\\user or user):", Location = new Point(10, 10), AutoSize = true });
                name.SetBounds(10, 30, 300, 20);
                ok.SetBounds(154, 65, 75, 25);
                cancel.SetBounds(235, 65, 75, 25);
                form.Controls.AddRange(new Control[] { name, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(owner) == DialogResult.OK ? name.Text.Trim() : null;
            }
        }

        /// <summary>The picker's answer: one user, given as CFSTR_DSOP_DS_SELECTION_LIST in an HGLOBAL.</summary>
        private sealed class SelectionDataObject : IObjectPickerDataObject
        {
            private const int DV_E_FORMATETC = unchecked((int)0x80040064);
            private const short VT_EMPTY = 0, VT_BSTR = 8, VT_ARRAY_UI1 = 0x2011;

            private readonly string _domain;
            private readonly string _user;
            private readonly string[] _attributeNames;
            private readonly uint _scopeType;

            internal SelectionDataObject(string domain, string user, string[] attributeNames, uint scopeType)
            {
                _domain = domain;
                _user = user;
                _attributeNames = attributeNames;
                _scopeType = scopeType;
            }

            public int GetData(ref FORMATETC pFormatEtc, ref STGMEDIUM b)
            {
                if (pFormatEtc.cfFormat != DataFormats.GetFormat(CLIPBOARD_FORMAT.CFSTR_DSOP_DS_SELECTION_LIST).Id ||
                    (pFormatEtc.tymed & (uint)TYMED.TYMED_HGLOBAL) == 0)
                    return DV_E_FORMATETC;
                b.tymed = (uint)TYMED.TYMED_HGLOBAL;
                b.hGlobal = BuildSelectionList();
                b.pUnkForRelease = IntPtr.Zero;
                return HRESULT.S_OK;
            }

            /// <summary>
            /// Lays out, in one block: the two counts, the DS_SELECTION, its VARIANTs, the objectSid
            /// SAFEARRAY and then the strings (as BSTRs: a byte length before the characters).
            /// </summary>
            private IntPtr BuildSelectionList()
            {
                string path = "WinNT://" + _domain + "/" + _user;
                int variantSize = Marshal.SizeOf(typeof(VARIANT));
                int variantsAt = Align(8 + Marshal.SizeOf(typeof(DS_SELECTION)));
                int arrayAt = Align(variantsAt + _attributeNames.Length * variantSize);
                int stringsAt = Align(arrayAt + Marshal.SizeOf(typeof(IDsObjectPickerSafeArray)));

                string[] values = new string[_attributeNames.Length];
                List<string> strings = new List<string> { _user, path, "user", _user + "@" + _domain };
                for (int index = 0; index < values.Length; index++)
                {
                    switch ((_attributeNames[index] ?? "").ToLowerInvariant())
                    {
                        case "samaccountname":
                        case "cn":
                            values[index] = _user;
                            break;
                        case "adspath":
                            values[index] = path;
                            break;
                    }
                    if (values[index] != null)
                        strings.Add(values[index]);
                }
                int size = stringsAt;
                foreach (string text in strings)
                {
                    size += Align(4 + 2 * (text.Length + 1));
                }

                IntPtr block = Marshal.AllocHGlobal(size);
                Marshal.Copy(new byte[size], 0, block, size);
                int next = stringsAt;
                Func<string, IntPtr> put = text =>
                {
                    IntPtr at = IntPtr.Add(block, next + 4);
                    Marshal.WriteInt32(block, next, 2 * text.Length);
                    Marshal.Copy(text.ToCharArray(), 0, at, text.Length);
                    next += Align(4 + 2 * (text.Length + 1));
                    return at;
                };

                Marshal.WriteInt32(block, 0, 1);
                Marshal.WriteInt32(block, 4, _attributeNames.Length);
                IntPtr selection = IntPtr.Add(block, 8);
                WriteField(selection, "pwzName", put(_user));
                WriteField(selection, "pwzADsPath", put(path));
                WriteField(selection, "pwzClass", put("user"));
                WriteField(selection, "pwzUPN", put(_user + "@" + _domain));
                WriteField(selection, "pvarFetchedAttributes", IntPtr.Add(block, variantsAt));
                Marshal.WriteInt32(selection, Marshal.OffsetOf(typeof(DS_SELECTION), "flScopeType").ToInt32(), (int)_scopeType);

                int typeAt = Marshal.OffsetOf(typeof(VARIANT), "vt").ToInt32();
                int valueAt = Marshal.OffsetOf(typeof(VARIANT), "bstrVal").ToInt32();
                for (int index = 0; index < values.Length; index++)
                {
                    IntPtr variant = IntPtr.Add(block, variantsAt + index * variantSize);
                    if (values[index] != null)
                    {
                        Marshal.WriteInt16(variant, typeAt, VT_BSTR);
                        Marshal.WriteIntPtr(variant, valueAt, put(values[index]));
                    }
                    else if (string.Equals(_attributeNames[index], "objectsid", StringComparison.OrdinalIgnoreCase))
                    {
                        IDsObjectPickerSafeArray sid = new IDsObjectPickerSafeArray();
                        sid.cDims = 1;
                        sid.cbElements = 1;
                        sid.pvData = IntPtr.Add(block, stringsAt);
                        Marshal.StructureToPtr(sid, IntPtr.Add(block, arrayAt), false);
                        Marshal.WriteInt16(variant, typeAt, VT_ARRAY_UI1);
                        Marshal.WriteIntPtr(variant, valueAt, IntPtr.Add(block, arrayAt));
                    }
                    else
                    {
                        Marshal.WriteInt16(variant, typeAt, VT_EMPTY);
                    }
                }
                return block;
            }

            private static void WriteField(IntPtr selection, string field, IntPtr value)
            {
                Marshal.WriteIntPtr(selection, Marshal.OffsetOf(typeof(DS_SELECTION), field).ToInt32(), value);
            }

            private static int Align(int offset)
            {
                return (offset + 7) & ~7;
            }

            public void GetDataHere(ref FORMATETC pFormatEtc, ref STGMEDIUM b)
            {
                throw new NotImplementedException();
            }

            public int QueryGetData(IntPtr a)
            {
                return HRESULT.E_NOTIMPL;
            }

            public int GetCanonicalFormatEtc(IntPtr a, IntPtr b)
            {
                return HRESULT.E_NOTIMPL;
            }

            public int SetData(IntPtr a, IntPtr b, int c)
            {
                return HRESULT.E_NOTIMPL;
            }

            public int EnumFormatEtc(uint a, IntPtr b)
            {
                return HRESULT.E_NOTIMPL;
            }

            public int DAdvise(IntPtr a, uint b, IntPtr c, ref uint d)
            {
                return HRESULT.E_NOTIMPL;
            }

            public int DUnadvise(uint a)
            {
                return HRESULT.E_NOTIMPL;
            }

            public int EnumDAdvise(IntPtr a)
            {
                return HRESULT.E_NOTIMPL;
            }
        }
    }
}
